/*
 * Ties a button to one instrument. Its animator starts paused on a random frame and then runs only
 * while SoundPlayer's current instrument matches this button's. PlayInstrument asks the manual
 * player to switch to this instrument and play.
 */
using UnityEngine;

namespace Games.Music
{
	public class InstrumentButton : MonoBehaviour 
	{
		#region Serialized properties
		[SerializeField]
		private ManualPlayerTesting manualPlayer;

		[SerializeField]
		private Instruments instrumentName;

		[SerializeField]
		private tk2dSpriteAnimator snoopAnimator;
		#endregion

		#region Methods
		private void OnEnable()
		{
			SoundPlayer.OnInstrumentChanged += OnInstrumentChanged;
		}

		private void OnDisable()
		{
			SoundPlayer.OnInstrumentChanged -= OnInstrumentChanged;
		}

		private void Start()
		{
			if (snoopAnimator)
			{
				snoopAnimator.Stop();
				// The integer Range excludes 200, so the start frame is 0 to 199.
				snoopAnimator.PlayFromFrame(UnityEngine.Random.Range(0, 200));
				snoopAnimator.Pause();
			}
		}

		private void OnInstrumentChanged(Instruments newInstrument)
		{
			if (snoopAnimator)
			{
				if (newInstrument == instrumentName)
				{
					snoopAnimator.Resume();
				}
				else
				{
					snoopAnimator.Pause();
				}
			}
		}

		private void PlayInstrument()
		{
			manualPlayer.PlayByInstrument(instrumentName);
		}
		#endregion
	}
}
