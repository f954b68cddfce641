/*
 * Flies the plane across the top of the map from a random side, mirrored to face its flight
 * direction. The flight lasts 7.5 s, followed by a 2 to 5 s wait before the next pass.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class MenuMapPlane : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(PlaneAnim());
    }

    IEnumerator PlaneAnim()
    {
        // For direction 1 the plane starts at x 18 and ends between x −40 and −18; either way it
        // climbs to y 12.
        var direction = Random.Range(-1.0f, 1.0f) > 0.0f ? 1.0f : -1.0f;

        transform.localPosition = new Vector3(18.0f * direction, Random.Range(2.5f, 5.0f), transform.localPosition.z);
        transform.localScale = new Vector3(direction, 1.0f, 1.0f);

        transform.DOLocalMove(new Vector3(Random.Range(-40.0f, -18.0f) * direction, 12.0f, transform.localPosition.z), 7.5f).SetEase(Ease.Linear);

        yield return new WaitForSeconds(7.5f + Random.Range(2.0f, 5.0f));

        StartCoroutine(PlaneAnim());
    }
}
