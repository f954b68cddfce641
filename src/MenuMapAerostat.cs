/*
 * Sends the balloon from x −18 to x 18 at random heights between −1 and 5.5 over 60 s, restarting
 * every 90 s.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class MenuMapAerostat : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(AerostatAnim());
    }

    IEnumerator AerostatAnim()
    {
        transform.localPosition = new Vector3(-18.0f, Random.Range(-1.0f, 5.5f), transform.localPosition.z);
        transform.DOLocalMove(new Vector3(18.0f, Random.Range(-1.0f, 5.5f), transform.localPosition.z), 60.0f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(90.0f);
        StartCoroutine(AerostatAnim());
    }
}
