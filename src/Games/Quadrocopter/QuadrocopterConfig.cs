/*
 * Holds quadrocopter game settings deserialized with Newtonsoft.Json; the private field is filled
 * through JsonProperty and exposed read-only.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace Games.Quadrocopter
{
    [System.Serializable]
    public class QuadrocopterConfig
    {
        [JsonProperty] private float _progressPerAction;
        
        [JsonIgnore] public float ProgressPerAction { get { return _progressPerAction; } }
    }
}
