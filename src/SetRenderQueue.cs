/*
 * Copies render queue values onto the renderer's materials by index in Awake, stopping at the
 * shorter of the two arrays, so extra materials keep their queue.
 */
using UnityEngine;

/// <summary>
/// Applies render queue to all materials. 
/// </summary>
[AddComponentMenu("Rendering/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour
{
    [SerializeField]
    protected int[] m_queues = new int[] { 3000 };

    protected void Awake()
    {
        var materials = GetComponent<Renderer>().materials;
        for (var i = 0; i < materials.Length && i < m_queues.Length; i++)
        {
            materials[i].renderQueue = m_queues[i];
        }
    }
}
