// Stand-in for the Chartboost SDK (ChartboostSDK): no ad service here, so nothing is cached until
// MakeAdReady, the stand-in's own call, caches an interstitial; showing it prints it.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation> didClickInterstitial;

		/// <summary>Stand-in only: an interstitial is cached at the location.</summary>
		public static void MakeAdReady(CBLocation location) { cached.Add(location); }

		public static void cacheInterstitial(CBLocation location) { }
		public static void cacheMoreApps(CBLocation location) { }
		public static void cacheInPlay(CBLocation location) { }
		public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

		public static void showInterstitial(CBLocation location)
		{
			if (!cached.Remove(location)) return;
			Console.WriteLine("AD SHOWN: Chartboost interstitial");
			if (didDismissInterstitial != null) didDismissInterstitial(location);
		}

		public static void showMoreApps(CBLocation location) { Console.WriteLine("Chartboost more apps"); }
	}

	public class CBSettings
	{
		public static readonly CBSettings Instance = new CBSettings();
		string androidAppId = "YOUR_CHARTBOOST_APP_ID";
		string androidAppSecret = "YOUR_CHARTBOOST_APP_SIGNATURE";

		public static string getAndroidAppId() { return Instance.androidAppId; }
		public void SetAndroidAppId(string id) { androidAppId = id; }
		public void SetAndroidAppSecret(string secret) { androidAppSecret = secret; }
	}
}
