/*
 * Holds one progress reward read from JSON: its id, the number of wins it requires and a preview
 * prefab path. Whether it has been received is kept in prefs under the id plus "_opened", and
 * Received marks it and notifies listeners.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace Games {
    public class GameProgressData : INotifier {
        [JsonProperty] private GameProgressId _gameProgressId;
        [JsonProperty] private int _requirement;
        [JsonProperty] private string _previewPrefabPath;
        [JsonIgnore] private GameObject _previewPrefab;
        [JsonIgnore] private SerializedPrefsBool _isReceived;

        public event Action OnValuesUpdate;

        [JsonIgnore] public GameProgressId GameProgressId {
            get { return _gameProgressId; }
        }

        [JsonIgnore] public int Requirement {
            get { return _requirement; }
        }

        [JsonIgnore] public string PreviewPrefabPath {
            get { return _previewPrefabPath; }
        }

        [JsonIgnore] public bool IsReceived {
            get {
                // Created on first read, so the id must already be deserialized when IsReceived is
                // first used.
                if (_isReceived == null) {
                    _isReceived = new SerializedPrefsBool(string.Format("{0}_opened", _gameProgressId.ToString()), false);
                }

                return _isReceived.Value;
            }
        }

        public void Received() {
            // Read first, so the prefs entry exists even when nothing has asked for it yet.
            if (!IsReceived) {
                _isReceived.Value = true;
            }
            // Raised on every call, even when the reward was already received.
            RaiseOnValuesUpdate();
        }

        private void RaiseOnValuesUpdate() {
            if (OnValuesUpdate != null) {
                OnValuesUpdate();
            }
        }
    }
}
