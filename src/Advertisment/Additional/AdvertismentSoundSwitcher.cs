/*
 * Mutes all game audio through AudioListener.volume while a non-banner ad is shown, and restores
 * full volume when that ad closes. It subscribes to the AdvertismentController events in its
 * constructor, so creating an instance is enough to activate it.
 */
namespace Advertisment.Additional
{
    using Games;
    using UnityEngine;

    public sealed class AdvertismentSoundSwitcher
    {
        public AdvertismentSoundSwitcher()
        {
            AdvertismentController.Instance.OnClosed += OnClosedHandler;
            AdvertismentController.Instance.OnShowed += OnShowedHandler;
        }

        private void OnClosedHandler(AdType ad)
        {
            AdvertismentController.DebugMessage("AdvertismentSoundSwitcher OnClosedHandler");

            // NONE and the top banner are ignored, so a banner appearing or closing never changes
            // the volume; any other ad type does.
            if (ad == AdType.NONE || ad == AdType.Banner_top)
            {
                return;
            }

            SetGameSound(true);
        }

        private void OnShowedHandler(AdType ad)
        {
            AdvertismentController.DebugMessage("AdvertismentSoundSwitcher OnShowedHandler");

            if (ad == AdType.NONE || ad == AdType.Banner_top)
            {
                return;
            }

            SetGameSound(false);
        }

        private void SetGameSound(bool isEnabled)
        {
            AdvertismentController.DebugMessage("AdvertismentSoundSwitcher SetGameSound = " + isEnabled);

            AudioListener.volume = isEnabled ? 1.0f : 0.0f;
        }
    }
}
