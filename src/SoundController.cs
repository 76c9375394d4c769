/*
 * Creates the button click AudioSource that the menu scripts play. On its first Start in a run, it
 * also makes a one-time banner ad call guarded by a static flag.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	[HideInInspector]
	public AudioSource ButtonAudioSource;
	public AudioClip ButtonAudioClip;

	
	// Use this for initialization
	void Start () {


		Debug.Log(  "devlog--SoundController--Start:"+MyAdvertisementManager.isFirstInGame);
		if(MyAdvertisementManager.isFirstInGame)
		{
			MyAdvertisementManager.OnShowBannerAds(false);
			MyAdvertisementManager.isFirstInGame =false;
		}
		
		// With no clip assigned, ButtonAudioSource is left unset.
		if(ButtonAudioClip)
		{
			ButtonAudioSource = CreateAudioSource(ButtonAudioClip, gameObject);		
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public AudioSource CreateAudioSource(AudioClip clip, GameObject gameObject)
	{
		
		// The source is added to the given object with no play on awake, no looping and linear
		// distance rolloff.
		AudioSource MyAudioSource = gameObject.AddComponent<AudioSource>();
		MyAudioSource.clip = clip;
		MyAudioSource.playOnAwake = false;
		MyAudioSource.loop = false;
		MyAudioSource.rolloffMode = AudioRolloffMode.Linear;
		MyAudioSource.Stop();
		return MyAudioSource; 
		
	}
}
