/*
 * Forwards taps to SoundPlayer.PlayManual, which opens a play window of playTime seconds,
 * optionally switching the instrument first.
 */
using UnityEngine;
using System;
using Games.Music.Config;

namespace Games.Music
{
	public class ManualPlayerTesting : MonoBehaviour
	{
		#region Serialized fields
		[SerializeField]
		private SoundPlayer player;

		[SerializeField]
		private float playTime = 0.2f;

		#endregion

		#region Methods
		public void PlayByInstrument(Instruments newInstrument)
		{
			player.PlayManual(playTime, newInstrument);
		}

		public void PlayByRandomInstrument()
		{
			var instrumentValues = Enum.GetValues(typeof(Instruments));
			// Range starts at 1 to skip None, the first enum value; the exclusive upper bound
			// still lets the last instrument be picked.
			var randomInstrument = (Instruments)instrumentValues.GetValue(UnityEngine.Random.Range(1, instrumentValues.Length));

			player.PlayManual(playTime, randomInstrument);
		}

		public void Play()
		{
			player.PlayManual(playTime);
		}

		#endregion
	}
}
