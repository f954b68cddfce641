/*
 * Pulsing play button. A tap during PlayMusic opens a manual play window, records the tap time and
 * moves the character toward a spark. Each frame while the game plays and sparks exist, the button
 * slides vertically to the first spark ahead of the catch point. The background runs fast if any
 * tap happened in the last half second, and slow otherwise.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;

namespace Games.Music
{
	public class NewInstrumentButton : MonoBehaviour 
	{
		#region Fields
		[SerializeField]
		private Transform button;

		[SerializeField]
		private PlayerController player;

		[SerializeField]
		private ManualPlayerTesting manualPlayer;

		[SerializeField]
		private MusicSparkSpawner sparkSpawner;

		[SerializeField]
		private SimpleBackgroundController background;

		[SerializeField]
		private float backFastSpeed = 15;

		[SerializeField]
		private float backSlowSpeed = 5;

		private Transform catchPivot;

		private TapSpeed currentTapSpeed;

		private List<float> touchTimes = new List<float>();
		#endregion

		#region Methods

		private void OnEnable()
		{
			catchPivot = player.CatchPoint;
		}

		private void Start()
		{	
			// Endless yoyo scale toward 1.2, taking 0.5 s each way.
			button.DOScale(Vector3.one * 1.2f, 0.5f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
		}

		private void PlayInstrument()
		{
			if (MusicGameController.MusicGameState == MusicGameStates.PlayMusic)
			{
				manualPlayer.Play();
				touchTimes.Add(Time.realtimeSinceStartup);
				player.MovePlayer();
			}
		}

		private void Update()
		{
			// Drops taps older than 0.5 s of real time, so any remaining entry means a recent tap.
			touchTimes.RemoveAll(obj => obj < Time.realtimeSinceStartup - 0.5f);

			if (SceneController<MusicGameController>.Instance.GameState == GameStates.play)
			{
				if (!sparkSpawner.SpawnedSparks.IsNullOrEmpty())
				{
					// Takes the first spark ahead of the catch point in x order; none if every
					// spark has already passed it.
					MusicSparkController closeSpark = sparkSpawner.SpawnedSparks.FirstOrDefault(obj => obj.transform.position.x > catchPivot.position.x);

					if (closeSpark != null && transform.position.y != closeSpark.transform.position.y)
					{
						// A new slide starts only once the previous one has finished.
						if (!DOTween.IsTweening(transform))
						{
							transform.DOMoveY(closeSpark.transform.position.y, 0.2f).SetEase(Ease.OutCubic);
						}
					}

					if (touchTimes.Any())
					{
						background.SetSpeed(backFastSpeed);
					}else
						background.SetSpeed(backSlowSpeed);
				}
			}
		}
		#endregion
	}
}
