/*
 * Shows the level-select grid, where child 1 of each Levels entry is a lock overlay and child 2 is
 * a highlight. Start reads the saved LevelNo and lockFrom, highlights the saved level and locks
 * every index past lockFrom. Pressing an unlocked level saves it to PlayerPrefs for the next
 * scene.
 */
using UnityEngine;

public class SelectionUI : MonoBehaviour {
	
	public GameObject[] Levels; 
	public int LevelNo;
	public int lockFrom;
	
	public bool isSelectedHoverChange;
	
	
	public SoundController GameSounds;

	public GameObject Panel1;
	public GameObject Panel2;

	private void Start ()
	{
		
		PlayerPrefs.SetInt ("TotalLevels", MASHGameplaySettings.getTotalNoOfLevels());

		LevelNo = PlayerPrefs.GetInt ("LevelNo");
		// Missing keys read as 0, so a fresh install has level 0 selected and only level 0
		// unlocked.
		lockFrom = PlayerPrefs.GetInt ("lockFrom");


		
		if(PlayerPrefs.GetInt("GameSounds") == 0)
		{   
			AudioListener.volume = 1;
			
		}
		else{
			
			AudioListener.volume = 0;
			
			
		}

		Hover ();
		LockedLevels ();
		
	}
	
	public void Hover()
	{
		for(int i=0; i<Levels.Length;i++)
		{
			if(i== LevelNo)
			{
				
				Levels[i].transform.GetChild(2).gameObject.SetActive(true);

			}else{

				Levels[i].transform.GetChild(2).gameObject.SetActive(false);
			}	
			
		}
		
		
	}
	public void LockedLevels()
	{
		for(int i=0; i<Levels.Length;i++)
		{
			// Indices above lockFrom are locked: a lockFrom of 2 leaves 0, 1 and 2 open and locks
			// 3 onward.
			if(i > lockFrom)
			{
				
				Levels[i].transform.GetChild(1).gameObject.SetActive(true);
				
				
			}else{
				
				Levels[i].transform.GetChild(1).gameObject.SetActive(false);
			}	
			
		}
	}
	
	public void LevelBPressed(int LNo)
	{
		
		for(int i=0; i<Levels.Length;i++)
		{
			// A locked level is ignored here and in HoverCheck, so the saved level and the
			// highlight stay unchanged.
			if(i==LNo && !Levels[i].transform.GetChild(1).gameObject.activeSelf)
			{
				
				LevelNo = LNo;
				PlayerPrefs.SetInt ("LevelNo", LevelNo);
				Debug.Log ("selectedlevelNo " + LevelNo);
			}
		}
		
		HoverCheck (LNo);
		
	}
	
	private void HoverCheck(int lno)
	{
		if (!Levels [lno].transform.GetChild (1).gameObject.activeSelf) {
			for (int i=0; i<Levels.Length; i++) {
				if (i == lno) {
					
					Levels [i].transform.GetChild (2).gameObject.SetActive (true);
					
				} else {
					
					Levels [i].transform.GetChild (2).gameObject.SetActive (false);
				}	
				
			}
		}
		
	}
	
	public void NextClick()
	{
		MyAdvertisementManager.OnShowNativeAds(3);//显示高级广告
		Debug.Log("devlog--SelectionUI--NextClick");
		
		GameSounds.ButtonAudioSource.Play ();
		
		Debug.Log ("Level no is " + LevelNo);
		
		// LevelNo is not passed along; the next scene relies on the value LevelBPressed saved in
		// PlayerPrefs.
		MASHApplication.LoadLevel("GamePlay");
	}
	
	
	public void HomeClick()
	{
		Debug.Log("devlog--SelectionUI--HomeClick");
		MyAdvertisementManager.OnShowNativeAds(3);//显示高级广告
		
		GameSounds.ButtonAudioSource.Play ();
		MASHApplication.LoadLevel("MainMenu");
	}

	public void NextPanelClick(){
		Panel1.SetActive (false);
		Panel2.SetActive (true);
	}
	public void PrePanelClick(){
		
		Panel1.SetActive (true);
		Panel2.SetActive (false);
	}
}
