/*
 * JSON-bound settings for the memory game: private fields filled through JsonProperty and exposed
 * by read-only getters that the serializer ignores.
 */
using System;
using Newtonsoft.Json;

namespace Games.Memory
{
    [Serializable]
    public sealed class MemoryConfigs
    {
        [JsonProperty]
        private float _progressPerAction;
        [JsonIgnore]
        public float ProgressPerAction { get { return _progressPerAction; } }

        [JsonProperty]
        private MemoryTableConfig _tableConfig;
        [JsonIgnore]
        public MemoryTableConfig TableConfig { get { return _tableConfig; } }
    }

    [Serializable]
    public sealed class MemoryTableConfig
    {
        /// <summary>
        /// One level config per round; MemoryGameController indexes this list by round id.
        /// </summary>
        [JsonProperty]
        private System.Collections.Generic.List<CardGameLevelConfig> _rounds;
        [JsonIgnore]
        public System.Collections.Generic.List<CardGameLevelConfig> Rounds { get { return _rounds; } }
    }
}
