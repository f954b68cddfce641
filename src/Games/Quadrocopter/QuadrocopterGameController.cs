/*
 * Runs the quadrocopter game: loads its JSON config, has the train create and bring in the boxes,
 * splits them between two panels and switches the game to play when the train arrives. Picking and
 * placing requests from boxes and places are forwarded to the drone, and the drone reports each
 * delivery back through CompleteBox, which updates progress and ends the game when no box is left.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Games.Quadrocopter
{
    public class QuadrocopterGameController : AbstractGameController<QuadrocopterGameController, QuadrocopterConfig>
    {
        [SerializeField] private Transform _camera;
        [SerializeField] private QuadrocopterTrain _train;
        [SerializeField] private QuadrocopterPanel _panel1;
        [SerializeField] private QuadrocopterPanel _panel2;
        [SerializeField] private QuadrocopterDrone _drone;
        [SerializeField] private List<ParticleSystem> _endGameParticles = new List<ParticleSystem>();

        /// <summary>
        /// Box count at start, the denominator for progress.
        /// </summary>
        private int _startBoxCount;

        /// <summary>
        /// Boxes not yet delivered; CompleteBox removes entries and ends the game when it is empty.
        /// </summary>
        private List<QuadrocopterBox> _boxes = new List<QuadrocopterBox>();

        protected override QuadrocopterConfig LoadMiniGameConfig()
        {
            return FileManager.LoadConfigFromResources<QuadrocopterConfig>("Games/GameQuadrocopterConfig");
        }

        protected override void OnStartGame()
        {
            base.OnStartGame();
            SoundItemManager.PlayLocalizedSound(new List<string>()
            {
                "Audio.Games.Quadro.Enter1",
                "Audio.Games.Quadro.Enter2"
            }.GetRandomItem());
        }

        protected override void Start()
        {
            StateController.ChangeGameState(GameStates.init);
            // The train creates the boxes now, but play starts only in the callback, when the
            // train has arrived.
            _boxes = _train.Init(() =>
            {
                StateController.ChangeGameState(GameStates.play);
                MoveCameraToPos(15.36f, 1).SetDelay(1);
            });
            _startBoxCount = _boxes.Count;

            List<QuadrocopterBox> panel1 = new List<QuadrocopterBox>();
            List<QuadrocopterBox> panel2 = new List<QuadrocopterBox>();
            for (int i = 0; i < _boxes.Count; i++)
            {
                // The first half goes to panel 1, the rest to panel 2; with 5 boxes, i = 0, 1, 2
                // give 0, 0.2, 0.4 and go to panel 1, while 3 and 4 go to panel 2.
                if (i / (float)_boxes.Count < 0.5f)
                {
                    panel1.Add(_boxes[i]);
                }
                else
                {
                    panel2.Add(_boxes[i]);
                }
            }
            _panel1.Filling(panel1);
            _panel2.Filling(panel2);
        }

        public Tween MoveCameraToPos(float pos, float delay)
        {
            // Kills any running camera tween first so two moves never fight over the camera.
            DOTween.Kill(_camera);
            return _camera.DOLocalMoveY(pos, 1);
        }

        public void PickUpBox(QuadrocopterBox box)
        {
            _drone.PickUpBox(box);
        }

        public void CompareBoxPlace(QuadrocopterBoxPlace boxPlace)
        {
            _drone.CompareBoxPlace(boxPlace);
        }

        public void CompleteBox(QuadrocopterBox box)
        {
            // The praise and removal run only for a box still in the list; progress is recomputed
            // either way.
            if (_boxes.Exists(a => a == box))
            {
                SoundItemManager.PlaySound("sfx common tap_true");
                _boxes.Remove(box);
                PlayEffect(box.Obj);
                SceneController<GamesCharactersController>.Instance.ShowPraise();
            }
            
            // Fraction delivered, e.g. 2 of 6 delivered leaves 4 and gives 1 - 4/6 ≈ 0.33.
            Progress = 1f - (float)_boxes.Count / _startBoxCount;
            if (_boxes.Count == 0)
                GameOver();
        }

        protected override void OnEndGame()
        {
            _endGameParticles.ForEach(a => a.Play());
            // Calls ShowPopup by name three seconds after the particles start.
            Invoke("ShowPopup", 3);
        }
    }
}
