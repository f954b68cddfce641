/*
 * Holds one instrument's clips with its pitch and volume. It resolves a note name to a clip by
 * matching the clip's asset name, and can first shift the name's trailing digit.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Games.Music
{
	public class InstrumentHolder : MonoBehaviour
	{
		#region Serialized properties
		[SerializeField]
		private Instruments instrumentName;

		[SerializeField]
		private bool noteHack;

		[SerializeField]
		private bool noteDoubleHack;

		[SerializeField]
		private List<AudioClip> instrumentNotes;

		[SerializeField]
		private float pitch = 1f;

		[SerializeField]
		private float volume = 1f;
		#endregion

		#region Properties
		public Instruments InstrumentName
		{
			get
			{
				return instrumentName;
			}
		}

		public float Pitch
		{
			get
			{
				return pitch;
			}
		}

		public float Volume
		{
			get
			{
				return volume;
			}
		}
		#endregion

		#region Methods
		public AudioClip GetNote(string noteName)
		{
			// Raises the final digit by one, e.g. "C4" becomes "C5". The name must end in a digit
			// or int.Parse throws. With both flags set the shift is three, so "C4" becomes "C7".
			if (noteHack)
			{
				noteName = noteName.Substring(0, noteName.Length - 1) + (int.Parse(noteName.Substring(noteName.Length - 1)) + 1);
			}

			if (noteDoubleHack)
			{
				noteName = noteName.Substring(0, noteName.Length - 1) + (int.Parse(noteName.Substring(noteName.Length - 1)) + 2);
			}

			AudioClip audioClip = instrumentNotes.Find(note => note.name == noteName);

			// A missing clip is only logged, and null goes back to the caller.
			if(audioClip == null)
			{
				Debug.LogFormat("<color=red>Instrument: {0}, Note: {1} NOT FOUND</color>", instrumentName.ToString(), noteName);
			}
			return audioClip;
		}
		#endregion
	}
}
