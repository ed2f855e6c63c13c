// Plain stand-in for the AdMob Android plug-in (an ad service is not rebuilt here): the banner is
// logged as shown and hidden; a requested interstitial is reported received, and its display logged.
using System;
using UnityEngine;

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid
{
	public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) =>
		Debug.Log("AdMob banner " + type + " shown at " + placement + " (" + adUnitId + ")");

	public static void destroyBanner() => Debug.Log("AdMob banner hidden");

	public static void requestInterstital(string adUnitId)
	{
		Debug.Log("AdMob interstitial requested (" + adUnitId + ")");
		AdMobAndroidManager.received();
	}

	public static void displayInterstital() => Debug.Log("AdMob interstitial displayed");
}

public class AdMobAndroidManager
{
	public static event Action interstitialReceivedAdEvent;
	public static event Action<string> interstitialFailedToReceiveAdEvent;

	internal static void received() => interstitialReceivedAdEvent?.Invoke();
}
