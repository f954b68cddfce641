/*
 * Serializable settings type with no fields, used as the config type of the differences game.
 */
using UnityEngine;

namespace Games.Differences
{
	[System.Serializable]
	public class DifferenceConfigs 
	{
		public DifferenceConfigs()
		{

		}
	}
}
