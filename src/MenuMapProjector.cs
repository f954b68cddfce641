/*
 * Each frame rotates the projector about Z by the angle between the direction to _wp and the right
 * axis, and stretches the light beam on X to its distance divided by 7.
 */
using UnityEngine;

public class MenuMapProjector : MonoBehaviour
{
    [SerializeField] private Transform _light;
    [SerializeField] private Transform _wp;

    private void Update()
    {
        transform.eulerAngles = new Vector3(0.0f, 0.0f, Vector3.Angle(_wp.position - transform.position, Vector3.right));
        _light.localScale = new Vector3(Vector3.Distance(_light.position, _wp.position) /7.0f, 1.0f, 1.0f); 
    }
}
