/*
 * Declares Unity lifecycle, physics and application messages as empty virtual methods, so
 * subclasses override them and can call base. It also adds a helper that fits a box collider to a
 * tk2d sprite.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Base class for MonoBehaviour
/// </summary>
public class BaseMonoBehaviour : MonoBehaviour
{
    protected virtual void OnEnable() { }

    protected virtual void OnDisable() { }

    protected virtual void Awake() { }

    protected virtual void Start() { }

    protected virtual void Update() { }

    protected virtual void FixedUpdate() { }

    protected virtual void OnTriggerEnter(Collider collider) { }
    protected virtual void OnTriggerStay(Collider collider) { }
    protected virtual void OnTriggerExit(Collider collider) { }

    protected virtual void OnCollisionEnter(Collision collision) { }
    protected virtual void OnCollisionStay(Collision collision) { }
    protected virtual void OnCollisionExit(Collision collision) { }

    /// <summary>
    /// Nothing here subscribes this to SceneManager.sceneLoaded, although its signature matches
    /// that event.
    /// </summary>
    protected virtual void OnLevelLoaded(Scene scene, LoadSceneMode loadSceneMode) { }

    protected virtual void OnDestroy() { }

    protected virtual void OnApplicationFocus(bool status) { }

    protected virtual void OnApplicationPause(bool status) { }

    /// <summary>
    /// Обновить размеры коллайдера
    /// </summary>
    /// <param name="_sprite">спрайт</param>
    /// <param name="_collider">коллайдер</param>
    /// <param name="scaleCoef">коэффициент округления</param>
    protected void ResizeCollider(tk2dSprite _sprite, BoxCollider _collider, float scaleCoef = 1f)
    {
        // Only x and y follow the sprite bounds, scaled by scaleCoef, and the collider keeps its
        // own z size and z center; for example, bounds of 2x4 with scaleCoef 0.5 give a 1x2
        // collider.
        Bounds bounds = _sprite.GetBounds();
        _collider.size = new Vector3(bounds.size.x * scaleCoef, bounds.size.y * scaleCoef, _collider.size.z);
        _collider.center = new Vector3(bounds.center.x, bounds.center.y, _collider.center.z);
    }
}
