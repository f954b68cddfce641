/*
 * Holds one game entry read from JSON, with its id, level, preview path and premium flag, plus
 * runtime map state. Progress lives in PlayerPrefs under the id plus "_progress", and AddProgress
 * raises OnValuesUpdate so listeners can save and refresh.
 */
using System;
using Configurations;
using Games;
using Store;
using UnityEngine;
using Newtonsoft.Json;
using Debug = System.Diagnostics.Debug;

namespace Games {
    public class GamesData : INotifier {
        [JsonProperty] private GamesId _gamesId;
        [JsonProperty] private LevelId _levelId;
        [JsonProperty] private string _previewResourcesPath;
        [JsonIgnore] private GameObject _previewPrefab;

        [JsonProperty] private bool _isPremium;

        public event Action OnValuesUpdate;

        [JsonIgnore] public GamesId GamesId {
            get { return _gamesId; }
        }

        [JsonIgnore] public LevelId LevelId {
            get { return _levelId; }
        }

        [JsonIgnore] public int Progress {
            get { return PlayerPrefs.GetInt(string.Format("{0}_progress", _gamesId.ToString()), 0); }
            private set { PlayerPrefs.SetInt(string.Format("{0}_progress", _gamesId.ToString()), value); }
        }

        [JsonIgnore] public string PreviewResourcesPath {
            get { return _previewResourcesPath; }
        }

        [JsonIgnore] public bool IsPremium {
            get { return _isPremium; }
        }

        [JsonIgnore] public bool IsAvailable {
            // Premium games become available only once the store controller reports everything
            // unlocked.
            get { return !_isPremium || SingletonMonoBehaviour<InAppController>.Instance.IsUnlockedAll; }
        }

        /// <summary>
        /// -1 means the game has no map waypoint; ResetGameLevel sets it back to this value.
        /// </summary>
        [JsonIgnore] private int _mapWpId = -1;

        [JsonIgnore] public bool FinishAnimation;

        [JsonIgnore] public int MapWpId {
            get { return _mapWpId; }
        }

        public void AddProgress(int progress) {
            // Kept within 0 to 5: from 4, adding 3 stores 5; adding -10 stores 0.
            Progress = Mathf.Clamp(Progress + progress, 0, 5);
            RaiseOnValuesUpdate();
        }

        public void SetMapWpId(int mapWpId) {
            _mapWpId = mapWpId;
        }

        private void RaiseOnValuesUpdate() {
            if (OnValuesUpdate != null) {
                OnValuesUpdate();
            }
        }
    }
}
