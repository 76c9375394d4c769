/*
 * A scene component for trying the ad settings by hand. Start takes the shared handler and picks
 * GameComplete, and the button methods ask which ad type that event gives, advance every event at
 * once, or download a URL.
 */
using UnityEngine;
using System.Collections;
using System.IO;
public class AdvertisementSettingsReadTest : MonoBehaviour {

	public AdvertisementHandler Handler;
	public AdvertisementEventType AtEvent;
	public AdvertisementType AdShowingThisTime;
	public string FileData;

	public string url="http://images.earthcam.com/ec_metros/ourcams/fridays.jpg";



	void Start () 
	{
		Handler = AdvertisementHandler.GetInstance ();
		AtEvent = AdvertisementEventType.GameComplete;
	}

	public void GetOnlineFileDataButtonClick()
	{
		Debug.Log ("Get File");
		StartCoroutine (GetOnlineFileData ());
	}

	public IEnumerator GetOnlineFileData()
	{

		Debug.Log("File Data 1");
		WWW www = new WWW (url);
		
		// wait until the download is done
		yield return www;
		// Frees the request once the download has finished.
		www.Dispose();
		Debug.Log("File Data 2");
	}

	public void ShowAllAds()
	{
		Handler.ShowAllAds ();
	}

	public void TestAdToShowAtSelectedEvent()
	{

		AdShowingThisTime=Handler.GetAdTypeToShowAtAdEvent(AtEvent);

	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
