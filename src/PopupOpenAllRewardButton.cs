/*
 * Unlocks content through ads. After an internet check it tries a rewarded ad, falls back to an
 * interstitial, and otherwise plays a need-internet voice line. A rewarded result is handled by
 * the reward event PopupOpenAll listens to; after an interstitial, the button waits for the ad to
 * close and then calls its parent popup.
 */
using UnityEngine;

public class PopupOpenAllRewardButton : AbstractButton {
    /// <summary>
    /// Stays true from a shown interstitial until it closes, so presses in the meantime do nothing.
    /// </summary>
    private bool isInterstitialShowed = false;

    protected override void ButtonAction() {
        Debug.Log("button: check internet");

        InternetConnection.CheckConnection(InternetCheckSuccess, InternetCheckFailed, InternetConnection.LostInternetMessage.none);
    }

    private void InternetCheckSuccess() {
        if (isInterstitialShowed) {
            return;
        }
        
        if (!SingletonMonoBehaviour<AdvertismentController>.Instance.Show(Advertisment.AdType.Rewarded, "unlock_content")) {
            if (SingletonMonoBehaviour<AdvertismentController>.Instance.Show(Advertisment.AdType.Interstitial, "unlock_content")) {
                isInterstitialShowed = true;
                SingletonMonoBehaviour<AdvertismentController>.Instance.OnClosed += RewardRecieved;
            }
            else {
                Debug.Log("button: sound no itnernet");

                if (!SoundItemManager.IsPlayedLocalizedSound("Audio.Map.NeedInternetToPlay1")) {
                    SoundItemManager.PlayLocalizedSound("Audio.Map.NeedInternetToPlay1", "NeedInternetToPlay1");
                }
            }
        }
    }

    private void RewardRecieved(Advertisment.AdType adType) {
        isInterstitialShowed = false;
        // Unsubscribed on the first close, so later ads do not call back here.
        SingletonMonoBehaviour<AdvertismentController>.Instance.OnClosed -= RewardRecieved;
        GetComponentInParent<PopupOpenAll>().RewardRecievedInterstitial();
    }

    private void InternetCheckFailed() {
        if (!SoundItemManager.IsPlayedLocalizedSound("Audio.Map.NeedInternetToPlay1")) {
            SoundItemManager.PlayLocalizedSound("Audio.Map.NeedInternetToPlay1", "NeedInternetToPlay1");
        }
    }
}
