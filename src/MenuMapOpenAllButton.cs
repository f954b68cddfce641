/*
 * Unlock-all popup button that hides itself if the unlock-all product is already purchased at
 * Awake, or becomes purchased while the button is enabled.
 */
using Store;
using UnityEngine;

public class MenuMapOpenAllButton : PopupOpenButton
{
    protected override void OnEnable()
    {
        base.OnEnable();
        InAppController.OnPurchaseSuccesses += PurchaseSuccesses;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        InAppController.OnPurchaseSuccesses -= PurchaseSuccesses;
    }

    private void PurchaseSuccesses(InAppProduct inAppProduct)
    {
        if (inAppProduct == InAppProduct.unlockAll)
        {
            // Once hidden, OnDisable unsubscribes, so later purchase events are no longer handled
            // here.
            gameObject.SetActive(false);
        }
    }

    protected override void Awake()
    {
        base.Awake();
        if (InAppController.InAppDic.GetObject<NonConcumableProductData>(InAppProduct.unlockAll).IsPurchased.Value)
        {
            gameObject.SetActive(false);
        }
    }
}
