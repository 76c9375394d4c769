/*
 * Checks how the ad settings handler loads and parses its XML: where startup takes the file from,
 * what each element sets, and that a document that fails to parse leaves the earlier settings in
 * place. The helpers Event and Ids build single elements, which the tests wrap in an AdSettings
 * root and pass to ReadFileFromXMLData. Play.ReloadAdSettings rereads the copy on the device.
 */
using System.Globalization;
using System.IO;
using Xunit;

public class AdSettingsTests
{
	/// <summary>
	/// Gives the event a single network at Percentage 100, so that network is expected whenever the
	/// event is not skipping.
	/// </summary>
	static string Event(string name, int skipCount, string network)
	{
		return "<Advertisement Name=\"" + name + "\"><SkipCount>" + skipCount + "</SkipCount><AdvertisementType Name=\"" + network + "\"><Percentage>100</Percentage></AdvertisementType></Advertisement>";
	}

	/// <summary>
	/// Builds one ID entry, a named key with its value, under the named ad service.
	/// </summary>
	static string Ids(string service, string key, string value)
	{
		return "<AdvertisementIDs><AdvertisementID Name=\"" + service + "\"><AdvertisementIDName Name=\"" + key + "\"><Value>" + value + "</Value></AdvertisementIDName></AdvertisementID></AdvertisementIDs>";
	}

	[Fact]
	public void Job15_SettingsComeFromTheDeviceCopyElseTheBundledFileWhichIsCopiedToTheDevice()
	{
		Play.Fresh();
		// After startup, a device copy exists and its PlayButtonPress event picks Chartboost.
		Assert.True(File.Exists(Play.DeviceSettingsFile));
		Assert.Equal(AdvertisementType.Chartboost, Play.ReloadAdSettings().GetAdTypeToShowAtAdEvent(AdvertisementEventType.PlayButtonPress));

		// An edited device copy takes priority on reload: one event, picking Vungle.
		File.WriteAllText(Play.DeviceSettingsFile, "<AdSettings>" + Event("PlayButtonPress", 0, "Vungle") + "</AdSettings>");
		AdvertisementHandler handler = Play.ReloadAdSettings();
		Assert.Single(handler.AdEvents);
		Assert.Equal(AdvertisementType.Vungle, handler.GetAdTypeToShowAtAdEvent(AdvertisementEventType.PlayButtonPress));

		string noPercentage = "<AdSettings>" + Event("GamePause", 0, "Admob").Replace("<Percentage>100</Percentage>", "") + "</AdSettings>";
		// Without Percentage the read throws, and the earlier single Vungle event must still be in
		// place, so a failed read does not half-replace the settings.
		Assert.ThrowsAny<System.Exception>(() => handler.ReadFileFromXMLData(noPercentage));
		Assert.Single(handler.AdEvents);
		Assert.Equal(AdvertisementType.Vungle, handler.GetAdTypeToShowAtAdEvent(AdvertisementEventType.PlayButtonPress));
	}

	[Fact]
	public void Job15_SettingsFallBackToTheBuiltInXmlWhenNoFileCanBeRead()
	{
		string bundled = Path.Combine(System.AppContext.BaseDirectory, "MASHAds", "ManualXML", "com.example.farming.xml");
		// Moving the bundled file away forces the built-in fallback; finally moves it back so
		// other tests still find it.
		File.Move(bundled, bundled + ".away");
		try
		{
			Play.Fresh();
			AdvertisementHandler handler = AdvertisementHandler.GetInstance();
			Assert.Equal(4, handler.AdEvents.Length);
			Assert.Equal(AdvertisementType.Chartboost, handler.GetAdTypeToShowAtAdEvent(AdvertisementEventType.PlayButtonPress));
			Assert.Contains("KenoNumbers_SERVER", File.ReadAllText(Play.DeviceSettingsFile));
		}
		finally
		{
			File.Move(bundled + ".away", bundled);
		}
	}

	[Fact]
	public void Job15_EachEventKeepsItsOwnSkipCount()
	{
		Play.Fresh();
		AdvertisementHandler handler = AdvertisementHandler.GetInstance();
		handler.ReadFileFromXMLData("<AdSettings>" + Event("GamePause", 1, "Admob") + Event("GameComplete", 1, "UnityAd") + "</AdSettings>");
		// Both events have SkipCount 1: the first GamePause and the first GameComplete each give
		// NONE, then the second GamePause gives Admob, so the two events do not share one counter.
		Assert.Equal(AdvertisementType.NONE, handler.GetAdTypeToShowAtAdEvent(AdvertisementEventType.GamePause));
		Assert.Equal(AdvertisementType.NONE, handler.GetAdTypeToShowAtAdEvent(AdvertisementEventType.GameComplete));
		Assert.Equal(AdvertisementType.Admob, handler.GetAdTypeToShowAtAdEvent(AdvertisementEventType.GamePause));
	}

	[Fact]
	public void Job15_IdsGoToTheSettingsAndAMissingIdLeavesTheEarlierOne()
	{
		Play.Fresh();
		AdvertisementHandler handler = AdvertisementHandler.GetInstance();
		handler.ReadFileFromXMLData("<AdSettings>" + Ids("Admob", "AdmobAdUnitBannerID", "BANNER-1") + Ids("Chartboost", "AppID", "CB-1") + "</AdSettings>");
		Assert.Equal("BANNER-1", MASHSettings.getAD_UNIT_ID_ANDROID());
		Assert.Equal("CB-1", ChartboostSDK.CBSettings.getAndroidAppId());

		handler.ReadFileFromXMLData("<AdSettings>" + Ids("Admob", "AdmobAdUnitInterstetialID", "INTER-2") + "</AdSettings>");
		// The second document sets only the interstitial ID, and the banner ID from the first read
		// is kept.
		Assert.Equal("BANNER-1", MASHSettings.getAD_UNIT_ID_ANDROID());
		Assert.Equal("INTER-2", MASHSettings.getAD_UNIT_ID_INTERSTETIAL_ANDROID());
	}

	[Fact]
	public void Job15_FailureStackHoldsOnlyItsAdvertisementTypes()
	{
		Play.Fresh();
		AdvertisementHandler handler = AdvertisementHandler.GetInstance();
		handler.ReadFileFromXMLData("<AdSettings><FailureStack><AdvertisementType Name=\"Vungle\"/><Note>spare</Note><AdvertisementType Name=\"UnityAd\"/></FailureStack></AdSettings>");
		// The Note element is ignored, and the listed types keep their order.
		Assert.Equal(new[] { AdvertisementType.Vungle, AdvertisementType.UnityAd }, handler.FailureStack);
	}

	[Fact]
	public void Job15_DelayBrandAndUpdateVersionAreReadWhateverTheDeviceCulture()
	{
		Play.Fresh();
		CultureInfo culture = CultureInfo.CurrentCulture;
		// German formatting uses a comma as the decimal mark, so "1.5" and "2.5" must be parsed
		// independently of culture; finally restores the test runner's culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			AdvertisementHandler.GetInstance().ReadFileFromXMLData("<AdSettings><ApplicationBrandName Value=\"zappy\"/><AdShowDelay Value=\"1.5\"/>"
				+ "<UpdateVersionDialogue><SkipCount>2</SkipCount><Text>New fields</Text><LiveVersion Value=\"2.5\"/></UpdateVersionDialogue></AdSettings>");
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
		Assert.Equal(1.5f, MASHSettings.getAD_SHOW_DELAY());
		// The brand given as "zappy" in lower case is still expected to map to Brand.Zappy.
		Assert.Equal(Brand.Zappy, MASHSettings.getAPPLICATION_UPLOAD_BRAND_ANDROID());
		Assert.True(AdInitializer.ShouldShowUpdateDialogue);
		Assert.Equal(2.5f, AdInitializer.UpdateDialogueVersion);
		Assert.Equal(2, AdInitializer.UpdateDialogueSkipCount);
		Assert.Equal("New fields", AdInitializer.UpdateDialogueText);
	}
}
