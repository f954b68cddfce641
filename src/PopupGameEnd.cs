/*
 * Shows the end-of-game popup with a chained entrance: the window grows from zero scale, then the
 * top text slides in, then the bottom text.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SocialPlatforms.Impl;

public class PopupGameEnd : PopupScreenWindow {
    [SerializeField] private Transform topText;
    [SerializeField] private Transform bottomText;

    [SerializeField] private Vector3 topTextHiddenPos = new Vector3(0, 5, 0);
    [SerializeField] private Vector3 bottonTextHiddenPos = new Vector3(0, -5, 0);

    protected override void OnShow() {
        // Texts start at their hidden offsets, by default five units above and below, and slide to
        // their local origins; each step waits for the previous one, about 1.8 s in all.
        topText.localPosition = topTextHiddenPos;
        bottomText.localPosition = bottonTextHiddenPos;
        _window.localPosition = Vector3.zero;
        _window.localScale = Vector3.zero;
        
        _window.DOScale(Vector3.one, 0.5f).SetDelay(0.1f).SetEase(Ease.OutCubic).OnComplete(delegate {
            topText.DOLocalMove(Vector3.zero, 0.5f).SetDelay(0.1f).SetEase(Ease.OutCubic).OnComplete(delegate {
                bottomText.DOLocalMove(Vector3.zero, 0.5f).SetDelay(0.1f).SetEase(Ease.OutCubic);
            });
        });
    }
}
