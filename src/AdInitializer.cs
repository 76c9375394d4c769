/*
 * Sets up several ad networks and analytics, decides whether to show an update dialogue, and
 * routes every in-game ad moment to one network, falling back through the others when it has
 * nothing loaded. Start records the live instance and starts the online settings load.
 * AdFileDidLoaded then runs InitializeIds before LoadAds, because LoadAds reads the ids that
 * InitializeIds fills. All state is static and shared with the static wrappers. The wrappers that
 * call through intance therefore need Start to have run first. The file also grants coins and
 * diamonds, stores unlock flags in PlayerPrefs, and opens store and social links.
 */
using UnityEngine;

using System;
using System.IO;
using UnityEngine.UI;
using ChartboostSDK;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class AdInitializer : MonoBehaviour
{
    /// <summary>
    /// LoadAds reads this as the starting flag and overwrites it with the final decision after the
    /// skip and version checks.
    /// </summary>
    public static Boolean ShouldShowUpdateDialogue;
    public static float UpdateDialogueVersion;
    public static String UpdateDialogueText = String.Empty;
    /// <summary>
    /// The number of LoadAds passes to skip between showings. When it is 0, the skip counter is
    /// bypassed and the dialogue is allowed on every pass.
    /// </summary>
    public static int UpdateDialogueSkipCount;
    public static Boolean WillShowUpdateDialogueOnMainMenu;
    /// <summary>
    /// The cap on how many networks one ad event may try before giving up; IncrementAndTestFailure
    /// counts against it.
    /// </summary>
    public static int TotalFailuresToTest = 10;
    /// <summary>
    /// Counts the networks tried so far for the current ad event. ShowAdWithEventType resets it to
    /// 0 at the start of each event.
    /// </summary>
    public static int CurrentFailureIndex;
    /// <summary>
    /// Selects which more-apps link MoreAppsButtonPress opens. It is set in both Start and
    /// InitializeIds.
    /// </summary>
    public static Brand ApplicationUploadBrand;
    private static float AD_SHOW_DELAY;
    /// <summary>
    /// MoreAppsButtonPress maps each Brand value to one of these links; the field name does not
    /// always match the brand name, so check that method before changing one.
    /// </summary>
    public static String MORE_APPS_URL_MASH = "https://play.google.com/store/apps/developer?id=Example+Publisher+01";
    public static String MORE_APPS_URL_BIGO = "https://play.google.com/store/apps/developer?id=Example+Publisher+02";
    public static String MORE_APPS_URL_LORNETEC = "https://play.google.com/store/apps/developer?id=Example+Publisher+03";
    public static String MORE_APPS_URL_VAIR = "https://play.google.com/store/apps/developer?id=Example+Publisher+04";
    public static String MORE_APPS_URL_ZAPPY = "https://play.google.com/store/apps/developer?id=Example+Publisher+05";
    public static String MORE_APPS_URL_TORTAVIK = "https://play.google.com/store/apps/developer?id=Example+Publisher+06";
    public static String MORE_APPS_URL_ZALTENEX = "https://play.google.com/store/apps/developer?id=Example+Publisher+07";
    public static String MORE_APPS_URL_SELLENEX = "https://play.google.com/store/apps/developer?id=Example+Publisher+08";
    public static String MORE_APPS_URL_WELDARO = "https://play.google.com/store/apps/developer?id=Example+Publisher+09";
    public static String MORE_APPS_URL_STAIN = "https://play.google.com/store/apps/developer?id=Example+Publisher+10";
    public static String MORE_APPS_URL_JS = "https://play.google.com/store/apps/developer?id=Example+Publisher+11";
    public static String MORE_APPS_URL_Exotic = "https://play.google.com/store/apps/developer?id=Example+Publisher+12";
    public static String MORE_APPS_URL_Rhombus = "https://play.google.com/store/apps/developer?id=Example+Publisher+13";
    public static String MORE_APPS_URL_Zensaria = "https://play.google.com/store/apps/developer?id=Example+Publisher+14";
    public static String MORE_APPS_URL_CalbeTra = "https://play.google.com/store/apps/developer?id=Example+Publisher+15";
    public static String MORE_APPS_URL_GarnoVio = "https://play.google.com/store/apps/developer?id=Example+Publisher+16";
    public static String MORE_APPS_URL_FenriTor = "https://play.google.com/store/apps/developer?id=Example+Publisher+17";
    public static String MORE_APPS_URL_EvreNex = "https://play.google.com/store/apps/developer?id=Example+Publisher+18";
    public static String MORE_APPS_URL_DalvaRio = "https://play.google.com/store/apps/developer?id=Example+Publisher+19";
    public static String MORE_APPS_URL_CALMERO = "https://play.google.com/store/apps/developer?id=Example+Publisher+20";
    public static String MORE_APPS_URL_TALVORIX = "https://play.google.com/store/apps/developer?id=Example+Publisher+21";

    /// <summary>
    /// Both are created only by LoadAds, after its RemoveAds check, so they stay null before that
    /// point or when ads were removed.
    /// </summary>
    public static InterstitialAd interstitial;
    public static BannerView bannerView;
    /// <summary>
    /// Set to true at the start of LoadAds. Start skips the online settings load once it is true,
    /// and it stays true even if a later step in LoadAds throws.
    /// </summary>
    private static bool initialized;
    /// <summary>
    /// The static wrappers dereference this, so they throw if no AdInitializer has run Start.
    /// </summary>
    public static AdInitializer intance;
    public static float LastTime = -1;


    /// <summary>
    /// InitializeIds overwrites these from MASHSettings before LoadAds reads them.
    /// </summary>
    private String FLURRY_API_ANDROID = "YOUR_FLURRY_ANDROID_API_KEY";
    private String FLURRY_API_IOS = "YOUR_FLURRY_IOS_API_KEY";
    private String UNITY_ADS = "YOUR_UNITY_ADS_GAME_ID";
    private String UNITY_PROJECT_ID = "YOUR_UNITY_PROJECT_ID";
    private String adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    private String adUnitIdIntestetial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";


    /// <summary>
    /// Reloads right after a close, so the next ShowAdmobIntestetial finds an ad ready instead of
    /// falling back.
    /// </summary>
    public void OnInterClosed(object sender, EventArgs args)
    {
        Debug.Log("Inter did closed....");
        RequestInterstetial();
    }
    /// <summary>
    /// When the AdMob banner fails to load, an AppLovin banner is shown instead. HideBannerView
    /// hides both.
    /// </summary>
    public void OnBannerFailedToLoad(object sender, EventArgs args)
    {
        AppLovin.ShowAd();
        Debug.Log("Banner did Failed To Load.... Trying To Show Apploving Banner Ads");
    }
    /// <summary>
    /// Failure is only logged here; the next ShowAdmobIntestetial that finds no ad loaded requests
    /// one again.
    /// </summary>
    public void OnInterFailedToLoad(object sender, EventArgs args)
    {
        Debug.Log("Inter did Failed To Load....");
    }
    public void OnInterDidLoaded(object sender, EventArgs args)
    {
        Debug.Log("Inter did Loaded....");
    }



    /// <summary>
    /// Needs CreateInterstitial to have run, otherwise interstitial is null and the load call
    /// throws.
    /// </summary>
    public static void RequestInterstetial()
    {

        Debug.Log("Requesting Admob Interstetial");
        var request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

    }

    /// <summary>
    /// Subscribes the handlers before the first load so that the loaded and failed events of that
    /// first request are caught. The handlers are bound to this instance.
    /// </summary>
    public void CreateInterstitial()
    {

        Debug.Log("Creating Admob Interstetial");
        interstitial = new InterstitialAd(adUnitIdIntestetial);
        interstitial.OnAdClosed += new System.EventHandler<System.EventArgs>(OnInterClosed);
        interstitial.OnAdLoaded += new System.EventHandler<System.EventArgs>(OnInterDidLoaded);
        interstitial.OnAdFailedToLoad += new System.EventHandler<AdFailedToLoadEventArgs>(OnInterFailedToLoad);

        RequestInterstetial();

    }








    /// <summary>
    /// Subscribed to dismiss and click in LoadAds, so a new Chartboost interstitial is cached as
    /// soon as the last one is used.
    /// </summary>
    private void CacheChartboost(CBLocation location)
    {
        Debug.Log("I am Caching Chartboost");
        Chartboost.cacheInterstitial(location);
    }


    /// <summary>
    /// Copies the Android ids from MASHSettings into the fields that LoadAds logs and uses. It also
    /// sets Constants.AppID and Constants.InterstitialZoneID.
    /// </summary>
    private void InitializeIds()
    {

        FLURRY_API_ANDROID = MASHSettings.getFLURRY_API_ANDROID();
        FLURRY_API_IOS = MASHSettings.getFLURRY_API_IOS();
        AD_SHOW_DELAY = MASHSettings.getAD_SHOW_DELAY();
        Debug.Log("Delay in Ads" + AD_SHOW_DELAY);
        UNITY_ADS = MASHSettings.getUNITY_ADS_ANDROID();
        UNITY_PROJECT_ID = MASHSettings.getUNITY_PROJECT_ID_ANDROID();
        adUnitId = MASHSettings.getAD_UNIT_ID_ANDROID();
        adUnitIdIntestetial = MASHSettings.getAD_UNIT_ID_INTERSTETIAL_ANDROID();
        ApplicationUploadBrand = MASHSettings.getAPPLICATION_UPLOAD_BRAND_ANDROID();
        Constants.AppID = MASHSettings.getADCOLONY_APP_ID_ANDROID();
        Constants.InterstitialZoneID = MASHSettings.getADCOLONY_APP_ZONE_ID_ANDROID();
        Debug.Log("InterstitialZoneID ID " + Constants.InterstitialZoneID);
    }

    /// <summary>
    /// Compares names case-insensitively, so "mash" matches Mash. It returns the array index cast
    /// to Brand. Enum.GetNames orders names by value, so this index equals the enum value only when
    /// Brand values run 0, 1, 2 and so on. A name that matches nothing returns PelvoVik, and a null
    /// n throws at ToLower.
    /// </summary>
    public static Brand FindApplicationUploadBrandNameWithString(String n)
    {

        String[] BrandNames = Enum.GetNames(typeof(Brand));
        for (int i = 0; i < BrandNames.Length; i++)
        {
            if (BrandNames[i].ToLower() == n.ToLower())
            {

                return (Brand)i;
            }


        }
        return Brand.PelvoVik;
    }



    /// <summary>
    /// Static entry points that forward to the live instance stored in intance.
    /// </summary>
    public static void InitializeIdsStatic()
    {
        intance.InitializeIds();

    }
    public static void LoadAdsStatic()
    {
        intance.LoadAds();
    }

    /// <summary>
    /// The order matters: the ids must be filled before LoadAds registers the networks with them.
    /// </summary>
    public static void AdFileDidLoaded()
    {
        InitializeIdsStatic();
        Debug.Log("All Ad Ids Are Initialized");
        LoadAdsStatic();
        Debug.Log("All Ads Are Instantiated");
    }


    /// <summary>
    /// Decides the update dialogue, initializes AppLovin, AdColony, Vungle and Flurry, then returns
    /// early if ads were removed. Otherwise it sets up Unity Ads, the AdMob interstitial and
    /// banner, and Chartboost caching.
    /// </summary>
    public void LoadAds()
    {

        Debug.Log("Register Flurry Android ID  With " + FLURRY_API_ANDROID);
        Debug.Log("Register Unity Android ID  With " + UNITY_ADS);

        Debug.Log("Register AdMob Interstetial Android ID  With " + adUnitIdIntestetial);
        Debug.Log("Register AdMob Banner Android ID  With " + adUnitId);
        Debug.Log("Register Vungle iOS ID  With " + MASHSettings.getVUNGLE_APP_ID_ANDROID());
        Debug.Log("Register AdColony AppID Android ID  With " + MASHSettings.getADCOLONY_APP_ID_ANDROID());
        Debug.Log("Register AdColony AppZoneID  Android ID  With " + MASHSettings.getADCOLONY_APP_ZONE_ID_ANDROID());
        Debug.Log("Register Chartboost AppID  Android ID  With " + CBSettings.getAndroidAppId());




        // Set before any SDK work, so a failure further down still stops Start from loading the
        // settings again.
        initialized = true;

        // Returns 0 when the key has never been saved, so the first pass starts counting from 0.
        int PreSavedSkipCount = PlayerPrefs.GetInt("UpdateDialogueSkip");

        // With a skip count of 2, the saved counter goes 0 (hidden, saved as 1), then 1 (hidden,
        // saved as 2), then 2 (shown, reset to 0). The dialogue is allowed once every three
        // passes.
        if (ShouldShowUpdateDialogue)
        {

            if (UpdateDialogueSkipCount == 0)
            {
                ShouldShowUpdateDialogue = true;
            }
            else
            {

                if (PreSavedSkipCount >= UpdateDialogueSkipCount)
                {
                    ShouldShowUpdateDialogue = true;
                    PreSavedSkipCount = 0;
                }
                else
                {

                    ShouldShowUpdateDialogue = false;
                    PreSavedSkipCount++;
                }

                PlayerPrefs.SetInt("UpdateDialogueSkip", PreSavedSkipCount);

            }
        }

        // Parsed with the invariant culture so a decimal point works on every device locale. A
        // non-numeric version throws here and stops the rest of LoadAds. Versions compare as
        // decimals, so 1.10 parses to 1.1 and counts as lower than 1.9.
        float CurrentVersion = float.Parse(MASHSettings.getBUNDLE_VERSION(), System.Globalization.CultureInfo.InvariantCulture);



        // The dialogue survives only when the remote version is strictly greater than the
        // installed one; equal versions hide it.
        if (ShouldShowUpdateDialogue)
        {
            if (UpdateDialogueVersion > CurrentVersion)
            {

                ShouldShowUpdateDialogue = true;
            }
            else
            {
                ShouldShowUpdateDialogue = false;
            }
        }

        // A snapshot of the final decision, kept separately from the working flag.
        WillShowUpdateDialogueOnMainMenu = ShouldShowUpdateDialogue;

        Debug.Log("Final Show Update Dialogue Values | " + ShouldShowUpdateDialogue + " | " + UpdateDialogueVersion + " | " + UpdateDialogueText + " | " + UpdateDialogueSkipCount);
        Debug.Log("Current Version " + CurrentVersion + "Latest Live Version " + UpdateDialogueVersion + " SavedSkipCount " + PreSavedSkipCount);

        // The manifest is generated before the SDK key is read from the selected brand. The key
        // must be set before the SDK starts, and the SDK must start before the first interstitial
        // is preloaded.
        AppLovinManifestEditor.GenerateManifest();

        AppLovin.SetSdkKey(AppLovinManifestEditor.GetSelectedBrandAppLovinID());
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
        AppLovin.SetAdPosition(-20000, -40000);


        AdColonyAdHandler.InitializeAdColony();
        AdColonyAdHandler.ConfigureAds();



        VungleAdHandler.Initialize();

        // Keeps the screen awake. The Flurry session receives both the iOS and Android keys.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Analytics.MonoSingleton<Analytics.Flurry>.Instance.StartSession(FLURRY_API_IOS, FLURRY_API_ANDROID);

        Debug.Log("Adinitializer Initialized " + initialized);


        // Everything below is skipped when ads are removed: interstitial and bannerView stay null,
        // Chartboost is not cached, and TotalLevels is not written. The networks above are still
        // initialized.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            return;

        }
        Debug.Log("Initializing Ads");

        Advertisement.Initialize(UNITY_ADS);
        Debug.Log("Registring unity analytics with " + UNITY_PROJECT_ID);




        CreateInterstitial();

        // A SmartBanner at the top of the screen. The failure handler falls back to an AppLovin
        // banner.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
        Debug.Log("Requesting Banner");
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        bannerView.OnAdFailedToLoad += new System.EventHandler<AdFailedToLoadEventArgs>(OnBannerFailedToLoad);




        Debug.Log("Total Levels " + MASHGameplaySettings.getTotalNoOfLevels());

        // Saved so that UnlockAllLevels can read the level count later.
        PlayerPrefs.SetInt("TotalLevels", MASHGameplaySettings.getTotalNoOfLevels());


        // All three Chartboost types are cached up front. The handlers below re-cache the
        // interstitial after each dismiss or click.
        Chartboost.cacheMoreApps(CBLocation.Default);
        Chartboost.cacheInPlay(CBLocation.Default);
        Debug.Log("I am Caching Chartboost");
        Chartboost.cacheInterstitial(CBLocation.Default);

        Chartboost.didDismissInterstitial += CacheChartboost;
        Chartboost.didClickInterstitial += CacheChartboost;


    }

    /// <summary>
    /// Always records this instance, but starts the online settings load only while initialized is
    /// false.
    /// </summary>
    void Start()
    {

        intance = this;

        if (!initialized)
        {
            // Exceptions here are only logged; initialized stays false, so a later Start tries
            // again.
            try
            {
                ApplicationUploadBrand = MASHSettings.getAPPLICATION_UPLOAD_BRAND_ANDROID();
                AdvertisementHandler _adHandler = AdvertisementHandler.GetInstance();
                Debug.Log("Tryng Onlien File Read");
                StartCoroutine(_adHandler.LoadAdvertisementSettingsOnline());
                Debug.Log("Ads Are Initialized " + initialized);


            }
            catch (Exception)
            {
                Debug.Log("Error Initializing Ads");
            }

        }



    }



    public static void ShowCBMoreApps()
    {

        Debug.Log("Showing Chartboost more apps");
        Chartboost.showMoreApps(CBLocation.Default);
    }
    /// <summary>
    /// The catch covers a null bannerView, which happens before LoadAds runs or when ads were
    /// removed.
    /// </summary>
    public static void ShowBannerView()
    {
        try
        {
            bannerView.Show();
        }
        catch (Exception)
        {
            Debug.Log("Exception Hiding Banner");
        }
    }
    /// <summary>
    /// bannerView.Hide runs first, so when bannerView is null the exception also skips
    /// AppLovin.HideAd.
    /// </summary>
    public static void HideBannerView()
    {

        try
        {

            bannerView.Hide();
            AppLovin.HideAd();


        }
        catch (Exception)
        {
            
            Debug.Log("Exception Hiding Banner");
        }


    }

    /// <summary>
    /// Appends the bundle version, so "GameFail" with version "1.2" is logged as "GameFail v 1.2".
    /// Any exception is swallowed.
    /// </summary>
    public static void LogFlurryEvent(String e)
    {
        Debug.Log("Trying to Log Flurry Event " + e);

        try
        {
            e = e + " v " + GetbundleVersion();
            Analytics.MonoSingleton<Analytics.Flurry>.Instance.LogEvent(e);
        }
        catch (Exception)
        {
            Debug.Log("Loging Flurry");
        }
    }


    // Shows an incentivized ad and rewards the user.



    public static void ShowUnityAdIncentivizedGetCoins()
    {

        // When the placement is not ready nothing is shown and no callback fires. Only a Finished
        // result grants coins, through HandleShowResultGetCoins.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResultGetCoins };
            Advertisement.Show("rewardedVideo", options);
        }
    }


    /// <summary>
    /// Same flow as the coins variant, but the result is only logged and no reward is given.
    /// </summary>
    public static void ShowUnityAdIncentivized()
    {

        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }



    /// <summary>
    /// Only Finished grants the 10000 coins of PurchaseCoinsVideoPlay. Skipped and Failed give
    /// nothing.
    /// </summary>
    public static void HandleShowResultGetCoins(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                PurchaseCoinsVideoPlay();
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    public static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }



    /// <summary>
    /// The caller gets exactly one callback: true only when the video finished, and false when it
    /// was skipped, failed, or the placement was not ready.
    /// </summary>
    public static void ShowUnityAdIncentivized(Action<bool> onVideoPlayed)
    {

        if (Advertisement.isReady("rewardedVideo"))
        {
            var options = new ShowOptions { pause = true };
            options.resultCallback = result =>
            {
                switch (result)
                {
                    case ShowResult.Finished:
                        {
                            onVideoPlayed(true);
                        }
                        break;
                    case ShowResult.Skipped:
                        {
                            onVideoPlayed(false);
                        }
                        break;
                    case ShowResult.Failed:
                        {
                            onVideoPlayed(false);
                        }
                        break;
                }

            };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            onVideoPlayed(false);
        }
    }






    /// <summary>
    /// Instance wrappers let Unity UI events, which bind to component methods, reach the static
    /// banner methods.
    /// </summary>
    public void HideBannerViewNonStatic()
    {
        HideBannerView();
    }

    public void ShowBannerViewNonStatic()
    {
        ShowBannerView();
    }

    /// <summary>
    /// Resetting the counter gives each ad event a fresh budget of TotalFailuresToTest attempts.
    /// The network choice comes from AdvertisementHandler for this event type.
    /// </summary>
    public static void ShowAdWithEventType(AdvertisementEventType t)
    {
        CurrentFailureIndex = 0;
        LogFlurryEvent(t.ToString());
        AdvertisementType adTypeToShow = AdvertisementHandler.GetInstance().GetAdTypeToShowAtAdEvent(t);
        ShowAdWithAdEvent(adTypeToShow);
    }

    /// <summary>
    /// A type that is not listed shows nothing and starts no fallback.
    /// </summary>
    public static void ShowAdWithAdEvent(AdvertisementType typeToShow)
    {
        switch (typeToShow)
        {
            case AdvertisementType.Admob: ShowAdmobIntestetial(); break;
            case AdvertisementType.Chartboost: ShowChartboost(); break;
            case AdvertisementType.UnityAd: ShowUnityAds(); break;
            case AdvertisementType.AppLovin: ShowAppLovinInterstetial(); break;
            case AdvertisementType.AdColony: ShowAdColonyInterstetial(); break;
            case AdvertisementType.Vungle: ShowVungleAd(); break;
        }
    }

    /// <summary>
    /// Treats FailureStack as a ring. With [Admob, Chartboost, UnityAd], Admob leads to Chartboost
    /// and UnityAd wraps to Admob. A type missing from the stack, or an empty stack, yields Vungle.
    /// If a type appears twice, its first occurrence is used.
    /// </summary>
    public static AdvertisementType FindNextAdEventToShowOnAdEventFailure(AdvertisementType ae)
    {
        AdvertisementType[] AvailableTypes = AdvertisementHandler.GetInstance().FailureStack;
        for (int i = 0; i < AvailableTypes.Length; i++)
        {
            if (ae == AvailableTypes[i])
            {
                if (i == AvailableTypes.Length - 1)
                {
                    return AvailableTypes[0];
                }
                else
                {
                    return AvailableTypes[i + 1];
                }



            }
        }
        return AdvertisementType.Vungle;
    }

    /// <summary>
    /// The show method for the next network calls back here on its own failure, so the chain
    /// recurses until some network shows an ad or IncrementAndTestFailure returns false.
    /// </summary>
    public static void ShowAdOnAdFailure(AdvertisementType ae)
    {

        AdvertisementType newAdShow = FindNextAdEventToShowOnAdEventFailure(ae);
        Debug.Log("Next Ad To Show After Failure of " + ae.ToString() + " is " + newAdShow.ToString());
        ShowAdWithAdEvent(newAdShow);
    }

    /// <summary>
    /// With TotalFailuresToTest at 10, calls 1 to 9 return true and the 10th returns false. So at
    /// most 10 networks are tried for one event, counting repeats around the ring.
    /// </summary>
    public static bool IncrementAndTestFailure()
    {
        CurrentFailureIndex++;
        Debug.Log("Ads Failed Till Now " + CurrentFailureIndex);
        if (CurrentFailureIndex < TotalFailuresToTest)
            return true;
        return false;
    }
    /// <summary>
    /// When ads were removed it returns without counting a failure or falling back. Otherwise
    /// interstitial must already exist from LoadAds.
    /// </summary>
    public static void ShowAdmobIntestetial()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            return;
        }
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            // A new load is requested for the next event before this event falls back to another
            // network.
            RequestInterstetial();
            if (!IncrementAndTestFailure())
            {
                Debug.Log("Reached Failure Limit, NO AD SHOWN");
                return;

            }
            ShowAdOnAdFailure(AdvertisementType.Admob);
        }
    }
    /// <summary>
    /// Caches an interstitial for next time, then falls back; the failure is counted before the
    /// fallback starts.
    /// </summary>
    public static void ShowChartboost()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            return;
        }
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
        else
        {
            Chartboost.cacheInterstitial(CBLocation.Default);
            if (!IncrementAndTestFailure())
            {
                Debug.Log("Reached Failure Limit, NO AD SHOWN");
                return;

            }
            Debug.Log("I am Caching Chartboost");
            ShowAdOnAdFailure(AdvertisementType.Chartboost);
        }
    }
    /// <summary>
    /// Uses the default placement. The try also surrounds the fallback chain started from here, so
    /// an exception in any later network's show method is swallowed too.
    /// </summary>
    public static void ShowUnityAds()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            return;
        }
        try
        {
            Debug.Log("Trying To Show Unity Ads");
            if (Advertisement.isReady())
            {
                Debug.Log("Showing Unity Ads");
                Advertisement.Show();
            }
            else
            {

                if (!IncrementAndTestFailure())
                {
                    Debug.Log("Reached Failure Limit, NO AD SHOWN");
                    return;

                }
                ShowAdOnAdFailure(AdvertisementType.UnityAd);
            }
        }
        catch (Exception)

        {

        }
    }

    /// <summary>
    /// Has no RemoveAds check of its own.
    /// </summary>
    public static void ShowAppLovinInterstetial()
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            Debug.Log("Has Interstitial");
            AppLovin.ShowInterstitial();
        }
        else
        {

            if (!IncrementAndTestFailure())
            {
                Debug.Log("Reached Failure Limit, NO AD SHOWN");
                return;

            }
            ShowAdOnAdFailure(AdvertisementType.AppLovin);
        }
        // Runs after a show or after the fallback chain returns, but not when the failure limit
        // was hit, because that path returns early.
        AppLovin.PreloadInterstitial();
    }
    /// <summary>
    /// Plays a preloaded AdColony ad through AdColonyAdHandler, or counts a failure and moves to
    /// the next network.
    /// </summary>
    public static void ShowAdColonyInterstetial()
    {
        if (AdColonyAdHandler.HasPreloadedInter())
        {
            AdColonyAdHandler.PlayAd();
        }
        else
        {

            if (!IncrementAndTestFailure())
            {
                Debug.Log("Reached Failure Limit, NO AD SHOWN");
                return;

            }
            ShowAdOnAdFailure(AdvertisementType.AdColony);
        }
    }

    /// <summary>
    /// Shows a cached Vungle ad, or counts a failure and moves to the next network.
    /// </summary>
    public static void ShowVungleAd()
    {
        if (VungleAdHandler.HasCachedAd())
        {

            VungleAdHandler.ShowVideoAd();
        }
        else
        {
            if (!IncrementAndTestFailure())
            {
                Debug.Log("Reached Failure Limit, NO AD SHOWN");
                return;

            }
            ShowAdOnAdFailure(AdvertisementType.Vungle);

        }
    }

    /// <summary>
    /// Sets the flag only once; repeat calls do nothing.
    /// </summary>
    public static void UnlockAllItems()
    {
        if (PlayerPrefs.GetInt("UnlockAll") == 1)
        {
            return;
        }
        PlayerPrefs.SetInt("UnlockAll", 1);
    }

    /// <summary>
    /// Setting RemoveAds first makes the Admob, Chartboost and Unity show paths return straight
    /// away from now on.
    /// </summary>
    public static void DisableAllAds()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            return;

        }
        PlayerPrefs.SetInt("RemoveAds", 1);
        HideBannerView();
        // Before the ad settings have loaded there is no banner or interstitial to destroy.
        bannerView?.Destroy();

        interstitial?.Destroy();




    }


    /// <summary>
    /// Each grant adds to a PlayerPrefs int. C# integer addition is unchecked by default, so going
    /// past int.MaxValue wraps to a negative total; about 430 calls of PurchaseCoinsFive reach that
    /// point.
    /// </summary>
    public static void PurchaseCoinsVideoPlay()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 10000);
    }

    public static void PurchaseCoinsOne()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 20000);
    }
    public static void PurchaseCoinsTwo()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 60000);
    }
    public static void PurchaseCoinsThree()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 100000);
    }
    public static void PurchaseCoinsFour()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 150000);
    }
    public static void PurchaseCoinsFive()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 5000000);
    }



    /// <summary>
    /// The diamond grants add fixed amounts to TotalDiamonds in the same way.
    /// </summary>
    public static void PurchaseDiamondsOne()
    {
        PlayerPrefs.SetInt("TotalDiamonds", PlayerPrefs.GetInt("TotalDiamonds") + 5);
    }
    public static void PurchaseDiamondsTwo()
    {
        PlayerPrefs.SetInt("TotalDiamonds", PlayerPrefs.GetInt("TotalDiamonds") + 10);
    }
    public static void PurchaseDiamondsThree()
    {
        PlayerPrefs.SetInt("TotalDiamonds", PlayerPrefs.GetInt("TotalDiamonds") + 20);
    }
    public static void PurchaseDiamondsFour()
    {
        PlayerPrefs.SetInt("TotalDiamonds", PlayerPrefs.GetInt("TotalDiamonds") + 40);
    }
    public static void PurchaseDiamondsFive()
    {
        PlayerPrefs.SetInt("TotalDiamonds", PlayerPrefs.GetInt("TotalDiamonds") + 100);
    }



    /// <summary>
    /// Uses the TotalLevels value written by LoadAds. If LoadAds returned early for RemoveAds, the
    /// key is absent, GetInt returns 0 and lockFrom becomes -1.
    /// </summary>
    public static void UnlockAllLevels()
    {
        PlayerPrefs.SetInt("lockFrom", PlayerPrefs.GetInt("TotalLevels") - 1);
    }

    /// <summary>
    /// Each event wrapper shows the ad for its event and may also report the event to RatingSystem
    /// or Flurry.
    /// </summary>
    public static void ShowStartButtonPressAdd()
    {
        ShowAdWithEventType(AdvertisementEventType.PlayButtonPress);
        RatingSystem.Instance.EventDidOccur("StartButtonPress");
    }
    public static void ShowGamePlayStartAdd()
    {

        RatingSystem.Instance.EventDidOccur("GameStart");

        // Logs the level number read from the LevelNo pref, together with the version suffix.
        LogFlurryEvent("GamePlay Start " + PlayerPrefs.GetInt("LevelNo"));
        ShowAdWithEventType(AdvertisementEventType.GameplayStart);
        // The timed event is ended before it is begun again, so every gameplay start restarts the
        // session timer.
        Analytics.MonoSingleton<Analytics.Flurry>.Instance.EndLogEvent("GameplayStart Session");
        Analytics.MonoSingleton<Analytics.Flurry>.Instance.BeginLogEvent("GameplayStart Session");
    }
    public static void ShowGamePausedAdd()
    {

        ShowAdWithEventType(AdvertisementEventType.GamePause);


    }
    public static void ShowGameCompleteScreenAdd()
    {
        RatingSystem.Instance.EventDidOccur("GameComplete");

        ShowAdWithEventType(AdvertisementEventType.GameComplete);
    }
    public static void ShowGameFaillScreenAdd()
    {
        RatingSystem.Instance.EventDidOccur("GameFail");
        ShowAdWithEventType(AdvertisementEventType.GameFail);

    }
    public static void ShowBackToMainMenuScreenAdd()
    {

        ShowAdWithEventType(AdvertisementEventType.GameplayHome);
        // Ends the timed session that ShowGamePlayStartAdd began.
        Analytics.MonoSingleton<Analytics.Flurry>.Instance.EndLogEvent("GameplayStart Session");
    }
    public static void ShowMainMenuExitDialogueAdd()
    {
        ShowAdWithEventType(AdvertisementEventType.MainMenuExitDialogue);
        RatingSystem.Instance.EventDidOccur("MainMenuExit");
    }
    public static void ShowGameplayExitDialogueAdd()
    {

        ShowAdWithEventType(AdvertisementEventType.GameplayExitDialogue);
        RatingSystem.Instance.EventDidOccur("GameplayExit");
    }

    public static void ShowSelectionScreenEntredAd()
    {

        ShowAdWithEventType(AdvertisementEventType.SelectionScene);
    }
    /// <summary>
    /// Only logs to Flurry; no ad is shown for the store.
    /// </summary>
    public static void StoreSceneEntred()
    {
        LogFlurryEvent("Store Scene");

    }
    public static void ShowGameStartedAdd()
    {

        ShowAdWithEventType(AdvertisementEventType.GameStart);
    }




    /// <summary>
    /// Instance wrappers so UI events can trigger the static ad events.
    /// </summary>
    public void ShowStartButtonPressAddNonStatic()
    {
        ShowStartButtonPressAdd();
    }
    public void ShowGamePlayStartAddNonStatic()
    {
        ShowGamePlayStartAdd();
    }
    public void ShowGamePausedAddNonStatic()
    {
        ShowGamePausedAdd();
    }
    public void ShowGameCompleteScreenAddNonStatic()
    {
        ShowGameCompleteScreenAdd();
    }
    public void ShowGameFaillScreenAddNonStatic()
    {
        ShowGameFaillScreenAdd();
    }
    public void ShowBackToMainMenuScreenAddNonStatic()
    {
        ShowBackToMainMenuScreenAdd();
    }

    public void ShowSelectionScreenEntredAdNonStatic()
    {
        ShowSelectionScreenEntredAd();
    }
    public void ShowGameStartedAddNonStatic()
    {
        ShowGameStartedAdd();
    }



    /// <summary>
    /// Hides the banner, and also the AppLovin banner when bannerView is not null.
    /// </summary>
    public static void StartGamePlay()
    {
        HideBannerView();
    }
    /// <summary>
    /// The brand names are all distinct, so at most one link opens. A brand with no matching check
    /// opens nothing.
    /// </summary>
    public static void MoreAppsButtonPress()
    {

        if (ApplicationUploadBrand == Brand.SolviTia)
        {
            Application.OpenURL(AdInitializer.MORE_APPS_URL_BIGO);
        }
        if (ApplicationUploadBrand == Brand.Mash)
        {


            Application.OpenURL(AdInitializer.MORE_APPS_URL_MASH);
        }
        if (ApplicationUploadBrand == Brand.Vair)
        {

            Application.OpenURL(MORE_APPS_URL_VAIR);
        }
        if (ApplicationUploadBrand == Brand.Lornetec)
        {

            Application.OpenURL(MORE_APPS_URL_LORNETEC);
        }
        if (ApplicationUploadBrand == Brand.Zappy)
        {

            Application.OpenURL(MORE_APPS_URL_ZAPPY);
        }
        if (ApplicationUploadBrand == Brand.Tortavik)
        {

            Application.OpenURL(MORE_APPS_URL_TORTAVIK);
        }
        if (ApplicationUploadBrand == Brand.ZalteNex)
        {

            Application.OpenURL(MORE_APPS_URL_ZALTENEX);
        }
        if (ApplicationUploadBrand == Brand.SelleNex)
        {

            Application.OpenURL(MORE_APPS_URL_SELLENEX);
        }
        if (ApplicationUploadBrand == Brand.WeldaRo)
        {

            Application.OpenURL(MORE_APPS_URL_WELDARO);
        }
        if (ApplicationUploadBrand == Brand.VallaVo)
        {

            Application.OpenURL(MORE_APPS_URL_STAIN);
        }
        if (ApplicationUploadBrand == Brand.BrasaLix)
        {

            Application.OpenURL(MORE_APPS_URL_JS);
        }
        if (ApplicationUploadBrand == Brand.DorlaTor)
        {

            Application.OpenURL(MORE_APPS_URL_Exotic);
        }
        if (ApplicationUploadBrand == Brand.PelvoVik)
        {

            Application.OpenURL(MORE_APPS_URL_Rhombus);
        }
        if (ApplicationUploadBrand == Brand.Zensaria)
        {
            Application.OpenURL(MORE_APPS_URL_Zensaria);
        }
        if (ApplicationUploadBrand == Brand.CalbeTra)
        {

            Application.OpenURL(MORE_APPS_URL_CalbeTra);
        }
        if (ApplicationUploadBrand == Brand.GarnoVio)
        {

            Application.OpenURL(MORE_APPS_URL_GarnoVio);
        }

        if (ApplicationUploadBrand == Brand.FenriTor)
        {

            Application.OpenURL(MORE_APPS_URL_FenriTor);
        }
        if (ApplicationUploadBrand == Brand.EvreNex)
        {

            Application.OpenURL(MORE_APPS_URL_EvreNex);
        }
        if (ApplicationUploadBrand == Brand.DalvaRio)
        {

            Application.OpenURL(MORE_APPS_URL_DalvaRio);
        }
        if (ApplicationUploadBrand == Brand.TalvoRix)
        {

            Application.OpenURL(MORE_APPS_URL_TALVORIX);
        }
        if (ApplicationUploadBrand == Brand.CalmeRo)
        {

            Application.OpenURL(MORE_APPS_URL_CALMERO);
        }

    }
    public static void FBButtonClick()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudioNews");
    }
    public static void TwitterButtonClick()
    {
        Application.OpenURL("https://twitter.com/examplestudio");
    }

    public static void GPlusButtonClick()
    {
        Application.OpenURL("https://plus.google.com/000000000000000000000");
    }

    /// <summary>
    /// Used by RateUsButtonPress to build the store page link.
    /// </summary>
    public static String GetbundleIdentifier()
    {
        return MASHSettings.getANDROID_PACKAGE();
    }

    /// <summary>
    /// The same string is parsed as a float in LoadAds and appended to Flurry events.
    /// </summary>
    public static String GetbundleVersion()
    {
        return MASHSettings.getBUNDLE_VERSION();

    }

    public static String GetproductName()
    {
        return MASHSettings.getNAME();
    }

    public static void PrivacyPolicyButtonPress()
    {

        Application.OpenURL("http://studio.example/privacy_policy.html");
    }

    /// <summary>
    /// Opens the store details page for this app's package name.
    /// </summary>
    public static void RateUsButtonPress()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=" + GetbundleIdentifier());
    }


    void Update()
    {

    }


}
