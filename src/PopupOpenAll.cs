/*
 * Offers to unlock content. Showing it plays a random voice line tagged popupVoice, and hiding
 * fades that line out. A rewarded ad tagged unlock_content, or a closed interstitial, loads the
 * level of the stored MapButton, and a license or unlock-all purchase closes the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;
using Store;

public class PopupOpenAll : PopupScreenWindow {
    [SerializeField] private List<string> _openSound = new List<string>();

    /// <summary>
    /// Must be set before the reward arrives; it is cleared after loading so a second reward does
    /// not load the level again.
    /// </summary>
    public static MenuLevelButton MapButton;

    protected override void OnShow() {
        base.OnShow();

        SoundItemManager.PlayLocalizedSound(_openSound.GetRandomItem(), "popupVoice");
    }

    protected override void OnEnable() {
        InAppController.OnPurchaseSuccesses += PurchaseSuccesses;
        SingletonMonoBehaviour<AdvertismentController>.Instance.OnRewardRecieved += RewardRecieved;
    }

    protected override void OnDisable() {
        InAppController.OnPurchaseSuccesses -= PurchaseSuccesses;
        SingletonMonoBehaviour<AdvertismentController>.Instance.OnRewardRecieved -= RewardRecieved;
    }

    protected override void OnHide(Action callback) {
        base.OnHide(callback);

        SoundItemManager.StopSound(SoundItemManager.SoundKeyType.tag, "popupVoice", 0.3f);
    }

    private void RewardRecieved(int amount, string tag) {
        // Rewards with other tags belong to other offers and are ignored here.
        if (tag == "unlock_content" && MapButton != null) {
            MapButton.LoadGameLevel();
            MapButton = null;
        }
    }

    public void RewardRecievedInterstitial() {
        if (MapButton != null) {
            MapButton.LoadGameLevel();
            MapButton = null;
        }
    }

    private void PurchaseSuccesses(InAppProduct inAppProduct) {
        // Either purchase unlocks everything, so the popup simply closes.
        if (inAppProduct == InAppProduct.license || inAppProduct == InAppProduct.unlockAll) {
            PopupManager.Instance.HidePopup();
        }
    }
}
