/*
 * Keeps the coin balance in prefs and a separately animated display value. AddCurrency writes the
 * new total at once, then tweens the displayed value toward it and raises OnCurrencyCountChange at
 * each tween step. The position overloads also spawn a coin-flight prefab toward a target and
 * delay the count by 1.2 seconds, since each coin lands 1.0 to 1.3 seconds after spawning.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class CurrencyController : SingletonMonoBehaviour<CurrencyController> {
    private const int CoinstStartCount = 100;
    private const string CurrencyPrefsName = "CURRENCY";
    private const string CurrencyAnimationPath = "GUI/CurrencyReceiptAnimation";

    public static event Action OnCurrencyCountChange;
    
    private static SerializedPrefsInt _currencyCount = new SerializedPrefsInt(CurrencyPrefsName, CoinstStartCount);
    /// <summary>
    /// Displayed value; CurrencyCount returns this rather than the stored total, so during a tween
    /// it lags behind the saved balance.
    /// </summary>
    private static int _cachedCurrencyValue = _currencyCount.Value;

    public static int CurrencyCount {
        get { return _cachedCurrencyValue; }
    }

    public static void AddCurrency(int count, float delay = 0f) {
        // An earlier count still waiting or running is dropped: the new tween begins from the
        // stored value, so a running animation jumps to the previous total.
        DOTween.Kill(CurrencyPrefsName);
        _cachedCurrencyValue = _currencyCount.Value;
        // Negative results floor at zero: a stored 100 plus -150 stores 0, and the display then
        // tweens from 100 down to 0.
        _currencyCount.Value = Mathf.Clamp(_currencyCount.Value + count, 0, int.MaxValue); 

        DOTween.To(() => _cachedCurrencyValue, value => UpdateCurrency(value), _currencyCount.Value, 0.3f).SetDelay(delay).SetId(CurrencyPrefsName);
    }

    public static void AddCurrency(int count, Vector3 startPoint) {
        var currencyTarget = GameObject.FindGameObjectWithTag("CURRENCY_END_POINT");
        
        // With no object tagged as the end point in the scene, only the count changes, with no
        // delay and no coins.
        if (currencyTarget == null) {
            AddCurrency(count);
        }
        else {
            AddCurrency(count, 1.2f);
            ShowCoinAnimation(count, startPoint, currencyTarget.transform.position);
        }
    }

    public static void AddCurrency(int count, Vector3 startPoint, Vector3 endPoint) {
        AddCurrency(count, 1.2f);
        ShowCoinAnimation(count, startPoint, endPoint);
    }

    private static void UpdateCurrency(int value) {
        _cachedCurrencyValue = value;
        
        if (OnCurrencyCountChange != null) {
            OnCurrencyCountChange();
        }
    }

    private static void ShowCoinAnimation(int count, Vector3 startPoint, Vector3 endPoint) {
        GameObject currencyPrefab = Resources.Load<GameObject>(CurrencyAnimationPath);

        if (currencyPrefab == null) {
            return;
        }

        GameObject currencyObject = Instantiate(currencyPrefab, startPoint, Quaternion.identity);
        currencyObject.transform.position = new Vector3(currencyObject.transform.position.x, currencyObject.transform.position.y, endPoint.z);

        // The number of flying coins is the amount's magnitude kept within 1 to 10: 25 gives 10,
        // -3 gives 3, 0 gives 1; the prefab's list needs that many entries.
        currencyObject.GetComponent<CurrencyReceiptAnimation>().ShowAnimation(Mathf.Clamp(Mathf.Abs(count), 1, 10), endPoint);
    }
}
