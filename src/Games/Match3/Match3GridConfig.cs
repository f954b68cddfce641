/*
 * Match3 grid settings read from JSON through private fields; read-only properties expose them.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace Games.Match3
{
    [System.Serializable]
    public class Match3GridConfig
    {
        [JsonProperty] private int _rowCount;
        [JsonProperty] private int _columnCount;
        /// <summary>
        /// Exclusive upper bound for random gem ids.
        /// </summary>
        [JsonProperty] private int _gemTypesCount;
        /// <summary>
        /// Distance between neighbouring cells, used for both X and Y.
        /// </summary>
        [JsonProperty] private float _gemOffset;
        
        [JsonIgnore]public int RowCount =>_rowCount;
        [JsonIgnore]public int ColumnCount => _columnCount;
        [JsonIgnore]public int GemTypesCount => _gemTypesCount;
        [JsonIgnore]public float GemOffset => _gemOffset;
    }
}
