/*
 * Pooled spark: touching any trigger stops its tween, removes it from the spawner's list and
 * returns it to its pool.
 */
using Games.Music;
using UnityEngine;
using DG.Tweening;

namespace Games.Music
{
	public class MusicSparkController : MonoBehaviour
	{
		[System.NonSerialized][HideInInspector]
		public GenericPool<MusicSparkController> ReleasePool;

		[System.NonSerialized][HideInInspector]
		public MusicSparkSpawner spawner;

		public void Release()
		{
			ReleasePool.ReleaseObject(this);
		}

		private void OnTriggerEnter(Collider other)
		{
			DOTween.Kill(this.transform);
			spawner.CollectSpark(this);
			Release();
		}
	}
}
