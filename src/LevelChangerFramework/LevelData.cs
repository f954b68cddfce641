using Newtonsoft.Json;

namespace LevelChangerFramework
{
    /// <summary>
    /// Read-only level entry filled by Json.NET from the level config. The private fields carry
    /// JsonProperty, so they are read under their own names, such as _levelPath. The public
    /// properties are ignored so each value appears once.
    /// </summary>
    public class LevelData
    {
        #region VARIABLES

        #region PRIVATE FIELDS
        /// <summary>
        /// ID уровня
        /// </summary>
        [JsonProperty]
        private LevelId _level;

        /// <summary>
        /// Путь до уровня
        /// </summary>
        [JsonProperty]
        private string _levelPath;

        /// <summary>
        /// Название уровня
        /// </summary>
        [JsonProperty]
        private string _levelName;
        #endregion

        #endregion

        #region PROPERTIES
        /// <summary>
        /// ID уровня
        /// </summary>
        [JsonIgnore]
        public LevelId Level
        {
            get { return _level; }
        }

        /// <summary>
        /// Путь до уровня
        /// </summary>
        [JsonIgnore]
        public string LevelPath
        {
            get { return _levelPath; }
        }

        /// <summary>
        /// Название уровня
        /// </summary>
        [JsonIgnore]
        public string LevelName
        {
            get { return _levelName; }
        }
        #endregion
    }
}
