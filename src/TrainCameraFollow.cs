/*
 * Moves the camera along x to follow the target, clamped so the view stays between xMin and xMax.
 */
using UnityEngine;

public class TrainCameraFollow : MonoBehaviour
{
    [SerializeField] private tk2dCamera camera;
    [SerializeField] private Transform target;
    [SerializeField] private float xMin;
    [SerializeField] private float xMax;
    private Vector2 cameraRect;

    void Start()
    {
        // Screen size is read once, so a later change in resolution is not picked up.
        cameraRect = camera.ScreenExtents.size;
    }

    void Update()
    {
        // Half the view width is kept inside each limit, e.g. xMin 0, xMax 40 and width 10 clamp x
        // to 5..35.
        transform.position = new Vector3(
            Mathf.Clamp(target.position.x, xMin + cameraRect.x/2, xMax - cameraRect.x/2), 
            transform.position.y, 
            transform.position.z);
    }
}
