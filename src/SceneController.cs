/// <summary>
/// Инициализатор компонента единственного на сцене
/// </summary>
/// <typeparam name="T">Тип компонента инициализатора</typeparam>
public class SceneController<T> : BaseMonoBehaviour where T : BaseMonoBehaviour
{
    /// <summary>
    /// Единственный экземпляр компонента
    /// </summary>
    public static T Instance { get; private set; }

    /// <summary>
    /// Per-scene single instance: unlike SingletonMonoBehaviour it is not kept across scene loads
    /// and is never created on access. A second copy destroys its whole GameObject.
    /// </summary>
    protected override void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        // T must be the deriving class itself; otherwise the cast gives null and Instance becomes
        // null.
        Instance = this as T;

        OnAwake();
    }

    protected override void OnDestroy()
    {
        // Clears Instance so a scene loaded later can register its own copy; a duplicate that
        // destroyed itself leaves the original's.
        if (Instance == this)
        {
            Instance = null;
        }
        OnReleaseResource();
    }

    protected virtual void OnAwake() { }

    protected virtual void OnReleaseResource() { }
}
