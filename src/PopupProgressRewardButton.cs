/*
 * Claims the reward of the linked progress popup when pressed.
 */
using UnityEngine;

public class PopupProgressRewardButton : AbstractButton {
    [SerializeField] private PopupProgress _popupProgress;

    protected override void ButtonAction() {
        _popupProgress.RewardProgress();
    }
}
