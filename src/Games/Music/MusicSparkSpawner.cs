/*
 * Spawns pooled sparks in bursts from spawn points and moves each one linearly along x to an end
 * point. Both the spawn rhythm and every tween are scaled by background speed over spark speed.
 * spawnedSparks is kept sorted by x so callers can find the first spark ahead. A spark leaves that
 * list when it is collected or its tween completes.
 */
using Games.Music;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;

namespace Games.Music
{
	public class MusicSparkSpawner : MonoBehaviour 
	{
		#region Fields
		[SerializeField]
		private float sparkSpeed = 3f;

		[SerializeField]
		private SimpleBackgroundController background;

		[SerializeField]
		private Transform sparkSample;

		[SerializeField]
		private List<Transform> sparkSpawnPoints;

		[SerializeField]
		private Transform sparkEndPoint;

		private List<MusicSparkController> spawnedSparks = new List<MusicSparkController>();
		private List<Tweener> sparkTweeners = new List<Tweener>(); 

		private GenericPool<MusicSparkController> sparkPool;

		#endregion

		#region Properties
		public List<MusicSparkController> SpawnedSparks
		{
			get
			{
				return spawnedSparks;
			}
		}
		#endregion

		#region Methods

		private void OnEnable()
		{
			sparkPool = new GenericPool<MusicSparkController>(sparkSample.gameObject);
			StartSpawn();
		}

		public void StartSpawn()
		{
			StartCoroutine("SpawnerWorkingLoop");
		}

		public void StopSpawn()
		{
			StopCoroutine("SpawnerWorkingLoop");
		}

		private IEnumerator SpawnerWorkingLoop()
		{
			yield return new WaitForEndOfFrame();

			MusicSparkController spark = null;
			Transform sparkSpawnPoint = null;
			float yieldTime = 2f;

			while (true)
			{
				// Chooses a random point other than the previous one, so consecutive bursts change
				// lanes.
				sparkSpawnPoint = sparkSpawnPoints.FindAll(point => point != sparkSpawnPoint).GetRandomItem();

				// A float count in [2, 5] is decremented by one while above zero, so a burst is 2
				// to 5 sparks; e.g. 2.3 gives three.
				float spawnCount = UnityEngine.Random.Range(2f, 5f);

				while (spawnCount>0)
				{
					spark = sparkPool.GetObjectFromPool();
					spark.ReleasePool = sparkPool;
					spark.spawner = this;		
					spark.transform.position = sparkSpawnPoint.position;
					spawnedSparks.Add(spark);
					Sort();

					StartSparkMove(spark);

					spawnCount--;

					yieldTime = 2f;

					// Waits two units of scaled time: at RealSpeed equal to sparkSpeed that is 2
					// seconds, and at twice that speed, 1 second.
					while (yieldTime > 0f)
					{
						yield return new WaitForEndOfFrame();
						yieldTime -= UnityEngine.Time.deltaTime * (background.RealSpeed / sparkSpeed);
					}
				}

			}

		}

		private void StartSparkMove(MusicSparkController spark)
		{
			var sparkTweener = spark.transform.DOMoveX(sparkEndPoint.position.x, sparkSpeed).SetRecyclable().SetSpeedBased().SetEase(Ease.Linear).OnComplete(() =>
			{
				spark.Release();
				spawnedSparks.Remove(spark);
				Sort();
				return;
			});

			sparkTweeners.Add(sparkTweener);

		}

		public void CollectSpark(MusicSparkController spark)
		{
			spawnedSparks.Remove(spark);
			Sort();
		}

		private void Sort()
		{
			spawnedSparks.Sort((x, y) => 
			{
				if (x.transform.position.x > y.transform.position.x)
					return 1;
				else
					return -1;
			});
		}

		private void Update()
		{
			if (!sparkTweeners.IsNullOrEmpty())
			{
				sparkTweeners.ForEach((tweener) =>
				{
					// Keeps every tween's speed proportional to the current background speed.
					tweener.timeScale = background.RealSpeed / sparkSpeed;
				});
			}
		}
		#endregion
	}
}
