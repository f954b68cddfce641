using UnityEngine;

/// <summary>
/// Синглтон компонента на сцене, с возможностью автоматического создания при невалидном обращении
/// </summary>
/// <typeparam name="T">Тип компонента-синглтона</typeparam>
public class SingletonMonoBehaviour<T> : BaseMonoBehaviour where T : BaseMonoBehaviour
{
    private static T _instance;

    /// <summary>
    /// Флаг уничтожения
    /// </summary>
    private static bool _isDestroyed = false;

    /// <summary>
    /// Единственный экземпляр компонента
    /// </summary>
    public static T Instance
    {
        get
        {
            // A missing instance is created on a new GameObject named "~" plus the type name.
            // AddComponent runs Awake at once, which registers it and keeps it across scene loads.
            if (_instance == null && !_isDestroyed)
            {
                GameObject singleton = new GameObject("~" + typeof(T).Name);
                _instance = singleton.AddComponent<T>();
            }

            return _instance;
        }
    }

    protected override void Awake()
    {
        // A copy found in a later scene is destroyed together with its GameObject, leaving the
        // first instance in place.
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }

        // Registered before OnAwake so OnAwake code can already use Instance.
        _instance = this as T;
        DontDestroyOnLoad(gameObject);

        OnAwake();
    }

    protected override void OnDestroy()
    {
        // The flag is never reset, so after any destroy the getter stops creating and may return
        // null, for example during application quit.
        _isDestroyed = true;
        OnReleaseResource();
    }

    protected virtual void OnAwake() { }

    protected virtual void OnReleaseResource() { }
}
