using System.Linq;
using System.Text.RegularExpressions;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class AdTests
{
	[Fact]
	public void Job17_AdAtGameEventShowsTheReadyAdOfTheNetworkTheSettingsChoose()
	{
		Play.Fresh();
		Chartboost.MakeAdReady(CBLocation.Default);
		string output = Play.Output(() => AdInitializer.ShowAdWithEventType(AdvertisementEventType.PlayButtonPress));
		Assert.Contains("AD SHOWN: Chartboost", output);
	}

	[Fact]
	public void Job17_AdAtGameEventHandsOnToTheNextNetworkInFailureStack()
	{
		Play.Fresh();
		// Only AppLovin is ready, so Chartboost, which the settings choose first, fails and the
		// failure stack hands over to AppLovin.
		AppLovin.MakeAdReady();
		string output = Play.Output(() => AdInitializer.ShowAdWithEventType(AdvertisementEventType.PlayButtonPress));
		Assert.Contains("Next Ad To Show After Failure of Chartboost is AppLovin", output);
		Assert.Contains("AD SHOWN: AppLovin", output);
	}

	[Fact]
	public void Job17_AdAtGameEventWithNoAdReadyStopsAfterTenFailures()
	{
		Play.Fresh();
		string output = Play.Output(() => AdInitializer.ShowAdWithEventType(AdvertisementEventType.PlayButtonPress));
		// With nothing ready, the failure count reaches 10 but never 11, and no ad is shown.
		Assert.Contains("Ads Failed Till Now 10", output);
		Assert.DoesNotContain("Ads Failed Till Now 11", output);
		Assert.Contains("Reached Failure Limit, NO AD SHOWN", output);
		Assert.DoesNotContain("AD SHOWN:", output);
	}

	[Fact]
	public void Job22_AdsTestSceneShowAllAdsPicksAnAdForEveryEventNotSkipping()
	{
		Play.Fresh();
		AdvertisementSettingsReadTest screen = Play.Open<AdvertisementSettingsReadTest>(Scenes.AdsTest);
		string output = Play.Output(screen.ShowAllAds);
		int picking = screen.Handler.AdEvents.Count(e => e.SkipCount == 0);
		Assert.True(picking > 0);
		// One "Generating Ad" line is expected for each event whose SkipCount is 0.
		Assert.Equal(picking, Regex.Matches(output, "Generating Ad").Count);
	}

	[Fact]
	public void Job17_GameplayStartAdLogsTheChosenLevel()
	{
		Play.Fresh();
		PlayerPrefs.SetInt("LevelNo", 4);
		// The chosen level, 4, is expected to appear in the first event name, ahead of the version
		// suffix.
		string output = Play.Output(AdInitializer.ShowGamePlayStartAdd);
		Assert.Contains("Flurry event: GamePlay Start 4 v 1.0", output);
		Assert.Contains("Flurry event: GameplayStart", output);
	}
}
