/*
 * Level button base that binds a GamesData, shows a lock while the game is unavailable and lights
 * one star per progress point. Tapping an available game loads its level through LevelChanger.
 * Tapping a locked game plays a tap sound and opens the unlock-all popup. An unlock-all purchase
 * refreshes the state through the virtual OnUnlocked hook.
 */
using System.Collections.Generic;
using Games;
using Store;
using UnityEngine;

public class MenuLevelButton : AbstractButton
{
    #region Components

    [SerializeField] protected GameObject _lock;
    [SerializeField] protected List<tk2dSprite> _stars = new List<tk2dSprite>();

    #endregion

    #region Properties

    /// <summary>
    /// Set only through Init; RefreshState, ButtonAction and LoadGameLevel read it, so Init must
    /// run first.
    /// </summary>
    public GamesData GamesData { get; private set; }

    #endregion

    #region Unity methods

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

    #endregion

    private void PurchaseSuccesses(InAppProduct inAppProduct)
    {
        if (inAppProduct == InAppProduct.unlockAll)
        {
            OnUnlocked();
        }
    }

    public virtual void Init(GamesData gamesData)
    {
        GamesData = gamesData;
        RefreshState();
    }

    protected virtual void OnUnlocked()
    {
        RefreshState();
    }

    protected void RefreshState()
    {
        _lock.SetActive(!GamesData.IsAvailable);

        // All stars are cleared before lighting, so a refresh after progress changes leaves no
        // stale stars; progress 2 lights _stars[0] and _stars[1].
        _stars.ForEach(a => a.SetAlpha(0.0f));

        for (var i = 0; i < GamesData.Progress; i++)
        {
            _stars[i].SetAlpha(1.0f);
        }
    }

    protected override void ButtonAction()
    {
        if (GamesData.IsAvailable)
        {
            LoadGameLevel();
        }
        else
        {
            OnLockedClick();
        }
    }

    public virtual void LoadGameLevel()
    {
        OnLoadGameLevel();

        // The preview is set before the load starts, so the loading screen shows the target level.
        LevelChanger.Instance.Loadscreen.SetLevelPreview(GamesData.LevelId);
        LevelChanger.Instance.StartLoadLevel(GamesData.LevelId, true);
    }

    protected virtual void OnLoadGameLevel()
    {
    }

    protected virtual void OnLockedClick()
    {
        SoundItemManager.PlaySound("sfx common tap_block_games");

        // The popup reads the button from a static field, so the field is set before the popup is
        // shown.
        PopupOpenAll.MapButton = this;
        SingletonMonoBehaviour<PopupManager>.Instance.ShowPopup(PopupId.OpenAllWithAd);
    }
}
