/*
 * Exposes the catch point and, on request, tweens the character vertically so the catch point
 * lines up with the first spark ahead of it in x.
 */
using UnityEngine;
using DG.Tweening;
using System.Linq;

namespace Games.Music
{
	public class PlayerController : MonoBehaviour 
	{
		[SerializeField]
		private Transform catchPoint;

		[SerializeField]
		private MusicSparkSpawner sparkSpawner;

		public Transform CatchPoint
		{
			get
			{
				return catchPoint;
			}
		}

		public void MovePlayer()
		{
			if(SceneController<MusicGameController>.Instance.GameState == GameStates.play)
			{
				if(!sparkSpawner.SpawnedSparks.IsNullOrEmpty())
				{
					MusicSparkController closeSpark = sparkSpawner.SpawnedSparks.FirstOrDefault(obj => obj.transform.position.x > catchPoint.position.x);


					if(closeSpark == null || transform.position.y == closeSpark.transform.position.y || DOTween.IsTweening(transform))
						return;

					// Relative local move by the world-space gap, e.g. spark at y 3 and catch
					// point at y 1 moves up by 2.
					transform.DOLocalMoveY(closeSpark.transform.position.y - catchPoint.position.y, 0.2f).SetRelative().SetEase(Ease.InOutCubic);
				}
			}
		}
	}
}
