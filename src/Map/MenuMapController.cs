/*
 * Drives the map menu scene. Once configuration is loaded it puts active games onto level buttons
 * and animates them in; on Start it plays music and a greeting, then checks for a progress reward
 * a second later. Buttons move from the _buttons pool into _activeButtons as they are assigned, so
 * _buttons ends up holding only spare buttons, which are hidden. A finished game's button plays a
 * finish animation and is then refilled through RefreshFinishedButton. OpenSettings and
 * CloseSettings slide the camera rig and swap the top and bottom GUI.
 */
namespace Map
{
    using System.Collections.Generic;
    using System.Linq;
    using DG.Tweening;
    using Games;
    using Store;
    using UnityEngine;

    public class MenuMapController : AbstractSceneController<MenuMapController>
    {
        #region Unity inspector fields

        [SerializeField] private List<Transform> _bottomGUI = new List<Transform>();
        [SerializeField] private List<Transform> _topGUI = new List<Transform>();

        [SerializeField] private Transform _cameras;
        [SerializeField] private ScrollableArea _scrollableArea;

        [SerializeField] private List<MenuMapLevelButton> _buttons = new List<MenuMapLevelButton>();
        private List<MenuMapLevelButton> _activeButtons = new List<MenuMapLevelButton>();

        #endregion

        #region Fields/Properties

        /// <summary>
        /// Static, so it keeps its value across scene loads within one app run: the first map build
        /// scales buttons in from zero, and later builds only start the pulse.
        /// </summary>
        private static bool _isAppStart = true;

        /// <summary>
        /// Persisted flag that picks the fixed welcome line the first time the map is ever started;
        /// later visits pick a random greeting.
        /// </summary>
        private SerializedPrefsBool _isFirstStart = new SerializedPrefsBool("MAP_FIRST_START", true);

        #endregion

        protected override void OnLoadConfiguration()
        {
            GamesBackButton.LevelToBack = LevelId.MenuMap;
            RefreshLevelButtons();
        }

        /// <summary>
        /// Games already tied to a waypoint are bound first, so their buttons leave the pool before
        /// new games draw random buttons from what remains.
        /// </summary>
        private void RefreshLevelButtons()
        {
            // Set LevelButtons with active games
            foreach (var gameData in SingletonMonoBehaviour<GamesDataController>.Instance.GamesMapData.ActiveGames.Where(a => a.MapWpId >= 0))
            {
                // A game whose waypoint matches no pooled button gets no button.
                var button = _buttons.FirstOrDefault(a => a.WpId == gameData.MapWpId);
                if (button != null)
                {
                    InitButton(button, gameData);

                    if (gameData.FinishAnimation)
                    {
                        button.FinishAnimation(RefreshFinishedButton);
                    }
                }
            }

            // Set LevelButtons with new games
            foreach (var gameData in SingletonMonoBehaviour<GamesDataController>.Instance.GamesMapData.ActiveGames.Where(a => a.MapWpId == -1))
            {
                // RemoveRandomItem takes a spare button out of the pool; when it yields null, the
                // game is not given a waypoint and keeps MapWpId -1.
                var button = _buttons.RemoveRandomItem();
                if (button != null)
                {
                    gameData.SetMapWpId(button.WpId);
                    InitButton(button, gameData);
                }
            }

            // Buttons still in the pool have no game and are hidden.
            _buttons.ForEach(a => a.gameObject.SetActive(false));

            var counter = 0;
            // Each active button starts 0.3 s later than the one before it, in list order: the
            // third one waits 0.6 s, plus the 0.5 s base delay PlayAnimation adds when scaling in.
            _activeButtons.ForEach(a => { a.PlayAnimation(_isAppStart, (counter++) * 0.3f); });

            _isAppStart = false;
        }

        private void InitButton(MenuMapLevelButton button, GamesData gameData)
        {
            button.Init(gameData);

            _buttons.Remove(button);
            _activeButtons.Add(button);
        }

        /// <summary>
        /// Callback from a finished button's animation. The finished game is reset, and the game
        /// from GetUnspawnedGame is placed on a random spare button. When no spare is left, it goes
        /// on the active button that has the same waypoint.
        /// </summary>
        private void RefreshFinishedButton(MenuMapLevelButton button)
        {
            button.gameObject.SetActive(false);

            var gameData = SingletonMonoBehaviour<GamesDataController>.Instance.GamesMapData.GetUnspawnedGame(button.GamesData);

            SingletonMonoBehaviour<GamesDataController>.Instance.GamesMapData.ResetGameLevel(button.GamesData);

            var newButton = _buttons.Count > 0 ? _buttons.GetRandomItem() : _activeButtons.Find(obj => obj.WpId == button.WpId);
            newButton.gameObject.SetActive(true);

            gameData.SetMapWpId(newButton.WpId);
            InitButton(newButton, gameData);
            newButton.PlayAnimation(true, 0.0f);
        }

        protected override void Start()
        {
            var sounds = new List<string>();
            sounds.Add("bg_music1");
            sounds.Add("bg_music2");
            sounds.Add("bg_music3");

            SoundItemManager.PlaySound(sounds.GetRandomItem(), "music");

            if (_isFirstStart.Value)
            {
                SoundItemManager.PlayLocalizedSound("Audio.Map.Welcome");
                _isFirstStart.Value = false;
            }
            else
            {
                sounds = new List<string>();
                sounds.Add("Audio.Map.Welcome");
                sounds.Add("Audio.Map.YouBack1");
                sounds.Add("Audio.Map.YouBack2");

                SoundItemManager.PlayLocalizedSound(sounds.GetRandomItem());
            }

            // Invoke finds CheckProgress by name, so renaming that method breaks this call without
            // a compile error.
            Invoke("CheckProgress", 1.0f);
        }

        private void CheckProgress()
        {
            var progress = SingletonMonoBehaviour<GamesDataController>.Instance.CheckProgressReward();
            if (progress != null)
            {
                // The popup reads its data from a static field, so the field is set before
                // ShowPopup.
                PopupProgress.ProgressData = progress;
                SingletonMonoBehaviour<PopupManager>.Instance.ShowPopup(PopupId.ProgressReward);
            }
        }

        #region Settings

        public void OpenSettings()
        {
            _scrollableArea.IsActive = false;

            _bottomGUI.ForEach(a => a.DOScale(Vector3.zero, 0.1f));
            // The top GUI scales in only after the one-second camera move completes; scrolling
            // stays off until CloseSettings finishes its own move.
            _cameras.DOLocalMoveY(15.36f, 1.0f).OnComplete(() => { _topGUI.ForEach(a => a.DOScale(Vector3.one, 0.2f)); });
        }

        public void CloseSettings()
        {
            _topGUI.ForEach(a => a.DOScale(Vector3.zero, 0.1f));
            _cameras.DOLocalMoveY(0.0f, 1.0f).OnComplete(() =>
                {
                    // Scrolling is re-enabled only once the camera is back at local Y 0.
                    _scrollableArea.IsActive = true;
                    _bottomGUI.ForEach(a => a.DOScale(Vector3.one, 0.2f));
                });
        }

        #endregion
    }
}
