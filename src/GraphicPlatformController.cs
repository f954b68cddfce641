/*
 * Selects the tk2d "2x" asset platform when the singleton wakes.
 */
using UnityEngine;

public class GraphicPlatformController : SingletonMonoBehaviour<GraphicPlatformController>
{
    protected override void OnAwake()
    {
        tk2dSystem.CurrentPlatform = "2x";
    }
}
