/*
 * Repeatedly drives a random car sprite from a random waypoint along local X by _distance over 3.5
 * to 5 seconds. The car is then hidden for 1 to 5 seconds before the next run. Only the first run
 * waits an extra random 0 to 4 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class MenuMapCar : MonoBehaviour
{
    [SerializeField] private tk2dSprite _car;
    [SerializeField] private float _distance;

    [SerializeField] private List<Transform> _wps = new List<Transform>();
    [SerializeField] private List<string> _carNames = new List<string>();

    private void Start()
    {
        StartCoroutine(CarMove(true));
    }

    private IEnumerator CarMove(bool first)
    {
        if (first)
        {
            yield return new WaitForSeconds(Random.Range(0.0f, 4.0f));
        }

        _car.SetSprite(_carNames.GetRandomItem());

        var waypoint = _wps.GetRandomItem();
        // Reparenting to the waypoint and zeroing local position and scale makes the move follow
        // that waypoint's placement and orientation.
        _car.transform.parent = waypoint;

        _car.transform.localScale = Vector3.one;
        _car.transform.localPosition = Vector3.zero;

        _car.gameObject.SetActive(true);

        var time = Random.Range(3.5f, 5.0f);

        _car.transform.DOLocalMoveX(_car.transform.localPosition.x + _distance, time).SetEase(Ease.Linear);
        yield return new WaitForSeconds(time);

        _car.gameObject.SetActive(false);
        yield return new WaitForSeconds(Random.Range(1.0f, 5.0f));
        StartCoroutine(CarMove(false));
    }
}
