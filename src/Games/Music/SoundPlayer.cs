/*
 * Plays a song config through instrument clips. StartPlayer runs one coroutine per part, and each
 * part starts one coroutine per voice of its first measure. A part waits for all of those voices
 * before removing the measure. Notes and measures are removed from the config lists as they play,
 * so SetConfig must come before StartPlayer. In manual mode notes advance only while the window
 * set by PlayManual is open. When a part runs out of measures, completion fires a static event.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Games.Music.Config;
using System.Linq;

namespace Games.Music
{
	public class SoundPlayer : MonoBehaviour 
	{
		#region Fields

		public static Action OnPlayingComplete;
		public static Action<Instruments> OnInstrumentChanged;

		[SerializeField]
		private List<InstrumentHolder> instruments;

		private Instruments instrument;

		private SoundConfig soundConfig;

		private bool IsPlaying;

		private float soundLenght;

		private float playingLenght;

		private bool manualMode;

		private bool completePlaying;

		private DateTime endPlayTime;
		#endregion

		#region Properties
		public Instruments Instrument
		{
			get
			{
				return instrument;
			}

			private set
			{
				instrument = value;
				if (OnInstrumentChanged != null)
				{
					OnInstrumentChanged(value);
				}
			}
		}

		public bool CompletePlaying
		{
			get
			{
				return completePlaying;
			}

			private set
			{
				// Only a false-to-true change fires OnPlayingComplete, so the reset to false in
				// StartPlayer is silent.
				if (completePlaying != value)
				{
					completePlaying = value;

					if (value)
					{
						Debug.Log("SoundPlayer: song completed");
					}

					if (value && OnPlayingComplete != null)
					{
						OnPlayingComplete();
					}
				}
			}
		}
		#endregion

		#region Methods

		public void SetConfig(SoundConfig newConfig)
		{
			soundConfig = newConfig;
			playingLenght = 0;
			soundLenght = 0;

			soundConfig.Parts.ForEach((part) =>
			{

				part.Measures.ForEach((measure) =>
				{
					// Seconds per measure from the first voice: (sum of lengths / division) * 60 /
					// tempo; e.g. lengths summing 4, division 1 and tempo 120 give 2 s.
					soundLenght += (60*(measure.Voices.First().Notes.Sum((note) => note.Lenght)/measure.division ) / soundConfig.soundTempo);
				});

			});

			Debug.Log(soundLenght);

			var instrumentValues = Enum.GetValues(typeof(Instruments));
			// Picks a random instrument other than None and announces it through the setter.
			Instrument = (Instruments)instrumentValues.GetValue(UnityEngine.Random.Range(1, instrumentValues.Length));
		}

		public void StartPlayer(bool isManualPlay = false)
		{
			StopAllCoroutines();
			CompletePlaying = false;

			manualMode = isManualPlay;

			// One second in the past, so manual mode starts with the window closed.
			endPlayTime = DateTime.Now.AddSeconds(-1);

			soundConfig.Parts.ForEach((obj) =>
			{
				StartCoroutine(PartPlayerLoop(obj));

			});

			IsPlaying = true;

		}

		public void PlayManual(float time, Instruments newInstrument = Instruments.None)
		{
			if (newInstrument != Instruments.None)
			{
				Instrument = newInstrument;
			}

			endPlayTime = DateTime.Now.AddSeconds(time);

		}

		private IEnumerator PartPlayerLoop(SoundPart part)
		{
			int voiceCoroutinesStarted;

			int partPlays = 0;

			while(true)
			{
				SoundMeasure currentMeasure = part.Measures.First();

				voiceCoroutinesStarted = 0;

				partPlays++;

				Debug.Log("currently playing part: " + partPlays + " Time:" + DateTime.Now.Millisecond);

				for (int i = 0; i < currentMeasure.Voices.Count; i++)
				{

					if (i == 0)
					{
						StartCoroutine(VoicePlayerLoop(currentMeasure.Voices[i], currentMeasure.division, () =>
						{
							voiceCoroutinesStarted--;
						}, true));

					}
					else
					{
						StartCoroutine(VoicePlayerLoop(currentMeasure.Voices[i], currentMeasure.division, () =>
						{
							voiceCoroutinesStarted--;
						}));
					}

					voiceCoroutinesStarted++;

				}

				// Each finished voice decrements the counter. Increments run right after each
				// start, so this wait ends only after every voice of the measure has finished.
				while (voiceCoroutinesStarted != 0)
				{
					yield return new WaitForEndOfFrame();
				}

				part.Measures.RemoveAt(0);

				if (part.Measures.Count == 0)
				{
					// Half-second tail after the last measure before completion is raised.
					yield return new WaitForSeconds(0.5f);
					CompletePlaying = true;
					yield break;
				}

			}


		}

		private IEnumerator VoicePlayerLoop(SoundVoice voice, float division, Action OnCompletePlayVoice, bool mainVoice = false)
		{
			// In manual mode voices hold until a tap opens the play window.
			while (manualMode && DateTime.Now > endPlayTime)
			{
				yield return new WaitForEndOfFrame();
			}
			
			var realYieldTime = 0f;

			var yieldTime = 0f;

			// Captured once, so an instrument change only affects voices started afterwards.
			var instrumentForPlayingVoice = Instrument;

			while (true)
			{
				var soundNote = voice.Notes.First();
				voice.Notes.RemoveAt(0);

				if (!string.IsNullOrEmpty(soundNote.Name))
				{
					InstrumentHolder currentInstrument = instruments.Find(instrumentInList => instrumentInList.InstrumentName == instrumentForPlayingVoice);

					AudioClip audioClip = currentInstrument.GetNote(soundNote.Name);
					float pitch = currentInstrument.Pitch;
					float volume = currentInstrument.Volume;

					SingletonMonoBehaviour<SoundController>.Instance.PlaySound(audioClip, volume, pitch);

				}

				// Note seconds minus the previous wait's overshoot. At tempo 120 and division 1, a
				// length-1 note is 0.5 s; a prior wait that ran 0.52 s for 0.5 s trims this one by
				// 0.02 s.
				yieldTime = soundNote.Lenght / division / soundConfig.soundTempo * 60f - (realYieldTime - yieldTime);

				if (manualMode)
				{
					if (soundNote.Lenght > 0f)
					{
						while(true)
						{
							// Time counts down only while the window is open; a closed window
							// stalls the note without losing what has played.
							if (DateTime.Now < endPlayTime)
							{
								if(yieldTime>0)
								{
									var currentTime = DateTime.Now;
									yield return new WaitForEndOfFrame();
									float frameYieldTime = (float)(DateTime.Now - currentTime).TotalSeconds;

									yieldTime -= frameYieldTime;

									if (mainVoice)
									{
										playingLenght += frameYieldTime;
									}

								}
								else
								{
									break;
								}

							}
							else
							{
								yield return new WaitForEndOfFrame();
							}

						}
					
					}
				}
				else
				{
					if (soundNote.Lenght>0f)
					{
						var currentTime = DateTime.Now;
						yield return new WaitForSeconds(yieldTime);
						realYieldTime = (float)(DateTime.Now - currentTime).TotalSeconds;
					}
				}

				if (voice.Notes.Count == 0)
				{
					if (OnCompletePlayVoice != null)
					{
						OnCompletePlayVoice();
					}
					yield break;
				}

			}

		}

		private void Update()
		{
			if (manualMode && MusicGameController.MusicGameState == MusicGameStates.PlayMusic)
			{
				// Progress is main-voice manual play time divided by total song length.
				SceneController<MusicGameController>.Instance.Progress = playingLenght / soundLenght;

				if (playingLenght / soundLenght > 1)
				{
					Debug.Log("more 1" );
				}
			}

		}
		#endregion
	}
}
