/*
 * Scrolls the _content transform horizontally with a one-finger swipe that starts on empty space
 * or on anything that is not an AbstractToucheObject. A touch begin asks CheckScroll whether to
 * scroll, moves shift the content by the finger's per-frame world delta, and release hands a
 * sampled speed to a tween that eases it to zero. During a swipe, UpdateCameraOffset samples
 * finger speed every _cameraOffsetUpdateRate seconds through InvokeRepeating. Every move is
 * clamped to plus or minus _scrolBorderX.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class ScrollableArea : BaseMonoBehaviour
{

    #region FIELDS
    private const float MinCameraDeltaX = 0.2f;
    private const float OrthoSize = 7.68f;

    [SerializeField]
    tk2dCamera _camera;
    [SerializeField]
    Transform _content;
    [SerializeField]
    float _swypeEndedTime = 0.2f;
    [SerializeField]
    Ease _swypeEndedEaseType = Ease.InExpo;
    [SerializeField]
    float _roomLengthX = 3072f;

    public bool IsActive = true;

    float _cameraOffsetUpdateRate = 0.05f;

    bool _isScrolled, _isFirstUpdate = true;
    float _scrolBorderX;

    float _touchStartPos;
    float _currentX, _lastX;
    bool _isSectondUpdateExists;
    float _cameraSpeedX, _lastPosX;
    float _cameraVisibilityZone;
    #endregion

    #region PROPERTIES

    protected virtual bool IsScrollEnabled { get { return IsActive && !SingletonMonoBehaviour<PopupManager>.Instance.IsPopupOpened; } }
    /// <summary>
    /// Always the touch path; Update never reaches EditorInput.
    /// </summary>
    Action InputMethod { get { return MobileInput; } }
    #endregion

    #region UNITY API
    protected override void Awake()
    {
        // The OrthoSize factors cancel, so the border is half of room length divided by 100 minus
        // screen width; with the default 3072 and a 10.24 wide screen that is (30.72 - 10.24) / 2
        // = 10.24.
        _scrolBorderX = (_roomLengthX / 100 - _camera.ScreenExtents.width * OrthoSize / OrthoSize) / 2;
        _cameraVisibilityZone = _camera.ScreenExtents.width / 2;
    }

    /// <summary>
    /// The first call after a swipe starts only records the position; later calls turn the change
    /// since the last sample into a speed, scaled by frame time and clamped to -1..1, and mark that
    /// a second sample exists.
    /// </summary>
    void UpdateCameraOffset()   // выызвается раз в 0.05 секунды
    {
        if (_isFirstUpdate)
        {
            _isFirstUpdate = false;
            _isSectondUpdateExists = false;
            _lastPosX = _currentX;
            _cameraSpeedX = 0;
        }
        else
        {
            _isSectondUpdateExists = true;
            _cameraSpeedX = ClampCameraSpeed((_currentX - _lastPosX) / _cameraOffsetUpdateRate * Time.deltaTime);
            _lastPosX = _currentX;
        }
    }

    protected override void Update()
    {
        if (IsScrollEnabled)
            InputMethod();
    }
    #endregion

    #region INPUT

    void EditorInput()
    {
        var worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        _currentX = worldPos.x;

        if (Input.GetMouseButtonDown(0))
        {
            CheckScroll(worldPos);
            if (_isScrolled)
            {
                SwypeStart();
            }
        }
        if (Input.GetMouseButton(0) && _isScrolled)
        {
            SwypeInProgress();
        }
        if (Input.GetMouseButtonUp(0) && _isScrolled)
        {
            SwypeEnd();
        }
        _lastX = _currentX;
    }

    void MobileInput()
    {
        if (Input.touchCount > 0)
        {
            // Only the touch with fingerId 0 is followed, so other fingers neither start nor move
            // a swipe.
            if (Input.GetTouch(0).fingerId == 0)
            {
                var worldPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                _currentX = worldPos.x;

                switch (Input.GetTouch(0).phase)
                {
                    case TouchPhase.Began:
                        CheckScroll(worldPos);
                        if (_isScrolled)
                        {
                            SwypeStart();
                        }
                        break;
                    case TouchPhase.Moved:
                    case TouchPhase.Stationary:
                        if (_isScrolled)
                        {
                            SwypeInProgress();
                        }
                        break;
                    case TouchPhase.Ended:
                    case TouchPhase.Canceled:
                        if (_isScrolled)
                        {
                            SwypeEnd();
                        }
                        break;
                }
                _lastX = _currentX;
            }
        }
    }

    void CheckScroll(Vector3 pos)
    {
        RaycastHit hit;
        // Casts along +Z from the camera's depth on layer mask 1 for up to 1000 units; scrolling
        // is refused only when the hit collider carries an AbstractToucheObject.
        if (Physics.Raycast(new Vector3(pos.x, pos.y, _camera.transform.position.z), Vector3.forward, out hit, 1000, 1))
        {
            var toucheObject = hit.collider.GetComponent<AbstractToucheObject>();
            if (toucheObject != null)
            {
                _isScrolled = false;
            }
            else
            {
                _isScrolled = true;
            }
        }
        else
        {
            _isScrolled = true;
        }
    }

    void SwypeStart()
    {
        // Kills tweens targeting the content, such as a running inertia or MoveToObject move, so
        // the finger takes over.
        _content.DOKill();
        _touchStartPos = _currentX;

        _isFirstUpdate = true;
        // A swipe whose end was never seen (scrolling turned off mid-swipe) left its sampling on.
        CancelInvoke("UpdateCameraOffset");
        InvokeRepeating("UpdateCameraOffset", _cameraOffsetUpdateRate, _cameraOffsetUpdateRate);
    }

    void SwypeInProgress()
    {
        RoomGoToNewPos(_currentX - _lastX);
    }

    void SwypeEnd()
    {
        var speed = _cameraSpeedX;
        // A swipe shorter than two samples has no sampled speed, so the total finger travel is
        // used instead, clamped to -1..1.
        if (!_isSectondUpdateExists)
        {
            speed = ClampCameraSpeed(_currentX - _touchStartPos);
        }
        // Each tween step moves the content by the current speed, so the content keeps drifting
        // while the speed eases to zero over _swypeEndedTime.
        DOTween.To(() => speed, value =>
        {
            speed = value;
            RoomGoToNewPos(value);
        }, 0, _swypeEndedTime).SetEase(_swypeEndedEaseType).SetTarget(_content);

        CancelInvoke("UpdateCameraOffset");
    }
    #endregion

    void RoomGoToNewPos(float offset)
    {
        // Example: with border 10.24, content at 10 and offset 0.5 lands on 10.24.
        var newPos = Mathf.Clamp((_content.position.x + offset), -1 * _scrolBorderX, _scrolBorderX);
        _content.position = new Vector3(newPos, _content.position.y, _content.position.z);
    }

    void UpdateButtonState(GameObject button, bool state)
    {
        if (button != null && button.activeSelf != state)
        {
            button.SetActive(state);
        }
    }

    float ClampCameraSpeed(float speed)
    {
        return Mathf.Clamp(speed, -1, 1);
    }

    /// <summary>
    /// Moves only when posX plus offset lies beyond half the screen width; example: zone 5.12, posX
    /// -6, offset 1 gives newOffset -1.88, so content shifts right by 1.88 over one second.
    /// </summary>
    public void MoveToObject(float posX, float offset)
    {
        if (_cameraVisibilityZone < Mathf.Abs(posX) + offset)
        {
            float newOffset = (Mathf.Abs(posX) + offset - _cameraVisibilityZone) * Mathf.Sign(posX);
            _content.DOLocalMoveX(Mathf.Clamp(_content.localPosition.x - newOffset, -_scrolBorderX, _scrolBorderX), 1);
        }
    }
}
