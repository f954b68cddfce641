/*
 * Turns the touch hooks into drag hooks: a press sets the drag flag and calls StartDrag, a release
 * clears it and calls EndDrag, and each frame while the flag is set OnDrag runs.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(tk2dUIItem))]
[RequireComponent(typeof(tk2dUIDragItem))]
[RequireComponent(typeof(BoxCollider))]
public abstract class AbstractDragItem : AbstractToucheObject
{
    protected tk2dUIDragItem _dragItem;
    private bool _isDrag;

    private bool _isDragAvalibal = true;
    /// <summary>
    /// Setting it switches the collider and the tk2dUIDragItem together, so a disabled item can
    /// neither be touched nor dragged.
    /// </summary>
    public virtual bool DragEnabled
    {
        get
        {
            return _isDragAvalibal;
        }
        set
        {
            _isDragAvalibal = value;
            _collider.enabled = value;
            _dragItem.enabled = value;
        }
    }

    protected abstract void StartDrag();
    protected abstract void EndDrag();

    public bool IsDrag
    {
        get
        {
            return _isDrag;
        }
        set
        {
            _isDrag = value;
        }
    }

    /// <summary>
    /// _dragItem is only assigned here, so DragEnabled must not be set before Awake has run.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        _dragItem = transform.GetComponent<tk2dUIDragItem>();
    }

    protected override void Presed()
    {
        _isDrag = true;
        StartDrag();
    }

    protected override void Action()
    {
    }

    protected override void Released()
    {
        _isDrag = false;
        EndDrag();
    }

    protected override void Update()
    {
        if (_isDrag)
            OnDrag();
    }

    protected virtual void OnDrag()
    {

    }
}
