/*
 * Moves a transform along a Catmull-Rom curve to a target point through one randomized midpoint,
 * and keeps the transform's current z.
 */
using DG.Tweening;
using UnityEngine;

public static class TransformExtensions
{
    public static Tween MoveBySpline(this Transform tr, Vector3 endPathPoint, float time)
    {
        endPathPoint = new Vector3(endPathPoint.x, endPathPoint.y, tr.position.z);
        return tr.DOPath(tr.GetPathToPosition(endPathPoint), time, PathType.CatmullRom, PathMode.Full3D, 10).SetOptions(false);
    }

    public static Vector3[] GetPathToPosition(this Transform tr, Vector3 position)
    {
        var sign = Random.Range(-1f, 1f) > 0 ? 1 : -1;

        // The midpoint y shifts by 50 to 100 percent of half the y offset, up or down at random.
        // From y 0 to 4 it lands in 3..4 or 0..1, and with no vertical offset there is no bend.
        var halfOffset = (Vector2)((position - tr.position) / 2);

        return new Vector3[]
        {
            new Vector3(tr.position.x + halfOffset.x, tr.position.y + halfOffset.y + (Random.Range(0.5f, 1f) * halfOffset.y * sign), position.z),
            position
        };
    }  
}
