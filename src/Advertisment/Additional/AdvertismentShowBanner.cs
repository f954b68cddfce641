/*
 * Shows the inspector-listed banner ads when the loading screen hides. It hides them when the
 * loading screen shows, when the game state reaches end, and when this object is disabled. Both
 * actions do nothing unless AdvertismentController reports ads as active, and each banner in the
 * list is shown or hidden in turn.
 */
namespace Advertisment.Additional
{
    using System.Collections.Generic;
    using Games;
    using UnityEngine;

    public class AdvertismentShowBanner : BaseMonoBehaviour
    {
        [SerializeField] private List<AdType> _bannersToShow;

        protected override void OnEnable()
        {
            LevelChanger.OnLoadScreenHide += ShowBanners;
            LevelChanger.OnLoadScreenShow += HideBanners;
            GameStateController.OnChangeGameState += OnGameStateChanged;
        }

        protected override void OnDisable()
        {
            LevelChanger.OnLoadScreenHide -= ShowBanners;
            LevelChanger.OnLoadScreenShow -= HideBanners;
            GameStateController.OnChangeGameState -= OnGameStateChanged;

            // Hiding on disable keeps the banners from staying on screen after this object has
            // stopped listening for load-screen events.
            HideBanners();
        }

        private void ShowBanners()
        {
            if (AdvertismentController.IsAdActive)
            {
                "Show banners".LogEditor(Color.red);
                // Appodeal smart banners are switched off before any banner in the list is shown.
                AppodealAds.Unity.Api.Appodeal.setSmartBanners(false);

                foreach (var ad in _bannersToShow)
                {
                    AdvertismentController.Instance.Show(ad);
                }
            }
        }

        private void HideBanners()
        {
            if (AdvertismentController.IsAdActive)
            {
                "Hide banners".LogEditor(Color.red);

                foreach (var ad in _bannersToShow)
                {
                    AdvertismentController.Instance.Hide(ad);
                }
            }
        }

        void OnGameStateChanged(GameStates newGameState)
        {
            if (newGameState == GameStates.end)
            {
                HideBanners();
            }
        }
    }
}
