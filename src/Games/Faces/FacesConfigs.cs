/*
 * Holds the Faces game settings loaded from JSON: the round timer, its reward and fine, the
 * highest round id, and lists of level and reward configs. Each value sits in a private field that
 * Newtonsoft.Json fills through [JsonProperty], and is read through a getter marked [JsonIgnore],
 * so the JSON keys follow the field names. Level and reward entries each carry a
 * FacesLevelInterval, and the controller matches the current round id against its two borders,
 * both inclusive.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

namespace Games.Faces
{
    [System.Serializable]
    public sealed class FacesConfigs : MonoBehaviour
    {
        /// <summary>
        /// Both the starting time and the cap, since AddTime clamps the timer to 0..Time.
        /// </summary>
        [JsonProperty]
        private int _time;
        [JsonIgnore]
        public int Time
        {
            get
            {
                return _time;
            }
        }
        
        [JsonProperty]
        private int _timeReward;
        [JsonIgnore]
        public int TimeReward
        {
            get
            {
                return _timeReward;
            }
        }

        /// <summary>
        /// Added as is on a wrong pick, so its sign here decides whether a miss takes time away.
        /// </summary>
        [JsonProperty]
        private int _timeFine;
        [JsonIgnore]
        public int TimeFine
        {
            get
            {
                return _timeFine;
            }
        }

        /// <summary>
        /// Upper clamp for the round id; once it is reached, later rounds keep using it.
        /// </summary>
        [JsonProperty]
        private int _maxLevelId;
        [JsonIgnore]
        public int MaxLevelId
        {
            get
            {
                return _maxLevelId;
            }
        }
        

        [JsonProperty]
        private List<FacesLevelConfig> _levelsConfig;
        [JsonIgnore]
        public List<FacesLevelConfig> LevelsConfig
        {
            get
            {
                return _levelsConfig;
            }
        }

        [JsonProperty]
        private List<FacesRewardConfig> _rewardsConfig;
        [JsonIgnore]
        public List<FacesRewardConfig> RewardsConfig
        {
            get
            {
                return _rewardsConfig;
            }
        }
    }
	
	public sealed class FacesLevelConfig
	{
		[JsonProperty]
		private FacesLevelInterval _activeInterval;
		[JsonIgnore]
		public FacesLevelInterval ActiveInterval
		{
			get
			{
				return _activeInterval;
			}
		}

        /// <summary>
        /// Columns and rows of the table; x times y is the number of cards dealt.
        /// </summary>
        [JsonProperty]
        private Vector2 _tableScale;
        [JsonIgnore]
        public Vector2 TableScale
        {
            get
            {
                return _tableScale;
            }
        }

        /// <summary>
        /// Number of face pairs left in the pool after trimming; one becomes the target and the
        /// rest feed the filler cards.
        /// </summary>
        [JsonProperty]
        private int _diffrentQuamedorCount;
		[JsonIgnore]
		public int DiffrentQuamedorCount
		{
			get
			{
				return _diffrentQuamedorCount;
			}
		}

		/// <summary>
		/// How many cards show the target's partner face instead of the target itself.
		/// </summary>
		[JsonProperty]
		private int _selfCopiesCount;
		[JsonIgnore]
		public int SelfCopiesCount
		{
			get
			{
				return _selfCopiesCount;
			}
		}
	}

	[System.Serializable]
	public struct FacesLevelInterval
    {
        /// <summary>
        /// Example: LowBorder 3 and HigthBorder 5 match rounds 3, 4 and 5.
        /// </summary>
        [JsonProperty]
        private int _lowBorder;
        [JsonIgnore]
        public int LowBorder
        {
            get
            {
                return _lowBorder;
            }
        }

        [JsonProperty]
        private int _higthBorder;
        [JsonIgnore]
        public int HigthBorder
        {
            get
            {
                return _higthBorder;
            }
        }
    }

    public sealed class FacesRewardConfig
    {
        [JsonProperty]
        private FacesLevelInterval _activeInterval;
        [JsonIgnore]
        public FacesLevelInterval ActiveInterval
        {
            get
            {
                return _activeInterval;
            }
        }

        [JsonProperty]
        private int _coinsCount;
        [JsonIgnore]
        public int CoinsCount
        {
            get
            {
                return _coinsCount;
            }
        }
    }
}
