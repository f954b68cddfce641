/*
 * Runs the Match3 mini-game's animal feeding. Gems matched with the current animal's id send feed
 * objects flying to it. On a repeating timer a new animal is drawn, but the swap waits until no
 * feed is in flight. A swap is pending whenever _newAnimal differs from _currentAnimal. While a
 * swap is pending, no new feed is sent, and the last feed to be released starts the hide-and-show
 * sequence.
 */
using System.Collections.Generic;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;

namespace Games.Match3
{
    public sealed class Match3GameController : AbstractGameController<Match3GameController, Match3Configs>
    {
        private const float AnimalShowHideTime = 0.5f;
        [SerializeField] private Match3Grid _grid;
        [SerializeField] private Camera _gameCamera;

        [SerializeField] private Transform _animalHideWp;
        [SerializeField] private Transform _animalShowWp;

        private Match3Animal _newAnimal;
        private Match3Animal _currentAnimal;

        [SerializeField] private GameObject _feedPrefab;
        [SerializeField] private List<Match3Animal> _animals = new List<Match3Animal>();

        private GenericPool<Match3AnimalFeed> _feedPool;

        public Match3Grid Grid => _grid;
        public Camera GameCamera => _gameCamera;

        protected override Match3Configs LoadMiniGameConfig()
        {
            return FileManager.LoadConfigFromResources<Match3Configs>("Games/GameMatch3Config");
        }

        protected override void OnStartGame()
        {
            // The feed pool is built before the timer starts, because ChangeAnimal and AddProgress
            // both use it.
            _feedPool = new GenericPool<Match3AnimalFeed>(_feedPrefab, 5, transform);
            _grid.StartGame();
            // The first change comes after 0.1 seconds, which brings in the first animal, and
            // later changes come every AnimalCycleTime seconds.
            InvokeRepeating(nameof(ChangeAnimal), .1f, Configs.AnimalCycleTime);
        }

        private void ChangeAnimal()
        {
            _newAnimal = _animals.RemoveRandomItem();
            if (_currentAnimal != null)
            {
                // The current animal goes back into the list only after the next one has been
                // drawn.
                _animals.Add(_currentAnimal);
            }

            if (_currentAnimal != null)
            {
                // If feed is still flying, the hide is put off until ReleaseFeed sees the last
                // feed return.
                if (_feedPool.ActiveObjectsCount() == 0)
                {
                    HideAnimal();
                }
            }
            else
            {
                // With no animal on screen yet, there is nothing to hide, so the new animal is
                // shown at once.
                ShowAnimal();
            }
        }
        private void HideAnimal()
        {
            _currentAnimal.Animal.DOMove(_animalHideWp.position, AnimalShowHideTime).SetEase(Ease.InBack)
                .OnComplete(()=>
                {
                    // ShowAnimal runs only after the hide finishes, so the two animals never move
                    // at the same time.
                    ShowAnimal();
                });
        }
        private void ShowAnimal()
        {
            // This assignment clears the pending swap and lets AddProgress send feed again.
            _currentAnimal = _newAnimal;
            _currentAnimal.Animal.DOMove(_animalShowWp.position, AnimalShowHideTime).SetEase(Ease.OutBack);
        }

        public void ReleaseFeed(Match3AnimalFeed animalFeed)
        {
            if (_feedPool.IsObjectExistInPool(animalFeed))
            {
                _feedPool.ReleaseObject(animalFeed);
            }

            // Only the release that empties the pool starts a pending hide.
            if (_currentAnimal != _newAnimal && _feedPool.ActiveObjectsCount() == 0)
            {
                HideAnimal();
            }
        }

        public void AddProgress(Vector3 startPoint, int gemId)
        {
            // No feed is sent during a pending swap, and none for gems of another id. The sprite
            // id of the feed equals the animal's id.
            if (_currentAnimal == _newAnimal && gemId == _currentAnimal.Id)
            {
                _feedPool.GetObjectFromPool().ShowAnimation(startPoint, _currentAnimal.FeedWp.position, _currentAnimal.Id);
            }
        }
    }
}
