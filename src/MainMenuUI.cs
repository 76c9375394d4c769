/*
 * Runs the main menu: it restores sound and the saved player name from PlayerPrefs, then handles
 * the menu buttons. Sound on/off is kept under two keys, Sound and GameSounds, both 0 for on and 1
 * for off. Start applies Sound and then InitSounds applies GameSounds, so GameSounds decides the
 * final volume. The name prompt reopens while the stored name is empty or the placeholder Player.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuUI : MonoBehaviour {

	static bool GetNameFlage = true;
	public SoundController GameSounds;
	public GameObject Setting;
	public Toggle soundToggle;

	public AudioListener aListener;

	public GameObject SOn;
	public GameObject SOff;

	public Text InputText;
	public Text HelloNameText;
	public GameObject NameField;
	public GameObject EnterNameFullScreen;
	public Text InputTextFullScreen;

	private void Start ()
	{
	

		if (!PlayerPrefs.HasKey("Sound"))
		{
			PlayerPrefs.SetInt("Sound", 0);
		}
		
		Setting.SetActive(false);

		HelloNameText.enabled = false;
		
		
		// GetInt returns 0 for a missing key, so this runs once on a fresh install and sets
		// ShowHelp to 0.
		if (PlayerPrefs.GetInt ("FirstTime") == 0) {

			PlayerPrefs.SetInt("FirstTime",1);
			PlayerPrefs.SetInt("ShowHelp", 0);
		}

		if(PlayerPrefs.GetInt("Sound") == 1){
			
			AudioListener.volume = 0;
		}

		InitSounds ();
		InitNameController ();

	}

public void InitSounds()
{
		if(PlayerPrefs.GetInt("GameSounds") == 0)
		{   
			AudioListener.volume = 1;
			SOn.SetActive(true);
			SOff.SetActive(false);
			
		}else{
			
			AudioListener.volume =0;
			SOn.SetActive(false);
			SOff.SetActive(true);
		}
}

	public void InitNameController()
	{
		EnterNameFullScreen.SetActive (false);
		
		// An empty or missing name is stored as the placeholder; the next check treats the
		// placeholder as no name yet and opens the full-screen prompt.
		if (PlayerPrefs.GetString ("UserName") == string.Empty) {
			PlayerPrefs.SetString ("UserName", "Player");
			EnterNameFullScreen.SetActive (true);
		}
		if (PlayerPrefs.GetString ("UserName") == "Player") {
			EnterNameFullScreen.SetActive (true);
		}else{
			string userName =PlayerPrefs.GetString ("UserName");
			HelloNameText.enabled = true;
			HelloNameText.text = "Hello  " + userName;
			NameField.SetActive(false);
		}
	}
	
	public void Cross()
	{
		
		EnterNameFullScreen.SetActive (false);
	}
	
	public void FullScreenNameController()
	{
		if(EnterNameFullScreen.activeSelf)
		{
			EnterNameFullScreen.SetActive(false);
		}
		
		HelloNameText.enabled = true;
		HelloNameText.text = "Hello  " + InputTextFullScreen.text;
		NameField.SetActive(false);
		// The text is saved as typed; an empty entry becomes the placeholder again at the next
		// InitNameController.
		PlayerPrefs.SetString ("UserName", InputTextFullScreen.text);
		
	}
	public void NameController()
	{
		HelloNameText.enabled = true;
		HelloNameText.text = "Hello  " + InputText.text;
		NameField.SetActive(false);
		PlayerPrefs.SetString ("UserName", InputText.text);
	}
	
	
	public void PlayClick()
	{
		Debug.Log("devlog--点击开始按钮");
		MyAdvertisementManager.OnShowNativeAds(3);//显示高级广告
		// The settings panel is closed and the click sound played before the scene change.
		if(Setting.activeSelf)
		{
			Setting.SetActive(false);
		}

		GameSounds.ButtonAudioSource.Play ();
		
		MASHApplication.LoadLevel("LevelSelection");

		AdInitializer.ShowStartButtonPressAdd ();//显示插屏广告
	}

	public void SettingClick()
	{
		Debug.Log("devlog--点击设置按钮");
		GameSounds.ButtonAudioSource.Play ();
		
		if(!Setting.activeSelf)
		{
			MyAdvertisementManager.OnShowNativeAds(5);//显示高级广告
			Setting.SetActive(true);
		}
	}

	public void BackClick()
	{
		GameSounds.ButtonAudioSource.Play ();
		Setting.SetActive(false);
	}
	public void SoundToggleClick()
	{
		GameSounds.ButtonAudioSource.Play ();
		
		Debug.Log ("value " + soundToggle.isOn);

		// Both sound keys are written together so that Start and InitSounds agree at the next
		// launch.
		if(soundToggle.isOn)
		{
			AudioListener.volume = 1;
			PlayerPrefs.SetInt("Sound", 0);
			SOff.SetActive(false);
			SOn.SetActive(true);
			PlayerPrefs.SetInt("GameSounds",0);
			
		}else{
			AudioListener.volume =0;
			PlayerPrefs.SetInt("Sound", 1);
			SOn.SetActive(false);
			SOff.SetActive(true);
			PlayerPrefs.SetInt("GameSounds",1);
		}

	}
	
	public void showFullNameScreen() 
	{
		Debug.Log("devlog--显示修改名字界面");
		MyAdvertisementManager.OnShowNativeAds(3);//显示高级广告
		EnterNameFullScreen.SetActive(true);
	}

	/// <summary>
	/// Passes the button's string straight to Application.OpenURL.
	/// </summary>
	public void openLink(string str)
	{
		Application.OpenURL(str);
	}
	
}
