/*
 * Read-only aquarium settings filled from JSON through the private fields, while JsonIgnore keeps
 * the getters out of serialization. FlashligthSpeed caps the mask's movement per second, and
 * CharacterFocusTime is the lit time a character needs to be found.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace Games.Aquarium
{
	[Serializable]
	public class AquariumConfigs
	{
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
