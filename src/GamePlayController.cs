/*
 * Runs one gameplay level. Start reads LevelNo from PlayerPrefs, activates only that level's Field
 * and takes its LevelInfo flags to set up the first objective, arrow and map point.
 * SelectingVehicleHelp then advances the guidance by vehicle index, while other scripts call the
 * marker helpers, ShowGameComplete and OutOfFuel. LastSelectedArrow and LastSelectedMapPoint let
 * each step hide the previous marker before showing the next. Pause, completion and out-of-fuel
 * freeze play by setting Time.timeScale near zero, and the resume, restart, next and home buttons
 * set it back to 1.
 */
using UnityEngine;
using EVP;
using UnityEngine.SceneManagement;

public class GamePlayController : MonoBehaviour {

	public int LevelNo;
	int lockFrom;
	public LevelInfo[] Levels;
	public LevelInfo SelectedLevelInfo;
	public UnityEngine.UI.Text coinsText;
	public GameObject GameCompleteController;
	public GameObject GameOverController;
	public UnityEngine.UI.Text ObjectiveText;
	public GameObject PausedController;
	public GameObject OutOfFuelController; 
	public Timer TimerController;
	public GameObject Tralli;
	public GameObject TractorTralli;
	public GameObject Tractor;
	public GameObject Threshor;
	public EVP.VehicleManager VehiclesController;
	public bool isTruckDriveModeEnabled;
	public Transform ThreshorPositionForWheat;
	public Transform CutterPositionForWheat;
	public GameObject ShadePositionForWheat;
	public GameObject Cutter;
	
	public GameObject BlackOut;
	public GameObject truckAnimals;	
	public GameObject AnimalsPickPlace;
	public GameObject WheatStorePlace;
	public GameObject SellCityPlace;
	public bool track;
	
	public GameObject truckAssets;	
	public GameObject AssetsPickPlace;
	public GameObject tralliParticle;

	public GameObject truckWheatBags;	
	public GameObject WheatBagsPickPlace;
	public GameObject[] Arrows;
	public TextMesh UserNameText;
	public SoundController GameSounds;
	public GameObject loading;
	public GameObject HarvestMenu;
	public GameObject HarvestStat;
	public GameObject HelpingArt;

	[SerializeField]
	public GameObject[] MapPoints;

	/// <summary>
	/// Holds -1 until the first EnableArrowWithIndex records an index.
	/// </summary>
	public int LastSelectedArrow = -1;
	/// <summary>
	/// Defaults to 0, the first map point, until EnableMapPointWithIndex records another.
	/// </summary>
	int LastSelectedMapPoint;
	public Material[] CropMaterials;
	public Texture WheatTexture, RiceTexture;
	public GameObject Manual;
	//被选择的车
	public GameObject SelectedVehicle;
	void Awake(){
	}

	void Start () {
		// All markers start hidden, so the only ones visible are those the level setup enables
		// afterward.
		if (MapPoints != null) {
			for (int i = 0; i < (MapPoints.Length); i++) {
				if (MapPoints [i] != null) {
					MapPoints [i].SetActive (false);
				}
			}
		}
		if (Arrows != null) {
			for (int i = 0; i < Arrows.Length; i++) {
				if(Arrows [i] != null) {
					Arrows [i].SetActive (false);
				}
			}
		}
		// A stored GameSounds of 0, which is also what an absent key returns, means sound on; any
		// other value mutes the global listener.
		if (PlayerPrefs.GetInt ("GameSounds") == 0) {
			AudioListener.volume = 1f;
		} else {
			AudioListener.volume = 0f;
		}
		loading.SetActive (false);
		HelpingArt.SetActive (false);
		LevelNo = PlayerPrefs.GetInt ("LevelNo");
		string username = PlayerPrefs.GetString ("UserName");
		UserNameText.text = username + string.Empty;
		InitValues ();
		InitLevels ();
		// Levels below 10 give the shared crop materials the wheat texture and later levels the
		// rice one, which changes every renderer that uses those materials.
		for (int i = 0; i < CropMaterials.Length; i++) {
			if (PlayerPrefs.GetInt("LevelNo") < 10){
				CropMaterials [i].mainTexture = WheatTexture;
			}
			else {
				CropMaterials [i].mainTexture = RiceTexture;
			}
		}
	}

	public void yesClick(){
		HelpingArt.SetActive (false);
		Manual.SetActive (true);
	}

	public void ComeInScene(){
		Debug.Log ("ttd: ComeInScene");
		HelpingArt.SetActive (false);
	}

	/// <summary>
	/// Switches control to the vehicle at index, then takes the vehicle actually driven from
	/// VehicleStandardInput.target. It sends that vehicle StartComsumption, and DontRequireReceiver
	/// lets a vehicle with no handler ignore the message.
	/// </summary>
	public void SelectingVehicle(int index){
		Debug.Log("tolo--上车选择的车是："+index);
		MyAdvertisementManager.OnShowNativeAds(5);
		VehiclesController.SelectVehicle (index);
		SelectedVehicle = VehiclesController.GetComponent<VehicleStandardInput>().target.gameObject;
		SelectedVehicle.SendMessage ("StartComsumption", SendMessageOptions.DontRequireReceiver);
		SelectingVehicleHelp (index);
	}

	/// <summary>
	/// Each level flag is checked separately, so when several flags match the same index, every
	/// matching branch runs in order and the last one sets ObjectiveText.
	/// </summary>
	public void SelectingVehicleHelp(int index){
		if (SelectedLevelInfo.doesCultivates) {
			if(index==1)
			{
			ObjectiveText.text="Attach Cutter with Harvest";
				HideLastSelectedArrow();
				EnableArrowWithIndex (0);
				HideLastSelectedMapPoint();
				EnableMapPointWithIndex (1);
			}
		}
		if (SelectedLevelInfo.doesHull) {
			if(index==2)
			{
				HideLastSelectedArrow();
				EnableArrowWithIndex (5);
				HideLastSelectedMapPoint();
				EnableMapPointWithIndex (4);
				ObjectiveText.text="Attach Blade at the back of Tractor";
			}
		}
		if (SelectedLevelInfo.dropWheatStorageHouse) {//and zero
			if(index==0)
			{
			ObjectiveText.text="Find harvestor and take your tralli under harvestor pipe";
				HideLastSelectedArrow();
				EnableArrowWithIndex (8);
				HideLastSelectedMapPoint();
				EnableMapPointWithIndex (7);
			}
		}
		if (SelectedLevelInfo.doesDrill) {
			if(index==2)
			{
			ObjectiveText.text="Attach Drill Machine with Tractor";
				HideLastSelectedArrow();
				EnableArrowWithIndex (4);
				HideLastSelectedMapPoint();
				EnableMapPointWithIndex (9);
			}
		}
		if (SelectedLevelInfo.animalsTransport) {//and zero
			if(index==0)
			{
			ObjectiveText.text="Find Red Spot and Load Animals in Trolly";
				HideLastSelectedArrow();
				EnableArrowWithIndex (12);
				HideLastSelectedMapPoint();
				EnableMapPointWithIndex (11);
			}
		}
		if (SelectedLevelInfo.doesWater) {
			if(index==2)
			{
			ObjectiveText.text="Attach Water Tank with Tractor";
				HideLastSelectedArrow();
				EnableArrowWithIndex (3);
				HideLastSelectedMapPoint();
				EnableMapPointWithIndex (12);
			}
		}
		if (SelectedLevelInfo.doesSpray) {
			if(index==2)
			{
			ObjectiveText.text="Attach Chemical Spray Machine with Tractor";
				HideLastSelectedArrow();
				EnableArrowWithIndex (2);
				HideLastSelectedMapPoint();
				EnableMapPointWithIndex (13);
			}
		}
		if (SelectedLevelInfo.assetsTransport) {//and zero
			if(index==0)
			{
			ObjectiveText.text="Find Red Spot and Load Hay Stock in Trolly";
				HideLastSelectedArrow();
				EnableArrowWithIndex (11);
				HideLastSelectedMapPoint();
				EnableMapPointWithIndex (16);
			}
		}
		// For cultivateAndStore, index 1 shows the harvest menu and stats and index 0 hides them.
		// Level 8 replaces the index-0 objective and arrow.
		if (SelectedLevelInfo.cultivateAndStore) {
			if(index==1)
			{
			ObjectiveText.text="Attach Cutter with Harvest";
				HideLastSelectedArrow();
				EnableArrowWithIndex (0);
				DisableMapPointWithIndex (0);
				HarvestMenu.SetActive (true);
				HarvestStat.SetActive (true);
			}
			if(index==0)
			{
			ObjectiveText.text="Drive Trolly Under the Harvest Pipe and Fill Your Trolly with Wheat";
				Debug.Log ("Trally is being called");
				HideLastSelectedArrow();
				EnableArrowWithIndex (7);
				EnableMapPointWithIndex (8);
				Debug.Log ("Map Point 8 is being called");
				if(LevelNo==8){
					ObjectiveText.text="Store your trally to wheat house";
					HideLastSelectedArrow();
					EnableArrowWithIndex (9);
				}
				HarvestMenu.SetActive (false);
				HarvestStat.SetActive (false);
			}
		}
		if (SelectedLevelInfo.wheatTransport) {//and zero
			if(index==0)
			{
			ObjectiveText.text="Find Red Spot and Load Wheat Bags in Trolly";
				HideLastSelectedArrow();
				EnableArrowWithIndex (10);
				HideLastSelectedMapPoint();
				EnableMapPointWithIndex (18);
			}
		}
	}

	/// <summary>
	/// Disables the currently targeted vehicle, stops its fuel drain by message and clears
	/// SelectedVehicle, which DrillMachineController compares against Tractor.
	/// </summary>
	public void StoppingVehicle(){
		Debug.Log("tolo--下车Stopping vehicles");
		MyAdvertisementManager.OnShowNativeAds(5);
		VehiclesController.DisableVehicle (VehiclesController.GetComponent<VehicleStandardInput>().target);
		SelectedVehicle.SendMessage ("StopComsumption", SendMessageOptions.DontRequireReceiver);
		SelectedVehicle = null;
	}
	
	void InitValues(){
		WheatBagsPickPlace.SetActive (false);
		truckWheatBags.SetActive (false);
		tralliParticle.SetActive (false);
		AssetsPickPlace.SetActive (false);
		SellCityPlace.SetActive (false);
		WheatStorePlace.SetActive (false);
		truckAssets.SetActive (false);
		AnimalsPickPlace.SetActive(false);
		truckAnimals.SetActive(false);
		ShadePositionForWheat.SetActive (false);
		OutOfFuelController.SetActive (false);
		GameOverController.SetActive (false);
		GameCompleteController.SetActive (false);
		PausedController.SetActive (false);
		isTruckDriveModeEnabled = false;
	}

	/// <summary>
	/// ind must lie within MapPoints. It is recorded even when that slot is null, so the next
	/// HideLastSelectedMapPoint targets it.
	/// </summary>
	public void EnableMapPointWithIndex(int ind){
		if (MapPoints [ind] != null) {
			MapPoints [ind].SetActive (true);
		} 
		LastSelectedMapPoint = ind;
	}

	public void EnableArrowWithIndex(int ind){
		if (Arrows [ind] != null) {
			Arrows [ind].SetActive (true);
		}
		LastSelectedArrow = ind;
	}

	public void DisableArrowWithIndex(int ind){
		if (Arrows [ind] != null) {
			Arrows [ind].SetActive (false);
		}
	}

	/// <summary>
	/// Hides the arrow recorded by the last EnableArrowWithIndex; DisableArrowWithIndex does not
	/// change that record.
	/// </summary>
	public void HideLastSelectedArrow(){
		if (Arrows [LastSelectedArrow] != null) {
			Debug.Log("Last Arrow : "+Arrows[LastSelectedArrow]);
			Arrows [LastSelectedArrow].SetActive (false);
		}
	}

	public void ShowSpecificArrow(){
		EnableArrowWithIndex (16);
	}

	public void HideSpecificArrow(){
		DisableArrowWithIndex (16);
	}

	public void DisableMapPointWithIndex(int ind){
		if (MapPoints [ind] != null) {
			MapPoints [ind].SetActive (false);
		}
	}

	public void HideLastSelectedMapPoint(){
		if (MapPoints [LastSelectedMapPoint] != null) {
			MapPoints [LastSelectedMapPoint].SetActive (false);
		}
	}
	
	/// <summary>
	/// Sets the opening objective from the level flags. The checks are independent, so with several
	/// flags set, the later text and markers are applied on top of the earlier ones.
	/// </summary>
	void InitStartingHelp(){
		if (SelectedLevelInfo.doesCultivates) {
			ObjectiveText.text="Go and Drive Harvester";
			EnableArrowWithIndex(1);
			EnableMapPointWithIndex (0);
		}
		if (SelectedLevelInfo.doesHull) {
			EnableMapPointWithIndex (3);
			EnableArrowWithIndex (6);
			ObjectiveText.text="Go and Drive Tractor";
		}
		if (SelectedLevelInfo.dropWheatStorageHouse) {
			ObjectiveText.text="Go and Drive Tractor Trolly";
			EnableArrowWithIndex(7);
			EnableMapPointWithIndex (6);
			Debug.Log ("Tractor Trallu Also");
			// track makes this level-8 step run once, hiding arrow 7 right after it was shown
			// while LastSelectedArrow stays 7.
			if (LevelNo==8 && !track) {
				DisableArrowWithIndex (7);
				track = true;
			}
		}
		if (SelectedLevelInfo.doesDrill) {
			ObjectiveText.text="Go and Drive Tractor";
			EnableArrowWithIndex(6);
			EnableMapPointWithIndex (3);
		}
		if (SelectedLevelInfo.animalsTransport) {
			ObjectiveText.text="Go and Drive Tractor Trolly";
			EnableArrowWithIndex(7);
			EnableMapPointWithIndex (6);
		}
		if (SelectedLevelInfo.doesWater) {
			ObjectiveText.text="Go and Drive Tractor";
			EnableArrowWithIndex(6);
			EnableMapPointWithIndex (3);
		}
		if (SelectedLevelInfo.doesSpray) {
			ObjectiveText.text="Go and Drive Tractor";
			EnableArrowWithIndex(6);
			EnableMapPointWithIndex (3);
		}
		if (SelectedLevelInfo.assetsTransport) {
			ObjectiveText.text="Go and Drive Tractor Trolly";
			EnableArrowWithIndex(7);
			EnableMapPointWithIndex (6);
		}
		if (SelectedLevelInfo.cultivateAndStore) {
			ObjectiveText.text="Go and Drive Harvester";
			EnableArrowWithIndex(1);
			DisableMapPointWithIndex (6);
		}
		if (SelectedLevelInfo.wheatTransport) {
			ObjectiveText.text="Go and Drive Tractor Trolly";
			EnableArrowWithIndex(7);
			EnableMapPointWithIndex (6);
		}
	}

	/// <summary>
	/// Activates only the Field at position LevelNo and selects its LevelInfo, so LevelNo must be a
	/// valid index into Levels.
	/// </summary>
	void InitLevels(){
		UnityEngine.Debug.Log ("ttd: InitLevels");
		for (int i = 0; i < Levels.Length; i++) {
			LevelInfo LvlInfo = Levels [i];
			if (i != LevelNo) {
				if (LvlInfo.Field != null) {
					LvlInfo.Field.SetActive (false);
				}
			} 
			else {						
				LvlInfo.Field.SetActive (true);
			}
		}
		SelectedLevelInfo = Levels [LevelNo];
		ObjectiveText.text = SelectedLevelInfo.LevelText;	
		InitStartingHelp ();
		// Levels that drop wheat at the storage house without cultivateAndStore move the threshing
		// machine and the cutter to preset wheat positions and show the shade.
		if (SelectedLevelInfo.dropWheatStorageHouse && !SelectedLevelInfo.cultivateAndStore) {
			Threshor.transform.position = ThreshorPositionForWheat.position;
			Threshor.transform.rotation = ThreshorPositionForWheat.rotation;
			Cutter.transform.position = CutterPositionForWheat.position;
			Cutter.transform.rotation = CutterPositionForWheat.rotation;
			ShadePositionForWheat.SetActive (true);
		}
		// Any of the three transport flags places SellCityPlace at the level's TransportPosition
		// when one is assigned.
		bool TruckPositionTransport = false;
		if (SelectedLevelInfo.animalsTransport) {
			TruckPositionTransport=true;
			AnimalsPickPlace.SetActive(true);
		} 
		if (SelectedLevelInfo.assetsTransport) {
			TruckPositionTransport=true;
			AssetsPickPlace.SetActive(true);
		} 
		if (SelectedLevelInfo.wheatTransport) {
			TruckPositionTransport=true;
			WheatBagsPickPlace.SetActive(true);
		}
		if (TruckPositionTransport && SelectedLevelInfo.TransportPosition) {
			SellCityPlace.transform.position = SelectedLevelInfo.TransportPosition.position;
			SellCityPlace.transform.rotation = SelectedLevelInfo.TransportPosition.rotation;
		}
	}
	
	void initPlayerPosition(GameObject player){
		if (SelectedLevelInfo != null && player) {
			player.transform.position = SelectedLevelInfo.playerPosition.position;
			player.transform.rotation = SelectedLevelInfo.playerPosition.rotation;
		}
	}

	/// <summary>
	/// Adds 300 coins to the saved total, then opens the completion screen one second later.
	/// </summary>
	public void ShowGameComplete(){
		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + 300);
		Debug.Log ("Coins now are = " + PlayerPrefs.GetInt ("TotalCoins"));
		Invoke ("FinalGameComplete", 1f);
	}

	public void FinalGameComplete(){
		Debug.Log("tolo--GamePlayController--完成关卡FinalGameComplete");
		MyAdvertisementManager.OnShowNativeAds(5);
		
        // Unlocks the next level. lockFrom advances by one only when it has not passed this level
        // and this is not the last level. For example, with TotalLevels 12, LevelNo 5 and lockFrom
        // 5, lockFrom becomes 6; replaying level 3 afterward leaves it at 6.
        lockFrom = PlayerPrefs.GetInt("lockFrom");
        Debug.Log("lockFrom = " + lockFrom + " , levelNo = " + LevelNo);
        if (lockFrom <= LevelNo && LevelNo < (PlayerPrefs.GetInt("TotalLevels") - 1))
        {
            lockFrom = lockFrom + 1;
            PlayerPrefs.SetInt("lockFrom", lockFrom);
		}
		// Appends the text 300 to whatever coinsText already shows.
		coinsText.text+="300";
		GameCompleteController.SetActive (true);
		// A tiny positive timeScale stops visible motion; it stays until a button sets it back to
		// 1.
		Time.timeScale = 0.000001f;
	}

	public void GameOver(){
		GameOverController.SetActive (true);
	}

	public void OutOfFuel(){
		OutOfFuelController.SetActive (true);
		Time.timeScale = 0.000001f;
		AdInitializer.ShowGameFaillScreenAdd();
	}

	public void TimesUp(){
		
	}

	public void PausedClick(){
		Debug.Log("tolo--点击暂停按钮");
		MyAdvertisementManager.OnShowNativeAds(10);
		GameSounds.ButtonAudioSource.Play ();
		Time.timeScale = 0.0000001f;
		PausedController.SetActive (true);
		AdInitializer.ShowGamePausedAdd();
	}
	
	public void ResumedClick(){
		GameSounds.ButtonAudioSource.Play ();
		Time.timeScale = 1f;
		PausedController.SetActive (false);
	}
	
	/// <summary>
	/// timeScale is global and survives scene loads, so it is reset to 1 before reloading.
	/// </summary>
	public void RestartClick(){
		 loading.SetActive (true);
		GameSounds.ButtonAudioSource.Play ();
		Time.timeScale = 1f;
		MASHApplication.LoadLevel ("GamePlay");
	}
	
	public void NextClick(){
		Debug.Log("tolo--GamePlayController--NextClick");
		loading.SetActive (true);
		GameSounds.ButtonAudioSource.Play ();
		Time.timeScale = 1f;
		// Clamped to the last level. With TotalLevels 12, LevelNo 11 stays 11, so Next replays the
		// final level. The result is saved to PlayerPrefs because Start reads it back after the
		// reload.
		LevelNo++;
		if (LevelNo > (PlayerPrefs.GetInt ("TotalLevels")-1)) {
			LevelNo = (PlayerPrefs.GetInt ("TotalLevels")-1);
		}
		Debug.Log ("Starting Level No " + LevelNo + " On Next Button Click");
		PlayerPrefs.SetInt ("LevelNo",LevelNo);
		MASHApplication.LoadLevel ("GamePlay");
	}
	
	public void HomeClick(){
		Debug.Log("tolo--GamePlayController--HomeClick");
		MyAdvertisementManager.OnShowNativeAds(3);
		loading.SetActive (true);
		GameSounds.ButtonAudioSource.Play ();
		Time.timeScale = 1f;
		MASHApplication.LoadLevel ("LevelSelection");

		AdInitializer.ShowBackToMainMenuScreenAdd();
	}
}
