/*
 * Spawns vitamins from pools at a fixed interval and sends each along a random curved path. Init
 * must run first to build one pool per prefab. StartSpawner and StopSpawner start and stop the
 * loop by name. Each spawn takes a vitamin from a random pool, gives it that pool, and gives it a
 * path tween that releases it on completion.
 */
namespace Games.Vitamin
{
    using DG.Tweening;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class VitaminSpawnController : MonoBehaviour
    {
        [SerializeField]
        private List<GameObject> vitaminPrefabs;
        [SerializeField]
        private List<VitaminPathColumn> path;
        [SerializeField]
        private float spawnDelay = 0.2f;
        [SerializeField]
        private float minSpeed = 3;
        [SerializeField]
        private float maxSpeed = 5;
        private List<GenericPool<VitaminController>> vitaminPools = new List<GenericPool<VitaminController>>();

        public void Init()
        {
            vitaminPrefabs.ForEach(vitamin => vitaminPools.Add(new GenericPool<VitaminController>(vitamin, 10)));
        }

        public void StartSpawner()
        {
            StartCoroutine("SpawnLoop");
        }

        public void StopSpawner()
        {
            // A coroutine started by its string name has to be stopped by the same name.
            StopCoroutine("SpawnLoop");
        }

        private IEnumerator SpawnLoop()
        {
            while (true)
            {
                // The wait comes before each spawn, so the first vitamin appears spawnDelay
                // seconds after start.
                yield return new WaitForSeconds(spawnDelay);
                SpawnNewVitamin();
            }
        }

        private void SpawnNewVitamin()
        {
            GenericPool<VitaminController> pool = vitaminPools.GetRandomItem(); 
            VitaminController vitamin = pool.GetObjectFromPool();
            // The path has one point per column, in column order, so the vitamin starts on the
            // first column's point.
            Vector3[] vPath = GetVitaminPath();
            vitamin.pool = pool;
            vitamin.transform.position = vPath[0];
            // Speed is random between minSpeed and maxSpeed in units per second, since the tween
            // is speed based. The CatmullRom curve passes through every picked point.
            vitamin.pathTweener = vitamin.transform.DOPath(vPath,
                UnityEngine.Random.Range(minSpeed, maxSpeed),
                PathType.CatmullRom).SetSpeedBased().SetEase(Ease.Linear)
                .OnComplete(()=> vitamin.Release());
        }

        private Vector3[] GetVitaminPath()
        {
            return path.Select(obj => obj.GetRandomPoint()).ToArray();
        }

        [ContextMenu("Rebuild path")]
        private void RebuildPath()
        {
            path = GetComponentsInChildren<VitaminPathColumn>().ToList();
        }
    }
}
