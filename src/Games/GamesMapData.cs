/*
 * Picks which games appear on the map. Without the unlock-all purchase, games are split into a
 * premium locked pool and a free pool. The constructor activates seven games: four premium when
 * the store is not unlocked, and the rest free. GetUnspawnedGame adds a random inactive game from
 * the same pool, and ResetGameLevel makes a game selectable again by removing it from the active
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Configurations;
using Games;
using Store;
using StringExtension = StringExtensions;
using ListExtension = ListExtensions;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Games {
    public class GamesMapData {
        private List<GamesData> _unlockedGames = new List<GamesData>();
        private List<GamesData> _lockedGames = new List<GamesData>();

        private List<GamesData> _activeGames = new List<GamesData>();

        private const int ActiveGamesOnStartCount = 7;
        private const int ActiveGamesOnGameCount = 7;
        
        private const int LockedGamesCount = 4;

        public GamesMapData(List<GamesData> games) {
            // With everything unlocked, premium games join the free pool and the locked pool stays
            // empty.
            if (SingletonMonoBehaviour<InAppController>.Instance.IsUnlockedAll) {
                _unlockedGames = new List<GamesData>(games);
            }
            else {
                _unlockedGames = games.Where(a => !a.IsPremium).ToList();
                _lockedGames = games.Where(a => a.IsPremium).ToList();
            }

            ActivateGames(ActiveGamesOnStartCount);
        }

        public List<GamesData> ActiveGames {
            get { return _activeGames; }
        }

        private void ActivateGames(int count) {
            GamesData rndGame = null;

            if (!SingletonMonoBehaviour<InAppController>.Instance.IsUnlockedAll) {
                while (_activeGames.Where(a => a.IsPremium).ToList().Count < LockedGamesCount) {
                    rndGame = GetUnactuveGame(_lockedGames);

                    if (rndGame == null) {
                        string.Format("Недостаточное количество премиальных игр\nколичетво = {0}, необходимо {1}",
                            _lockedGames.Count, LockedGamesCount).LogEditor(Color.red);

                        break;
                    }

                    _activeGames.Add(GetUnactuveGame(_lockedGames));
                }
            }

            // The target counts every active game, premium ones included: seven in total with four
            // premium leaves room for three free games.
            while (_activeGames.Count < count) {
                rndGame = GetUnactuveGame(_unlockedGames);

                // Running out of inactive games logs the shortfall in the editor and stops,
                // leaving fewer active games than the target.
                if (rndGame == null) {
                    string.Format("Недостаточное количество открытых игр\nколичетво = {0}, необходимо {1}",
                        _unlockedGames.Count, count - _activeGames.Where(a => a.IsPremium).Count()).LogEditor(Color.red);

                    break;
                }

                _activeGames.Add(GetUnactuveGame(_unlockedGames));
            }
        }
        
        public GamesData GetUnspawnedGame(GamesData gamesData) {
            GamesData game = null;

            // The pool is chosen by the given game's membership in the locked list, not by whether
            // it is still active.
            if (_lockedGames.Any(a => a == gamesData)) {
                Debug.Log("_lockedGames");
                game = GetUnactuveGame(_lockedGames);
            }
            else {
                Debug.Log("_unlockedGames");
                game = GetUnactuveGame(_unlockedGames);
            }

            _activeGames.Add(game);
            
            return game;
        }

        private GamesData GetUnactuveGame(List<GamesData> games) {
            // Only games not already active can be picked, so no game is active twice.
            return ListExtension.GetRandomItem(games.Where(a => !ActiveGames.Any(b => b == a)).ToList());
        }
        
        public void ResetGameLevel(GamesData data) {
            data.FinishAnimation = false;
            data.SetMapWpId(-1);
            _activeGames.Remove(data);
        }

        /// <summary>
        /// Only the win count changes; the given game is not used.
        /// </summary>
        public void CompleteGameLevel(GamesData gamesData) {
            SingletonMonoBehaviour<GamesDataController>.Instance.CompleteGame();
        }
    }
}
