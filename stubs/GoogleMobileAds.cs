// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad service here, so a load gets
// no ad until MakeAdReady, the stand-in's own call, loads one; showing it prints it.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public enum AdSize { SmartBanner }
	public enum AdPosition { Top }

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			if (!loaded && OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
		}

		/// <summary>Stand-in only: an ad is loaded.</summary>
		public void MakeAdReady()
		{
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("AD SHOWN: AdMob interstitial " + adUnitId);
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}

		public void Destroy() { loaded = false; Console.WriteLine("AdMob interstitial destroyed"); }
	}

	public class BannerView
	{
		readonly string adUnitId;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }

		/// <summary>As the SDK answers a load later, "No fill" comes at the next frame.</summary>
		public void LoadAd(AdRequest request)
		{
			UnityEngine.Engine.NextFrame(() =>
			{
				if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
			});
		}

		public void Show() { Console.WriteLine("AdMob banner shown " + adUnitId); }
		public void Hide() { Console.WriteLine("AdMob banner hidden"); }
		public void Destroy() { Console.WriteLine("AdMob banner destroyed"); }
	}
}
