/*
 * Base for scene controllers that wait for the game configuration to load, then run the subclass
 * hook OnLoadConfiguration. OnAwake either runs the hook at once or subscribes to OnLoadComplete.
 * A serialized sound-timing object is ticked every frame unless a subclass turns _isSoundTiming
 * off.
 */
using UnityEngine;

public abstract class AbstractSceneController<T> : SceneController<T> where T : BaseMonoBehaviour
{
    [SerializeField] private BaseSoundTiming _soundTiming = new BaseSoundTiming();

    protected abstract void OnLoadConfiguration();

    protected virtual bool _isSoundTiming
    {
        get { return true; }
    }

    protected override void OnDisable()
    {
        GameConfiguration.OnLoadComplete -= LoadConfiguration;
    }

    protected override void OnAwake()
    {
        if (GameConfiguration.Instance.IsLoaded)
        {
            LoadConfiguration();
        }
        else
        {
            GameConfiguration.OnLoadComplete += LoadConfiguration;
        }
    }

    protected void LoadConfiguration()
    {
        // Unsubscribing first means the hook runs once per subscription even if the event fires
        // again. OnDisable also unsubscribes, which covers a scene disabled before loading
        // finished.
        GameConfiguration.OnLoadComplete -= LoadConfiguration;

        OnLoadConfiguration();
    }

    protected override void Update()
    {
        if (_isSoundTiming)
        {
            _soundTiming.Update();
        }
    }
}
