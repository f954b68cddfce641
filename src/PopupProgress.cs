/*
 * Shows a progress reward, taken from the static ProgressData that must be set before the popup
 * starts, with its preview prefab and the number of wins still needed. RewardProgress closes the
 * popup and marks the reward received.
 */
using System.Linq;
using UnityEngine;
using DG.Tweening;

public class PopupProgress : PopupScreenWindow {
    public static Games.GameProgressData ProgressData;
    [SerializeField] private Transform _previewParent;

    [SerializeField] private tk2dTextMesh _text;

    protected override void Start() {
        var preview = Instantiate(Resources.Load(ProgressData.PreviewPrefabPath)) as GameObject;

        preview.transform.SetParent(_previewParent);
        preview.transform.localPosition = Vector3.zero;

        if (_text != null) {
            var progressItem = SingletonMonoBehaviour<Games.GamesDataController>.Instance.GameProgress.LastOrDefault(a => a.Requirement <= SingletonMonoBehaviour<Games.GamesDataController>.Instance.WinGamesCount);
            var lastRequirement = progressItem == null ? 0 : progressItem.Requirement;
            // The last reached requirement cancels out, leaving Requirement minus wins:
            // requirement 10, 7 wins and last reached 5 give 10 - 5 - 2 = 3.
            _text.text = (ProgressData.Requirement - lastRequirement - (SingletonMonoBehaviour<Games.GamesDataController>.Instance.WinGamesCount - lastRequirement)).ToString();
        }
    }

    public void RewardProgress() {
        PopupManager.Instance.HidePopup();
        ProgressData.Received();
    }
}
