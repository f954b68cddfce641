/*
 * Runs rounds of the memory game. Each round deals cards from its round config and shows a fresh
 * item. Face-up cards are then paired: the first is held and the second is compared with it, and
 * matched cards are removed until none remain, when the next round starts after 2 s. Card clicks
 * are blocked through a static event from the moment a card is clicked until the controller is
 * ready for another.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Games.Memory
{
    public sealed class MemoryGameController : AbstractGameController<MemoryGameController, MemoryConfigs>
    {
        [SerializeField]
        private MemoryTable _table;
        public static event Action<bool> OnChangeCardsAvailability;

        [SerializeField]
        private tk2dCamera _gameCamera;
        public tk2dCamera GameCamera { get { return _gameCamera; } }

        [SerializeField]
        private int _forcedStartRoundId = -1;

        [SerializeField]
        public Transform ShowedItemWp, HiddenItemWp;
        [SerializeField]
        private List<MemoryItem> _items = new List<MemoryItem>();

        private int _currentGameRoundId;
        public int CurrentGameRoundId
        {
            get { return _currentGameRoundId; }
            private set
            {
                // Clamped to the last configured round, so finishing the last round replays it:
                // with 3 rounds, id 2 plus 1 stays 2.
                _currentGameRoundId = Mathf.Clamp(value, 0, Configs.TableConfig.Rounds.Count - 1);
            }
        }

        private MemoryCard _cardToCompare;
        private List<CardGameCard> _cards = new List<CardGameCard>();
        private MemoryItem _currentItem;




        protected override MemoryConfigs LoadMiniGameConfig()
        {
            return FileManager.LoadConfigFromResources<MemoryConfigs>("Games/GameMemoryConfig");
        }

        protected override void OnInitGame()
        {

        }

        protected override void OnStartGame()
        {
            StartGameRound();
        }



        private void StartGameRound()
        {
            // Reads the backing field directly, so the first round is round 0.
            var roundConfig = Configs.TableConfig.Rounds[_currentGameRoundId];
            _cards = new List<CardGameCard>(_table.InitGameLevel(roundConfig));
            // The new item is drawn before the previous one goes back into the pool, so the same
            // item is never shown twice in a row.
            var newItem = _items.RemoveRandomItem();
            if (_currentItem != null)
                _items.Add(_currentItem);
            _currentItem = newItem;
            _currentItem.Show();
        }
        private void StartNextGameRound()
        {
            CurrentGameRoundId++;
            StartGameRound();
        }


        #region EXTERNAL

        public void CardClicked()
        {
            ChangeCardsAvailability(false);
        }

        public void CardTurning(MemoryCard card)
        {
            if (_cardToCompare == null)
            {
                SetCardToCompare(card);
            }
            else
            {
                CompareCards(card);
            }
        }
        #endregion

        #region INTERNAL


        /// <summary>
        /// Re-enables the cards so the player can turn a second one.
        /// </summary>
        private void SetCardToCompare(MemoryCard card)
        {
            _cardToCompare = card;
            ChangeCardsAvailability(true);
        }

        private void CompareCards(MemoryCard card)
        {
            if (_cardToCompare.Id == card.Id)
            {
                // The cards stay disabled until the second card's disappear animation finishes.
                _cards.Remove(card.CardCompared(null));
                _cards.Remove(_cardToCompare.CardCompared(() => ChangeCardsAvailability(true)));
                CheckRoundComplete();
            }
            else
            {
                // Both cards flip back, and clicks return when _cardToCompare has finished
                // turning.
                card.CardTurning(null);
                _cardToCompare.CardTurning(() => ChangeCardsAvailability(true));
            }
            _cardToCompare = null;
        }

        private void CheckRoundComplete()
        {
            if (_cards.Count == 0)
            {
                // Invoke finds the method by this string, which must match its name. The item's
                // hide ends 2 s after this (a 1.5 s delay plus a 0.5 s move), just as the next
                // round begins.
                Invoke("StartNextGameRound", 2);
                _currentItem.Hide();
            }
        }

        private void ChangeCardsAvailability(bool availability)
        {
            // Null when no card is subscribed.
            if (OnChangeCardsAvailability != null)
                OnChangeCardsAvailability(availability);
        }

        #endregion


    }
}
