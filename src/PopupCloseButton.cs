/*
 * Closes the current popup when pressed; while enabled it also listens for the Android back button
 * and passes each press to Action().
 */
using UnityEngine;
using System;

public class PopupCloseButton : AbstractButton {
    protected override void OnEnable() {
        base.OnEnable();
        AndroidBackButton.OnBackButtonClick += BackButtonAction;
    }


    protected override void OnDisable() {
        base.OnDisable();
        AndroidBackButton.OnBackButtonClick -= BackButtonAction;
    }

    protected override void ButtonAction() {
        PopupManager.Instance.HidePopup();
    }

    private void BackButtonAction() {
        Action();
    }
    
}
