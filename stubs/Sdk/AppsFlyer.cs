// Stand-in for the AppsFlyer Unity plugin (legacy static API): no attribution server, each call is logged.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AppsFlyer
{
	public static string appsFlyerKey, appID;

	public static void setAppsFlyerKey(string key) { appsFlyerKey = key; Debug.Log("[AppsFlyer] setAppsFlyerKey " + key); }
	public static void setAppID(string id) { appID = id; Debug.Log("[AppsFlyer] setAppID " + id); }
	public static void setCurrencyCode(string code) { Debug.Log("[AppsFlyer] setCurrencyCode " + code); }
	public static void setCustomerUserID(string id) { Debug.Log("[AppsFlyer] setCustomerUserID " + id); }
	public static void trackAppLaunch() { Debug.Log("[AppsFlyer] trackAppLaunch"); }
	public static void trackEvent(string eventName, string eventValue) { Debug.Log("[AppsFlyer] trackEvent " + eventName + " " + eventValue); }

	public static void trackRichEvent(string eventName, Dictionary<string, string> values)
	{
		string text = values == null ? "" : string.Join(", ", values.Select(kv => kv.Key + "=" + kv.Value));
		Debug.Log("[AppsFlyer] trackRichEvent " + eventName + " {" + text + "}");
	}

	// No attribution server here: nothing is sent back to the callbacks object.
	public static void loadConversionData(string callbackObject, string okMethod, string errorMethod)
	{
		Debug.Log("[AppsFlyer] loadConversionData " + callbackObject + " " + okMethod + " " + errorMethod);
	}
}
