/*
 * Flies a set of coin sprites from this object to an end point. Each coin starts after a random
 * delay, arcs through a randomly raised or lowered midpoint and shrinks away just before arriving;
 * the whole object is destroyed after five seconds.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Random = UnityEngine.Random;

public class CurrencyReceiptAnimation : BaseMonoBehaviour {
    [SerializeField] private List<Transform> _currencyObjects = new List<Transform>();

    public void ShowAnimation(int count, Vector3 endPoint) {
        for (int i = 0; i < count; ++i) {
            StartCoroutine(CurrencyAnim(_currencyObjects[i], endPoint));
        }

        Destroy(gameObject, 5f);
    }

    private IEnumerator CurrencyAnim(Transform element, Vector3 endPoint) {
        yield return new WaitForSeconds(Random.Range(0f, 0.3f));

        float scale = Random.Range(0.8f, 1f);

        element.transform.DOScale(new Vector3(scale, scale, element.transform.localScale.z), 0.2f);
        element.transform.DOPath(GetPath(endPoint), 1f, PathType.CatmullRom, PathMode.Full3D, 10).SetOptions(false).SetEase(Ease.Linear);
        // Shrinking starts 0.9 s into the 1 s flight, so the coin vanishes as it lands.
        yield return new WaitForSeconds(0.9f);

        element.transform.DOScale(new Vector3(0, 0, element.transform.localScale.z), 0.1f);
    }

    private Vector3[] GetPath(Vector3 endPoint) {
        int direction = Random.Range(-1f, 1f) > 0f ? 1 : -1;
        // From (0,0) to (4,2) the half offset is (2,1), so the midpoint has x 2 and y between 1.5
        // and 2 upward, or between 0 and 0.5 downward.
        Vector2 halfOffset = (endPoint - transform.position) / 2;

        return new Vector3[2] {
           new Vector3(transform.position.x + halfOffset.x, transform.position.y + halfOffset.y + Random.Range(0.5f, 1f) * halfOffset.y * direction, endPoint.z),
           endPoint
        };
    }
}
