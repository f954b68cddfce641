/*
 * Holds serialized lists of music load paths and an audio clip field for a background music
 * component.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackgroundMusicController : MonoBehaviour
{
    [SerializeField]
    private List<string> musicLoadPaths;
    [SerializeField]
    private List<string> ruMusicLoadPaths;

    private AudioClip backgroundAudioClip;

    void Start()
    {
    }

    void OnDisable()
    {
    }
}
