/*
 * Owns the runtime game list, the progress rewards, the map state and a persisted win count.
 * Loading waits for GameConfiguration: if that is not loaded yet, Load runs on OnLoadComplete.
 * Load shares the configuration's list, reads the rewards from resources, builds the map and
 * subscribes Save to each game's updates, so any progress change reaches OnDataUpdate listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Configurations;
using UnityEngine;

namespace Games {
    public class GamesDataController : SingletonMonoBehaviour<GamesDataController> {
        private const string WinGamesCountPrefs = "WIN_GAMES_COUNT";
        private SerializedPrefsInt _winGamesCount;

        public static event Action OnDataUpdate;

        private List<GamesData> _gamesConfiguration = new List<GamesData>();

        public List<GameProgressData> GameProgress { get; private set; }

        public GamesMapData GamesMapData { get; private set; }

        public int WinGamesCount {
            get { return _winGamesCount.Value; }
        }

        /// <summary>
        /// Removes the handlers that OnAwake and Load attached, so a disabled controller receives
        /// no further events.
        /// </summary>
        protected override void OnDisable() {
            GameConfiguration.OnLoadComplete -= Load;

            foreach (var game in _gamesConfiguration) {
                game.OnValuesUpdate -= Save;
            }
        }

        protected override void OnAwake() {
            _winGamesCount = new SerializedPrefsInt(WinGamesCountPrefs, 0);

            if (SingletonMonoBehaviour<GameConfiguration>.Instance.IsLoaded) {
                Load();
            }
            else {
                GameConfiguration.OnLoadComplete += Load;
            }
        }

        public GamesData GetGameData(GamesId gamesId) {
            return _gamesConfiguration.FirstOrDefault(a => a.GamesId == gamesId);
        }

        public void CompleteGame() {
            // Each call adds one win to the prefs-backed count that progress rewards are checked
            // against.
            ++_winGamesCount.Value;
        }

        public GameProgressData CheckProgressReward() {
            // The first reward not yet received whose requirement the win count has reached, so a
            // count passed while away from the map still offers it.
            var progressData = GameProgress.Find(a => a.Requirement <= WinGamesCount && !a.IsReceived);

            if (progressData != null && !progressData.IsReceived) {
                return progressData;
            }

            return null;
        }

        public void RaiseOnUpdateData() {
            if (OnDataUpdate != null) {
                OnDataUpdate();
            }
        }

        private void Load() {
            // Unsubscribed first, so a later OnLoadComplete cannot load again and double the Save
            // subscriptions.
            GameConfiguration.OnLoadComplete -= Load;

            // This is the same list object the configuration holds, so the controller and the
            // configuration work on the same game entries.
            _gamesConfiguration = SingletonMonoBehaviour<GameConfiguration>.Instance.GamesConfiguration.ConfigurationData.GamesConfiguration;

            GameProgress = FileManager.LoadConfigFromResources<List<GameProgressData>>("GameProgressData");

            GamesMapData = new GamesMapData(_gamesConfiguration);

            foreach (var game in _gamesConfiguration) {
                game.OnValuesUpdate += Save;
            }
        }

        private void Save() {
            SingletonMonoBehaviour<GameConfiguration>.Instance.GamesConfiguration.Save();
            RaiseOnUpdateData();
        }
    }
}
