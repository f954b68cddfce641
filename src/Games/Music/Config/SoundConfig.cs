/*
 * Plain data tree deserialized from song JSON: a tempo, then parts made of measures, each measure
 * with a division and voices, each voice a list of named notes with lengths.
 */
using System.Collections.Generic;

namespace Games.Music.Config
{
	public class SoundConfig
	{
		public float soundTempo;
		public List<SoundPart> Parts = new List<SoundPart>();
	}

	public class SoundPart
	{
		public List<SoundMeasure> Measures = new List<SoundMeasure>();
	}

	public class SoundMeasure
	{
		public float division;
		public List<SoundVoice> Voices = new List<SoundVoice>();
	}

	public class SoundVoice
	{
		public List<SoundNote> Notes = new List<SoundNote>();
	}

	public class SoundNote
	{
		public string Name;
		public float Lenght;
	}
}
