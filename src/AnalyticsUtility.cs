/*
 * Sends a Unity Analytics custom event named after the promotion type, with one boolean parameter
 * that records whether yes was pressed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public static class AnalyticsUtility
{
    public static void SendPromotionEvent(string promotionType, bool isPushedYes)
    {
        // For example, a promotionType of "Review" produces the event ID "Promotion_Review".
        string eventId = "Promotion_" + promotionType;
        Dictionary<string,object> dic = new Dictionary<string, object>();
        dic.Add("IsPushedYes", isPushedYes);

        Analytics.CustomEvent(eventId, dic);
        Debug.Log("SendEvent : Promotion_" + promotionType + " : " + isPushedYes);
    }
}
