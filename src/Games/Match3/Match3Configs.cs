/*
 * Match3 settings read from JSON through their private fields; the public properties are
 * read-only.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace Games.Match3
{
    [System.Serializable]
    public sealed class Match3Configs
    {
        [JsonProperty] private Match3GridConfig _gridConfig;
        [JsonProperty] private float _progressPerAction;
        [JsonProperty] private float _animalCycleTime;

        /// <summary>
        /// JsonIgnore keeps the properties out of serialization, so only the marked fields hold the
        /// data.
        /// </summary>
        [JsonIgnore]public Match3GridConfig GridConfig => _gridConfig;
        [JsonIgnore]public float ProgressPerAction => _progressPerAction;
        /// <summary>
        /// Used as the interval, in seconds, between animal changes.
        /// </summary>
        [JsonIgnore]public float AnimalCycleTime => _animalCycleTime;
    }
}
