/*
 * Connects a tk2dUIItem's down, click and release events to the abstract Presed, Action and
 * Released hooks, subscribing in OnEnable and unsubscribing in OnDisable. SetAvailability gates
 * all three hooks and also enables or disables the child tween and drag items gathered in Awake.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(tk2dUIItem))]
public abstract class AbstractToucheObject : BaseMonoBehaviour
{
    List<tk2dUITweenItem> _tweenItems = new List<tk2dUITweenItem>();
    List<tk2dUIDragItem> _dragItems = new List<tk2dUIDragItem>();

    private tk2dUIItem _UIItem;

    protected bool _isPressed;
    protected Collider _collider;
    protected bool _availability = true;

    /// <summary>
    /// Вызывается в момент нажатия
    /// </summary>
    protected abstract void Presed();

    /// <summary>
    /// Можно использовать в следующем напиминании AbstractButton
    /// </summary>
    protected abstract void Action();

    /// <summary>
    /// Вызывается при отпонскании. Можно использовать только в AbstractDragItem
    /// </summary>
    protected abstract void Released();

    /// <summary>
    /// Блокирует объект
    /// </summary>
    public void SetAvailability(bool state)
    {
        // While false, each event handler returns early, so none of the hooks run.
        _availability = state;
        _tweenItems.ForEach(a => a.enabled = state);
        _dragItems.ForEach(a => a.enabled = state);
    }

    /// <summary>
    /// Unity runs Awake before OnEnable, so _UIItem is set before subscribing; the child lists are
    /// gathered only here, so children added later are not switched by SetAvailability.
    /// </summary>
    protected override void Awake()
    {
        _tweenItems = GetComponentsInChildren<tk2dUITweenItem>().ToList();
        _dragItems = GetComponentsInChildren<tk2dUIDragItem>().ToList();
        _UIItem = GetComponent<tk2dUIItem>();
        _collider = GetComponent<Collider>();
    }

    protected override void OnEnable()
    {
        if (_UIItem != null)
        {
            _UIItem.OnDown += OnDownEvent;
            _UIItem.OnClick += OnUpEvent;
            _UIItem.OnRelease += OnReleaseEvent;
        }
    }

    protected override void OnDisable()
    {
        if (_UIItem != null)
        {
            _UIItem.OnDown -= OnDownEvent;
            _UIItem.OnClick -= OnUpEvent;
            _UIItem.OnRelease -= OnReleaseEvent;
        }
    }

    private void OnDownEvent()
    {
        if (!_availability)
            return;
        // Presed runs before _isPressed is set, so inside the hook _isPressed still holds its
        // previous value.
        Presed();
        _isPressed = true;
    }

    void OnUpEvent()
    {
        if (!_availability)
            return;
        Action();
        _isPressed = false;
    }

    void OnReleaseEvent()
    {
        if (!_availability)
            return;

        Released();
    }
}
