// Stand-ins for the AppLovin, AdColony and Vungle SDKs and their handlers, the native and banner ad
// manager, Flurry analytics and the store's rating prompt: no such services here. No network has an
// ad until MakeAdReady, the stand-in's own call, makes one ready; showing it prints it. Analytics
// and rating events are logged.
using System;
using UnityEngine;

public static class AppLovin
{
	static bool preloaded;
	public static void MakeAdReady() { preloaded = true; }
	public static void SetSdkKey(string key) { Debug.Log("AppLovin key " + key); }
	public static void InitializeSdk() { }
	/// <summary>
	/// PreloadInterstitial requests nothing in this stub, unlike the AppLovin SDK, which loads an
	/// interstitial from its network; only MakeAdReady makes one ready.
	/// </summary>
	public static void PreloadInterstitial() { }
	public static bool HasPreloadedInterstitial() { return preloaded; }

	public static void ShowInterstitial()
	{
		if (!preloaded) return;
		preloaded = false;
		Console.WriteLine("AD SHOWN: AppLovin interstitial");
	}

	public static void SetAdPosition(float x, float y) { }
	public static void ShowAd() { Console.WriteLine("AppLovin banner shown"); }
	public static void HideAd() { Console.WriteLine("AppLovin banner hidden"); }
}

public static class AppLovinManifestEditor
{
	public static void GenerateManifest() { }
	public static string GetSelectedBrandAppLovinID() { return "YOUR_APPLOVIN_SDK_KEY"; }
}

public static class Constants
{
	public static string AppID = "YOUR_ADCOLONY_APP_ID";
	public static string InterstitialZoneID = "YOUR_ADCOLONY_ZONE_ID";
}

public static class AdColonyAdHandler
{
	static bool preloaded;
	public static void MakeAdReady() { preloaded = true; }
	public static void InitializeAdColony() { Debug.Log("AdColony initialised with " + Constants.AppID); }
	public static void ConfigureAds() { }
	public static bool HasPreloadedInter() { return preloaded; }

	public static void PlayAd()
	{
		if (!preloaded) return;
		preloaded = false;
		Console.WriteLine("AD SHOWN: AdColony " + Constants.InterstitialZoneID);
	}
}

public static class VungleAdHandler
{
	static bool cached;
	public static void MakeAdReady() { cached = true; }
	public static void Initialize() { }
	public static bool HasCachedAd() { return cached; }

	public static void ShowVideoAd()
	{
		if (!cached) return;
		cached = false;
		Console.WriteLine("AD SHOWN: Vungle video");
	}
}

public static class MyAdvertisementManager
{
	public static bool isFirstInGame = true;
	public static void OnShowNativeAds(int kind) { Debug.Log("Native ad asked for, kind " + kind); }
	public static void OnShowBannerAds(bool show) { Console.WriteLine("Banner ad asked for " + show); }
}

public class RatingSystem
{
	public static readonly RatingSystem Instance = new RatingSystem();
	public void EventDidOccur(string e) { Debug.Log("Rating event " + e); }
}

namespace Analytics
{
	public class MonoSingleton<T> where T : new()
	{
		public static readonly T Instance = new T();
	}

	public class Flurry
	{
		public void StartSession(string iosKey, string androidKey) { Debug.Log("Flurry session " + androidKey); }
		/// <summary>
		/// LogEvent only prints here, unlike Flurry, which records the event with its analytics
		/// service.
		/// </summary>
		public void LogEvent(string e) { Console.WriteLine("Flurry event: " + e); }
		public void BeginLogEvent(string e) { Debug.Log("Flurry begin: " + e); }
		public void EndLogEvent(string e) { Debug.Log("Flurry end: " + e); }
	}
}
