/*
 * Makes a character blink over and over. After a random short delay it swaps the open and closed
 * eye objects for 0.2 s, waits one to two seconds, and starts the routine again.
 */
using System.Collections;
using UnityEngine;

public class ZuchkaAnimation : MonoBehaviour
{
    [SerializeField]
    private GameObject _eyesOpen, _eyesClosed;

    private void Start()
    {
        StartCoroutine(EyesAnim());
    }

    IEnumerator EyesAnim()
    {
        yield return new WaitForSeconds(Random.Range(0f, .7f));

        // Toggling swaps whichever object is active, so the two must start in opposite states.
        _eyesOpen.SetActive(!_eyesOpen.activeSelf);
        _eyesClosed.SetActive(!_eyesClosed.activeSelf);

        yield return new WaitForSeconds(.2f);

        _eyesOpen.SetActive(!_eyesOpen.activeSelf);
        _eyesClosed.SetActive(!_eyesClosed.activeSelf);

        yield return new WaitForSeconds(Random.Range(1f, 2f));

        StartCoroutine(EyesAnim());
    }
}
