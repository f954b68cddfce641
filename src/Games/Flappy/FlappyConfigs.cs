/*
 * Data classes for the Flappy game settings, split into player physics, obstacle spawning and a
 * coin reward count. Private fields are filled by Newtonsoft.Json through [JsonProperty] and
 * exposed by getters marked [JsonIgnore]. The two nested configs are public fields, which the
 * serializer reads without an attribute. None of the getters has a setter, so values change only
 * through the JSON.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;

namespace Games.Flappy
{
	[System.Serializable]
	public sealed class FlappyConfigs
	{
		public FlappyPlayerConfig PlayerConfig;
		
        public FlappySpawnerConfig SpawnerConfig;

		[JsonProperty]
		private int _coinsRewardCount;
		[JsonIgnore]
		public int CoinsRewardCount
		{
			get
			{
				return _coinsRewardCount;
			}
		}
	}

	[System.Serializable]
	public sealed class FlappyPlayerConfig
	{
		[JsonProperty]
		private float _mass;
		[JsonIgnore]
		public float Mass
		{
			get
			{
				return _mass;
			}
		}

		/// <summary>
		/// Replaces the y component of the global Physics.gravity in
		/// FlappyGameController.OnInitGame, so it affects every rigidbody in the scene, not just
		/// the player.
		/// </summary>
		[JsonProperty]
		private float _gravityY;
		[JsonIgnore]
		public float GravityY
		{
			get
			{
				return _gravityY;
			}
		}

		[JsonProperty]
		private float _jumpForce;
		[JsonIgnore]
		public float JumpForce
		{
			get
			{
				return _jumpForce;
			}
		}

		[JsonProperty]
		private float _tiltAngleMin;
		[JsonIgnore]
		public float TiltAngleMin
		{
			get
			{
				return _tiltAngleMin;
			}
		}

		[JsonProperty]
		private float _tiltAngleMax;
		[JsonIgnore]
		public float TiltAngleMax
		{
			get
			{
				return _tiltAngleMax;
			}
		}
	}
	
	[System.Serializable]
	public sealed class FlappySpawnerConfig
    {
        [JsonProperty]
        private float _speed;
        [JsonIgnore]
        public float Speed
        {
            get
            {
                return _speed;
            }
        }

        [JsonProperty]
		private float _obstacleMinY;
		[JsonIgnore]
		public float ObstacleMinY
		{
			get
			{
				return _obstacleMinY;
			}
		}

		[JsonProperty]
		private float _obstacleMaxY;
		[JsonIgnore]
		public float ObstacleMaxY
		{
			get
			{
				return _obstacleMaxY;
			}
		}
		
		/// <summary>
		/// The vertical gap between an obstacle pair; FlappyObstacle centres it on its origin.
		/// </summary>
		[JsonProperty]
		private float _obstacleSpacingY;
		[JsonIgnore]
		public float ObstacleSpacingY
		{
			get
			{
				return _obstacleSpacingY;
			}
		}
		
		[JsonProperty]
		private float _obstacleSpacingX;
		[JsonIgnore]
		public float ObstacleSpacingX
		{
			get
			{
				return _obstacleSpacingX;
			}
		}
		
		[JsonProperty]
		private float _obstacleMaxOffsetY;
		[JsonIgnore]
		public float ObstacleMaxOffsetY
		{
			get
			{
				return _obstacleMaxOffsetY;
			}
		}
		
		[JsonProperty]
		private float _coinSpawnChance;
		[JsonIgnore]
		public float CoinSpawnChance
		{
			get
			{
				return _coinSpawnChance;
			}
		}
    }
}
