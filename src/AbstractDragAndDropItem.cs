/*
 * A dragged item that, on release, sphere-casts from its cast point to find a target of type U
 * whose Compare accepts the item's id. A match goes to OnTargetPlace; otherwise the item tweens
 * back to its origin and plays the wrong-place sound. Dragging is turned off at release and only
 * turned back on when the return tween completes, so a placed item stays undraggable unless a
 * subclass enables it again.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;

public abstract class AbstractDragAndDropItem<T, U> : AbstractDragItem where U : AbstractDragAndDropTarget<T>
{
    protected virtual T _id
    {
        get
        {
            return default(T);
        }
    }

    protected override void StartDrag()
    {

    }

    protected override void EndDrag()
    {
        DragEnabled = false;
        if (!FindTarget())
        {
            GoToOriginPos();
            SoundWrongPlace();
        }
    }

    protected virtual void SoundWrongPlace()
    {

    }

    protected void GoToOriginPos()
    {
        GoToOriginPosStart();
        transform.DOLocalMove(GetOriginPos(), 0.5f).OnComplete(() =>
            {
                DragEnabled = true;
                GoToOriginPosEnd();
            });
    }

    protected virtual void GoToOriginPosStart()
    {
    }

    protected virtual void GoToOriginPosEnd()
    {
    }

    protected virtual Vector3 GetOriginPos()
    {
        return Vector3.zero;
    }

    /// <summary>
    /// Проверяет, есть ли под предметом тарелка и важет ли она
    /// </summary>
    protected bool FindTarget()
    {
        //последний бросок лучем, что бы определить попал ли пользователь на свой рецепт
        List<RaycastHit> hits = Physics.SphereCastAll(GetCastPoint(), 0.5f, Vector3.forward).ToList();

        foreach (RaycastHit hit in hits)
        {
            U target = hit.collider.GetComponent<U>();

            if (target != null)
            {
                // The first hit, in the order of the cast's result array, whose target accepts the
                // id wins, and later hits are not examined.
                if (target.Compare(_id))
                {
                    OnTargetPlace(target);
                    return true;
                }
            }
        }

        return false;
    }

    protected virtual Vector3 GetCastPoint()
    {
        return transform.position;
    }

    protected abstract void OnTargetPlace(U target);

}

public abstract class AbstractDragAndDropTarget<T> : BaseMonoBehaviour
{
    public abstract bool Compare(T id);
}
