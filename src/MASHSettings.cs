/// <summary>
/// The app's identity and ad ids. The ad settings file sets them through Instance; the ad code
/// reads them through the static getters.
/// </summary>
public class MASHSettings {

	/// <summary>
	/// One shared object, created with the class. The static getters read whatever Instance holds
	/// at call time, so a setter only shows through them when called on Instance, and assigning a
	/// new object to Instance replaces every value at once.
	/// </summary>
	public static MASHSettings Instance = new MASHSettings ();

	string FLURRY_API_ANDROID = "YOUR_FLURRY_ANDROID_API_KEY";
	string FLURRY_API_IOS = "YOUR_FLURRY_IOS_API_KEY";
	string UNITY_ADS_ANDROID = "YOUR_UNITY_ADS_GAME_ID";
	string UNITY_PROJECT_ID_ANDROID = "YOUR_UNITY_PROJECT_ID";
	string AD_UNIT_ID_ANDROID = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	string AD_UNIT_ID_INTERSTETIAL_ANDROID = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
	string ADCOLONY_APP_ID_ANDROID = "YOUR_ADCOLONY_APP_ID";
	string ADCOLONY_APP_ZONE_ID_ANDROID = "YOUR_ADCOLONY_ZONE_ID";
	string VUNGLE_APP_ID_ANDROID = "YOUR_VUNGLE_APP_ID";
	string ANDROID_INAPP_KEY = "YOUR_ANDROID_INAPP_PUBLIC_KEY";
	/// <summary>
	/// Mash is the first Brand, with value 0.
	/// </summary>
	Brand APPLICATION_UPLOAD_BRAND_ANDROID = Brand.Mash;
	float AD_SHOW_DELAY = 0;
	string BUNDLE_VERSION = "1.0";
	string ANDROID_PACKAGE = "com.example.farming";
	string NAME = "Farming";

	public static string getFLURRY_API_ANDROID(){ return Instance.FLURRY_API_ANDROID; }
	public static string getFLURRY_API_IOS(){ return Instance.FLURRY_API_IOS; }
	public static string getUNITY_ADS_ANDROID(){ return Instance.UNITY_ADS_ANDROID; }
	public static string getUNITY_PROJECT_ID_ANDROID(){ return Instance.UNITY_PROJECT_ID_ANDROID; }
	public static string getAD_UNIT_ID_ANDROID(){ return Instance.AD_UNIT_ID_ANDROID; }
	public static string getAD_UNIT_ID_INTERSTETIAL_ANDROID(){ return Instance.AD_UNIT_ID_INTERSTETIAL_ANDROID; }
	public static string getADCOLONY_APP_ID_ANDROID(){ return Instance.ADCOLONY_APP_ID_ANDROID; }
	public static string getADCOLONY_APP_ZONE_ID_ANDROID(){ return Instance.ADCOLONY_APP_ZONE_ID_ANDROID; }
	public static string getVUNGLE_APP_ID_ANDROID(){ return Instance.VUNGLE_APP_ID_ANDROID; }
	public static Brand getAPPLICATION_UPLOAD_BRAND_ANDROID(){ return Instance.APPLICATION_UPLOAD_BRAND_ANDROID; }
	/// <summary>
	/// Returns 0 until SetAD_SHOW_DELAY runs on Instance.
	/// </summary>
	public static float getAD_SHOW_DELAY(){ return Instance.AD_SHOW_DELAY; }
	public static string getBUNDLE_VERSION(){ return Instance.BUNDLE_VERSION; }
	public static string getANDROID_PACKAGE(){ return Instance.ANDROID_PACKAGE; }
	public static string getNAME(){ return Instance.NAME; }

	/// <summary>
	/// Setters exist for ten fields. FLURRY_API_IOS, UNITY_PROJECT_ID_ANDROID, BUNDLE_VERSION,
	/// ANDROID_PACKAGE and NAME have none, so they keep their initial values unless Instance itself
	/// is replaced.
	/// </summary>
	public void SetFLURRY_API_ANDROID(string value){ FLURRY_API_ANDROID = value; }
	public void SetUNITY_ADS_ANDROID(string value){ UNITY_ADS_ANDROID = value; }
	public void SetAD_UNIT_ID_ANDROID(string value){ AD_UNIT_ID_ANDROID = value; }
	public void SetAD_UNIT_ID_INTERSTETIAL_ANDROID(string value){ AD_UNIT_ID_INTERSTETIAL_ANDROID = value; }
	public void SetADCOLONY_APP_ID_ANDROID(string value){ ADCOLONY_APP_ID_ANDROID = value; }
	public void SetADCOLONY_APP_ZONE_ID_ANDROID(string value){ ADCOLONY_APP_ZONE_ID_ANDROID = value; }
	public void SetVUNGLE_APP_ID_ANDROID(string value){ VUNGLE_APP_ID_ANDROID = value; }
	public void SetANDROID_INAPP_KEY(string value){ ANDROID_INAPP_KEY = value; }
	public void SetAPPLICATION_UPLOAD_BRAND_ANDROID(Brand value){ APPLICATION_UPLOAD_BRAND_ANDROID = value; }
	/// <summary>
	/// Stores any float unchanged, negative values included.
	/// </summary>
	public void SetAD_SHOW_DELAY(float value){ AD_SHOW_DELAY = value; }
}
