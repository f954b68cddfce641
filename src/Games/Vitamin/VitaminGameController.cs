/*
 * Runs the vitamin game. Init builds the spawner pools, start begins spawning and plays the entry
 * sound, and end stops spawning. Each eaten vitamin updates overall progress, and the game ends
 * once every fixic is complete.
 */
namespace Games.Vitamin
{
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class VitaminGameController : AbstractGameController<VitaminGameController,VitaminConfigs>
    {
        [SerializeField]
        private VitaminSpawnController spawner;
        [SerializeField]
        private List<VitaminFixicController> fixics;

        protected override VitaminConfigs LoadMiniGameConfig()
        {
            return null;
        }

        protected override void OnInitGame()
        {
            spawner.Init();
        }

        protected override void OnStartGame()
        {
            spawner.StartSpawner();
            SoundItemManager.PlayLocalizedSound("Audio.Games.Vitamin.Enter");
        }

        protected override void OnEndGame()
        {
            spawner.StopSpawner();
            base.OnEndGame();
        }

        public void OnEatVitamin(VitaminController vitamin)
        {
            // Overall progress is the mean of each fixic's progress. For example, 1.0 and 0.4 give
            // 0.7.
            Progress = fixics.Sum(fixic => fixic.Progress) / fixics.Count;
            if (!fixics.FindAll(fixic => !fixic.Complete).Any())
            {
                StateController.ChangeGameState(GameStates.end);
            }
        }
    }
}
