/*
 * Runs the train game. On init it keeps a set number of randomly chosen broken track pieces and
 * logs, repairs the rest at once and breaks the kept ones, filling the repair panel with one item
 * per broken piece. On start the train leaves after a two-second delay. Each repair adds an equal
 * share of progress, and the panel is hidden once every broken piece is fixed; a log is cleared by
 * first activating it and then passing it to the gyro controller on click.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Games.Train
{
    public class TrainGameController : AbstractGameController<TrainGameController, TrainConfig>
    {
        [SerializeField] private TrainController train;
        [SerializeField] private TrainPath path;
        [SerializeField] private List<RailroadBrokenObject> brokenObjects;
        [SerializeField] private List<RailRoadLog> logObjects;
        [SerializeField] private TrainGyroController gyroController;
        [SerializeField] private TrainPanel trainPanel;
        [SerializeField] private int brokenObjectsCount = 3;
        [SerializeField] private int logObjectsCount = 3;
        [SerializeField] private List<ParticleSystem> endParticles;

        protected override TrainConfig LoadMiniGameConfig()
        {
            // No config is loaded for this game.
            return null;
        }

        protected override void OnInitGame()
        {
            Debug.Log("Train: Init game");
            BrokeSomeObjects();
            // Reset after BrokeSomeObjects because the repairs made there also call OnSomeRepair
            // and add progress.
            Progress = 0;
            SoundItemManager.PlayLocalizedSound(new List<string>()
                {
                    "Audio.Games.Train.Enter1",
                    "Audio.Games.Train.Enter2"
                }.GetRandomItem()
            );
        }

        protected override void OnStartGame()
        {
            Debug.Log("Train: Start game");
            StartCoroutine(StartTrainDelayed());
        }

        protected override void OnEndGame()
        {
            Debug.Log("Train: End game");
            endParticles.ForEach(obj => obj.Play());
            Invoke("ShowPopup", 3);
        }

        private IEnumerator StartTrainDelayed()
        {
            yield return new WaitForSeconds(2f);
            train.StartTrain();
        }

        public void ActivateCow()
        {
            // Clicks are hooked up only on the first call; later calls do nothing while the log
            // stays activated.
            if (!path.Log().IsActivated)
            {
                path.Log().OnLogClick += ActivateGyro;
                path.Log().Activate();
                path.Log().IsActivated = true;
            }
        }

        public void ActivateGyro()
        {
            path.Log().OnLogClick -= ActivateGyro;
            path.Log().Deactivate();
            // The log's click handler is removed and input disabled before the gyro controller
            // takes over.
            gyroController.Activate(path.Log());
        }

        private void BrokeSomeObjects()
        {
            // Randomly chosen extras are repaired at once until only brokenObjectsCount remain; a
            // shorter list is left as it is.
            while (brokenObjects.Count > brokenObjectsCount)
            {
                var brokenObject = brokenObjects.RemoveRandomItem();
                brokenObject.Repair(true);
            }

            while (logObjects.Count > logObjectsCount)
            {
                var logObject = logObjects.RemoveRandomItem();
                logObject.Repair(true);
            }

            // Only the pieces still in the lists are broken and count toward the game.
            brokenObjects.ForEach(obj => obj.Broke());
            logObjects.ForEach(obj => obj.Broke());
            trainPanel.InitItem(brokenObjects.Select(obj => obj.RepairPanelItem).ToList());
        }

        public void OnSomeRepair(bool showPraise)
        {
            // Each repair adds an equal share, e.g. with the default 3 pieces and 3 logs, 1/6 per
            // repair.
            Progress += (1f / (brokenObjectsCount + logObjectsCount));

            if (showPraise)
            {
                SceneController<GamesCharactersController>.Instance.ShowPraise();
            }

            // Hides the panel once no broken piece is left unfixed; logs do not count here.
            if (!brokenObjects.Any(obj => !obj.IsFixed()))
            {
                trainPanel.Hide();
            }
        }
    }
}
