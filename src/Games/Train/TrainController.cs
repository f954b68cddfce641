using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Games.Train
{
	/// <summary>
	/// The locomotive: drives along the fixed parts of the path at _speed, with the wagons
	/// following. Where the next part is broken it stops, calls the cow if a log lies there, and
	/// goes on once the part is repaired. The end of the path ends the game.
	/// </summary>
	public class TrainController : BaseMonoBehaviour
	{
		[SerializeField] private TrainPath _path;
		[SerializeField] private List<WagonController> _wagons = new List<WagonController>();
		[SerializeField] private float _speed = 2f;

		public void StartTrain()
		{
			StartCoroutine(Drive());
		}

		private IEnumerator Drive()
		{
			while (!_path.IsPathComplete())
			{
				if (!_path.IsNextPathReady())
				{
					RailRoadLog log = _path.Log();
					if (log != null && log.gameObject.activeSelf)
					{
						SceneController<TrainGameController>.Instance.ActivateCow();
					}
					yield return new WaitUntil(_path.IsNextPathReady);
				}

				foreach (Transform point in _path.GetNextPath())
				{
					Vector3 target = new Vector3(point.position.x, point.position.y, transform.position.z);
					while (transform.position != target)
					{
						transform.position = Vector3.MoveTowards(transform.position, target, _speed * Time.deltaTime);
						_wagons.ForEach(a => a.WagonMove());
						yield return null;
					}
				}
			}

			SceneController<TrainGameController>.Instance.GameOver();
		}
	}
}
