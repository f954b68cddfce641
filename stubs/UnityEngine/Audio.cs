// Stand-in for UnityEngine's AudioSource, AudioClip and AudioListener: playback is timed, nothing is heard (Unity can't be had here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; }
		internal AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		internal static readonly List<AudioSource> playing = new List<AudioSource>();
		[NonSerialized] bool paused;
		[NonSerialized] float position;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float time { get => position; set => position = Mathf.Max(0f, value); }
		public bool isPlaying => playing.Contains(this) && !paused;

		public void Play()
		{
			if (!on) { Debug.LogWarning("Can not play a disabled audio source"); return; }
			if (clip == null) return;
			if (playing.Contains(this)) position = 0f; else playing.Add(this);
			paused = false;
			Engine.RaiseSound(this);
		}
		public void Stop()
		{
			playing.Remove(this);
			paused = false;
			position = 0f;
		}
		public void Pause() => paused = true;

		internal override void Switched(bool on)
		{
			if (on && playOnAwake) Play();
			else if (!on) Stop();
		}

		// Each frame: playing sources advance by real time and stop at the clip's end unless looping.
		internal static void Advance(float dt)
		{
			if (AudioListener.pause) return;
			foreach (AudioSource s in playing.ToArray())
			{
				if (!s || s.clip == null) { playing.Remove(s); continue; }
				if (s.paused) continue;
				// Time advances by the pitch's magnitude, so a negative pitch moves playback
				// forward here, whereas Unity plays the clip backwards.
				s.position += dt * Mathf.Abs(s.pitch);
				if (s.position < s.clip.length) continue;
				if (s.loop && s.clip.length > 0f) s.position %= s.clip.length;
				else s.Stop();
			}
		}
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
