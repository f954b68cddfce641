/*
 * Sends an analytics event each time the linked tk2d UI item is clicked, and is subscribed to the
 * click only while this component is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnalyticsButton : MonoBehaviour
{
    [SerializeField]
    private tk2dUIItem uiItem;

    [SerializeField]
    private string category;

    [SerializeField]
    private List<string> steps;

    private void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnClick += SendYMAnalytics;
        }
    }

    private void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnClick -= SendYMAnalytics;
        }
    }

    private void SendYMAnalytics()
    {
        // The action is the configured steps joined with " > ", so ["Menu", "Play"] gives "Menu >
        // Play"; the label stays empty and the value is 0.
        SingletonMonoBehaviour<AnalyticsController>.Instance.LogEvent(category, string.Join(" > ", steps.ToArray()), string.Empty, 0);
    }
}
