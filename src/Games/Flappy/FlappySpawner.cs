/*
 * Places obstacles one after another in a row. Each new obstacle is spaced from wherever the last
 * placed one is now. Init lays out the whole list in order. Each obstacle calls SetObstaclePos
 * again when it reaches the end X, which moves it to the back of the row.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Games.Flappy
{
    public sealed class FlappySpawner : SceneController<FlappySpawner>
    {
        [SerializeField] private Transform _endMoveWp;
        /// <summary>
        /// Most recently placed obstacle. It is null before the first placement, and then the
        /// origin is used as the reference point.
        /// </summary>
        private FlappyObstacle _lastSpawnedObstacle;
        [SerializeField] private List<FlappyObstacle> _obstacles = new List<FlappyObstacle>();

        

        public void Init()
        {
            _obstacles.ForEach(a=> SetObstaclePos(a));
        }

        public void SetObstaclePos(FlappyObstacle obstacle)
        {
            // The position is read at call time. Because every obstacle moves at the same speed,
            // the gap to the new one stays ObstacleSpacingX.
            Vector3 lastSpawnedPos = _lastSpawnedObstacle != null ? _lastSpawnedObstacle.transform.localPosition : Vector3.zero;
            float posX = lastSpawnedPos.x + SceneController<FlappyGameController>.Instance.Configs.SpawnerConfig.ObstacleSpacingX;
            // The next height stays within ObstacleMaxOffsetY of the previous one and inside the
            // range from ObstacleMinY to ObstacleMaxY. For example, with a previous y of 1, an
            // offset of 2, a minimum of -3 and a maximum of 2, the range is -1 to 2.
            float minY = Mathf.Max(SceneController<FlappyGameController>.Instance.Configs.SpawnerConfig.ObstacleMinY, lastSpawnedPos.y - SceneController<FlappyGameController>.Instance.Configs.SpawnerConfig.ObstacleMaxOffsetY);
            float maxY = Mathf.Min(SceneController<FlappyGameController>.Instance.Configs.SpawnerConfig.ObstacleMaxY, lastSpawnedPos.y + SceneController<FlappyGameController>.Instance.Configs.SpawnerConfig.ObstacleMaxOffsetY);
            float posY = Random.Range(minY, maxY);
            obstacle.SetPosition(new Vector2(posX, posY),_endMoveWp.localPosition.x);
            _lastSpawnedObstacle = obstacle;
        }
        
    }
}
