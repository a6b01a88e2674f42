// Stand-ins for the ad plug-ins (RevMob and AdMob for Android). Ads are not rebuilt: each call is logged.
using System.Collections.Generic;
using UnityEngine;

public class RevMob
{
	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
	{
		Debug.Log("RevMob.Start");
		return new RevMob();
	}

	public void ShowFullscreen()
	{
		Debug.Log("RevMob.ShowFullscreen");
	}
}

public class RevMobBanner
{
}

public enum AdMobAndroidAd
{
	SmartBanner
}

public enum AdMobAdPlacement
{
	BottomCenter
}

public class AdMobAndroid
{
	public static void init(string publisherId)
	{
		Debug.Log("AdMobAndroid.init");
	}

	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Debug.Log("AdMobAndroid.createBanner " + type + " " + placement);
	}

	public static void destroyBanner()
	{
		Debug.Log("AdMobAndroid.destroyBanner");
	}

	public static void refreshAd()
	{
		Debug.Log("AdMobAndroid.refreshAd");
	}
}
