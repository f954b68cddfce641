/*
 * Moves the clouds 35 units right over 60 s, then snaps back and repeats, forever.
 */
using DG.Tweening;
using UnityEngine;

public class MenuMapClouds : MonoBehaviour
{
    void Start()
    {
        transform.DOLocalMoveX(transform.localPosition.x + 35.0f, 60.0f).SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear);
    }
}
