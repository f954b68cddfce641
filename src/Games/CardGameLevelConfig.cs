/*
 * Serializable level config whose table grid size comes from JSON through a private field.
 */
using System;
using UnityEngine;

namespace Games
{
	[Serializable]
	public class CardGameLevelConfig
	{
		[Newtonsoft.Json.JsonIgnore]
		public Vector2 TableScale => _tableScale;

		[Newtonsoft.Json.JsonProperty]
		private Vector2 _tableScale;
	}
}
