/*
 * Drives the game's ad layer through its static entry points and checks the console text it prints
 * and the PlayerPrefs values it leaves. Each test starts from Play.Fresh, and most capture the log
 * with Play.Output so that they can assert on lines such as "OpenURL" or "AdMob banner shown". The
 * settings are fed as XML strings through ReadFileFromXMLData and followed by
 * AdInitializer.AdFileDidLoaded, so the handler holds new data before the initializer reacts to
 * it. The last test runs a local HTTP listener to answer one settings request.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class AdServiceTests
{
	/// <summary>
	/// Builds a settings document holding only an update dialogue, with the given skip count and
	/// live version.
	/// </summary>
	static string UpdateDialogue(int skipCount, string liveVersion)
	{
		return "<AdSettings><UpdateVersionDialogue><SkipCount>" + skipCount + "</SkipCount><Text>Update</Text><LiveVersion Value=\"" + liveVersion + "\"/></UpdateVersionDialogue></AdSettings>";
	}

	[Fact]
	public void Job16_StartUpFallsBackWithoutTheServerThenSetsUpAdsAndTheUpdateDialogue()
	{
		// Play.Fresh runs inside Output so that the startup log is captured; the test expects the
		// server fetch to fail and startup to go on to request both AdMob ads.
		string output = Play.Output(() => Play.Fresh());
		Assert.Contains("Error Retrieving Server Ads File", output);
		Assert.Contains("Requesting Admob Interstetial", output);
		Assert.Contains("Requesting Banner", output);
		Assert.Equal(20, PlayerPrefs.GetInt("TotalLevels"));

		AdvertisementHandler handler = AdvertisementHandler.GetInstance();
		// With SkipCount 1, the first load leaves the dialogue unflagged and the second load of
		// the same settings flags it, so the skips are counted across loads.
		handler.ReadFileFromXMLData(UpdateDialogue(1, "2.5"));
		AdInitializer.AdFileDidLoaded();
		Assert.False(AdInitializer.WillShowUpdateDialogueOnMainMenu);
		handler.ReadFileFromXMLData(UpdateDialogue(1, "2.5"));
		AdInitializer.AdFileDidLoaded();
		Assert.True(AdInitializer.WillShowUpdateDialogueOnMainMenu);
		// No skips are left here, yet a live version of 0.5 is expected not to prompt.
		handler.ReadFileFromXMLData(UpdateDialogue(0, "0.5"));
		AdInitializer.AdFileDidLoaded();
		Assert.False(AdInitializer.WillShowUpdateDialogueOnMainMenu);

		// Once ads are removed, AdFileDidLoaded must not start ad initialization.
		PlayerPrefs.SetInt("RemoveAds", 1);
		Assert.DoesNotContain("Initializing Ads", Play.Output(AdInitializer.AdFileDidLoaded));
	}

	[Fact]
	public void Job18_RewardedVideoPaysOnlyWhenAVideoFinishes()
	{
		Play.Fresh();
		// The flag starts true so that the assertion shows the callback really ran and reported
		// false while no video was ready.
		bool played = true;
		AdInitializer.ShowUnityAdIncentivized(result => played = result);
		Assert.False(played);
		AdInitializer.ShowUnityAdIncentivizedGetCoins();
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));

		// The rewarded video is readied again before the coins call, which is expected to pay
		// 10000 starting from 0 coins.
		Advertisement.MakeAdReady("rewardedVideo");
		AdInitializer.ShowUnityAdIncentivized(result => played = result);
		Assert.True(played);
		Advertisement.MakeAdReady("rewardedVideo");
		AdInitializer.ShowUnityAdIncentivizedGetCoins();
		Assert.Equal(10000, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void Job19_DisableAllAdsRemovesBannerAndInterstitialAndStopsEveryAd()
	{
		Play.Fresh();
		// Fresh startup has made a banner and an interstitial, so disabling is expected to print a
		// destroy line for each.
		string output = Play.Output(AdInitializer.DisableAllAds);
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.Contains("AdMob banner destroyed", output);
		Assert.Contains("AdMob interstitial destroyed", output);

		output = Play.Output(() =>
		{
			AdInitializer.ShowAdWithEventType(AdvertisementEventType.PlayButtonPress);
			AdInitializer.ShowAdmobIntestetial();
			AdInitializer.ShowUnityAds();
		});
		// After disabling, each of the three show calls must stop before its first log line.
		Assert.DoesNotContain("Ads Failed Till Now", output);
		Assert.DoesNotContain("Requesting Admob", output);
		Assert.DoesNotContain("Trying To Show Unity Ads", output);

		// A purchase made before the ad settings have loaded, so no banner or interstitial exists yet.
		PlayerPrefs.SetInt("RemoveAds", 0);
		// Clearing both static fields puts the initializer in that state; the call must still
		// complete and record RemoveAds as 1.
		AdInitializer.bannerView = null;
		AdInitializer.interstitial = null;
		AdInitializer.DisableAllAds();
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
	}

	[Fact]
	public void Job20_LinksOpenTheBrandsPageSocialPagesAndTheStorePage()
	{
		Play.Fresh();
		// The brand value Zappy is what selects MORE_APPS_URL_ZAPPY for the more-apps button.
		AdvertisementHandler.GetInstance().ReadFileFromXMLData("<AdSettings><ApplicationBrandName Value=\"Zappy\"/></AdSettings>");
		AdInitializer.AdFileDidLoaded();
		string output = Play.Output(() =>
		{
			AdInitializer.MoreAppsButtonPress();
			AdInitializer.FBButtonClick();
			AdInitializer.TwitterButtonClick();
			AdInitializer.GPlusButtonClick();
			AdInitializer.PrivacyPolicyButtonPress();
			AdInitializer.RateUsButtonPress();
		});
		// The trailing newline makes this an exact match, so a longer address that starts the same
		// way would not pass.
		Assert.Contains("OpenURL " + AdInitializer.MORE_APPS_URL_ZAPPY + "\n", output);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.farming", output);
		// The six button calls must give exactly six opened links, one each.
		Assert.Equal(6, Regex.Matches(output, "OpenURL ").Count);
	}

	[Fact]
	public void Job21_BannerShowsAndHidesFallsBackToAppLovinWithoutFillAndAnalyticsEventsCarryTheVersion()
	{
		Assert.Contains("AppLovin banner shown", Play.Output(() => Play.Fresh()));
		string output = Play.Output(() =>
		{
			AdInitializer.ShowBannerView();
			AdInitializer.HideBannerView();
			AdInitializer.LogFlurryEvent("Shop");
		});
		Assert.Contains("AdMob banner shown", output);
		Assert.Contains("AdMob banner hidden", output);
		// Hiding is expected to hide the AppLovin fallback as well as the AdMob banner.
		Assert.Contains("AppLovin banner hidden", output);
		// Analytics events carry a " v 1.0" version suffix after the event name.
		Assert.Contains("Flurry event: Shop v 1.0", output);
	}

	[Fact]
	public void Job22_AdsTestSceneReadsAnEventFetchesFromALocalServerAndGoesBack()
	{
		Play.Fresh();
		AdvertisementSettingsReadTest screen = Play.Open<AdvertisementSettingsReadTest>(Scenes.AdsTest);
		screen.TestAdToShowAtSelectedEvent();
		// The event the screen selects is expected to pick either the Unity ad or AdMob.
		Assert.Contains(screen.AdShowingThisTime, new[] { AdvertisementType.UnityAd, AdvertisementType.Admob });

		// Binding to port 0 lets the system choose a free port; the probe is stopped at once so
		// that HttpListener can take that port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		screen.url = "http://127.0.0.1:" + port + "/settings.xml";
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		// The server answers exactly one request, with an empty AdSettings document, then closes
		// the response.
		Task<HttpListenerContext> request = server.GetContextAsync();
		request.ContinueWith(t => { byte[] body = Encoding.UTF8.GetBytes("<AdSettings/>"); t.Result.Response.OutputStream.Write(body); t.Result.Response.Close(); });
		// Engine.Run gives the frame loop time to print what the screen does after the fetch.
		string output = Play.Output(() => { screen.GetOnlineFileDataButtonClick(); Engine.Run(0.1f); });
		server.Stop();
		// This proves that the click really reached the local server.
		Assert.True(request.IsCompletedSuccessfully);
		Assert.Contains("File Data 2", output);

		// The server is stopped by now, so "File Data 2" is expected whether or not the fetch
		// succeeds.
		output = Play.Output(() => { screen.GetOnlineFileDataButtonClick(); Engine.Run(0.1f); });
		Assert.Contains("File Data 2", output);

		screen.GetComponent<AdsTestSceneHandler>().BackButtonPressed();
		// LoadScene takes effect only at the end of a frame, so a frame must run before the active
		// scene reads MainMenu.
		Engine.Run(0.1f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}
}
