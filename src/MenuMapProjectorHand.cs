/*
 * Slides the projector target between local x 1.9 and 9 over 4 s, pausing 3 s at each end. A start
 * anywhere other than exactly 9 heads to 9 first.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class MenuMapProjectorHand : MonoBehaviour
{
    [SerializeField] private Transform _wp;

    private void Start()
    {
        StartCoroutine(MoveLight());
    }

    private IEnumerator MoveLight()
    {
        transform.DOLocalMoveX(transform.localPosition.x == 9.0f ? 1.9f : 9.0f, 4.0f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(7.0f);
        StartCoroutine(MoveLight());
    }
}
