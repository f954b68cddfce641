/*
 * A scene singleton that passes analytics events to a Google Analytics component and starts its
 * session in Start.
 */
using Games;
using UnityEngine;

public class AnalyticsController : SingletonMonoBehaviour<AnalyticsController>
{
    [SerializeField]
    private GoogleAnalyticsV4 componentAnalitycs;

    private void Start()
    {
        if (componentAnalitycs != null)
        {
            componentAnalitycs.StartSession();
        }
    }

    public void LogEvent(string category, string action, string label, long value)
    {
        // When no analytics component is assigned, the event is dropped.
        if (componentAnalitycs != null)
        {
            componentAnalitycs.LogEvent(category, action, label, value);
        }
    }
}
