/*
 * Holds the game's tuning values, read from JSON into private fields and exposed through
 * getter-only properties.
 */
using Newtonsoft.Json;
using System;

namespace Games.Kusachka
{
    [Serializable]
    public class KusachkaConfigs
    {
        /// <summary>
        /// Newtonsoft fills these private fields through JsonProperty, and nothing else assigns
        /// them, so a missing key leaves 0. A CharacterFocusTime of 0 narrows the focus clamp to
        /// 0..0, so the first Action completes a character.
        /// </summary>
        [JsonProperty]
        private int _charactersCount;
        [JsonProperty]
        private float _progressPerAction;
        [JsonProperty]
        private float _flashligthSpeed;
        [JsonProperty]
        private float _characterFocusTime;

        [JsonIgnore]
        public int CharactersCount
        {
            get
            {
                return _charactersCount;
            }
        }

        [JsonIgnore]
        public float ProgressPerAction
        {
            get
            {
                return _progressPerAction;
            }
        }

        [JsonIgnore]
        public float FlashligthSpeed
        {
            get
            {
                return _flashligthSpeed;
            }
        }

        [JsonIgnore]
        public float CharacterFocusTime
        {
            get
            {
                return _characterFocusTime;
            }
        }
    }
}
