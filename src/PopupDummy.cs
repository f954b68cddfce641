/*
 * Dims the screen behind a popup by fading a sprite to 70% opacity, fades it out on hide
 * (instantly when no positive time is given), and toggles a collider separately.
 */
using UnityEngine;
using DG.Tweening;

public sealed class PopupDummy : BaseMonoBehaviour {
    [SerializeField] private tk2dSprite _dummySprite;
    [SerializeField] private Collider _collider;

    public void Show() {
        _dummySprite.SetAlpha(0.7f, 0.2f);
    }

    public void Hide(float time = 0f) {
        if (time > 0f) {
            _dummySprite.SetAlpha(0f, time);
        }
        else {
            _dummySprite.SetAlpha(0f, 0f);
        }
    }

    public void SetBlockColliderState(bool state) {
        _collider.enabled = state;
    }
}
