/*
 * Runs a plough that the tractor can hitch, lower and raise, and turns driving with it lowered
 * into field progress. Trigger callbacks show the attach and up/down buttons while the tractor's
 * attacher is in range. The button handlers reparent the plough and play the HullUpAnim and
 * HullDownAnim clips on HullAttacher. FixedUpdate adds progress only on hull levels while
 * isHullDown is set. Progress fills statusBar and completes the level once it passes the level's
 * MinHullTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class HullMachineController : MonoBehaviour {

	/// <summary>
	/// Toggled only by HullAttachBtnClick; OnTriggerStay uses it to choose between the attach state
	/// (close icon) and the detach state (open icon plus up/down button).
	/// </summary>
	bool isHullAttach;
	public bool isHullDown;
	public GameObject HullMachine;
	public GameObject HullAttacher;
	public GameObject close;
	public GameObject open;
	public GameObject Machines;
	public GameObject hullAttachBtn;
	public GameObject hullUpDownBtn;
	public GameObject HullConnector;
	public GamePlayController gController;
	public GameObject statusBar;
	public GameObject statusBarControll;
	public Sprite cultivatedImage;
	float CurrentFarmStatus;
	float MaxFarmStatus = 100;
	float TimeSpendOnTractorizing;
	public Timer TimerController;
	public GameObject DestroyParticl;
	/// <summary>
	/// Set true in Start and cleared the first time progress passes MinHullTime, so
	/// HullGameCompleted is scheduled only once.
	/// </summary>
	public bool flag;

	// Use this for initialization
	void Start () {
		close.SetActive (false);
		open.SetActive (false);
		isHullAttach = false;
		isHullDown = false;
		flag = true;
		
		hullAttachBtn.SetActive (false);
		hullUpDownBtn.SetActive (false);
		HullConnector.SetActive (false);

		// The plough starts as a free physics body so it can settle onto the ground; HullTankReset
		// freezes it half a second later.
		HullMachine.GetComponent<Rigidbody> ().isKinematic = false;
		HullMachine.GetComponent<Rigidbody> ().useGravity = true;

		statusBarControll.SetActive(false);

		Invoke ("HullTankReset",0.5f);

		if (DestroyParticl) {
			DestroyParticl.SetActive (false);
		}
		
		// The field is hidden on every level and shown again only on hull levels.
		gController.SelectedLevelInfo.Field.SetActive(false);
	
		if (gController.SelectedLevelInfo.doesHull) {
			
			gController.SelectedLevelInfo.Field.SetActive(true);
			gController.isTruckDriveModeEnabled = true;

			CurrentFarmStatus = 0;
			// MaxFarmStatus starts at 100 but is replaced by the level's target here, and again on
			// each cultivating step in FixedUpdate.
			MaxFarmStatus =  gController.SelectedLevelInfo.MinHullTime;
			statusBar.transform.localScale = new Vector3 (CurrentFarmStatus, 1, 1);
			
		}
	}

	void OnTriggerStay (Collider other){
		// Only the tractor may use the plough. When detached, it shows the attach button in its
		// close state. When attached, it shows the open state and the up/down button, plus the
		// progress bar on hull levels.
		if (other.gameObject.CompareTag ("TAttacher") && gController.SelectedVehicle == gController.Tractor) {
			if (!isHullAttach) {
				hullAttachBtn.SetActive (true);
				close.SetActive (true);
				open.SetActive(false);
				hullUpDownBtn.SetActive (false);
				statusBarControll.SetActive(false);
			} else{
				hullAttachBtn.SetActive (true);
				close.SetActive (false);
				open.SetActive(true);
				hullUpDownBtn.SetActive (true);
				if(gController.SelectedLevelInfo.doesHull){
					statusBarControll.SetActive(true);
				}
			}
		} else if (gController.SelectedVehicle != gController.Tractor) {
			hullAttachBtn.SetActive (false);
			hullUpDownBtn.SetActive (false);
			statusBarControll.SetActive(false);

		}
		// Reparents the particle object to the raw-material object touching the plough, so it
		// moves with that object.
		if (other.CompareTag ("rawMaterial") && DestroyParticl) {
			DestroyParticl.transform.parent = other.gameObject.transform;
		}
	}

	void OnTriggerExit(Collider other){
		// An attached plough moves with the attacher, so its buttons stay shown; they are hidden
		// only when a detached plough loses the attacher.
		if (!isHullAttach && other.gameObject.CompareTag ("TAttacher")) {
			hullAttachBtn.SetActive(false);
			
			if(gController.SelectedLevelInfo.doesHull){
				statusBarControll.SetActive(false);
			}
		}
	}

	public void HullAttachBtnClick (){
		if (!isHullAttach) {
			isHullAttach = true;
			// Parenting to the attacher and snapping to HullConnector's pose makes the plough
			// follow the tractor; kinematic mode keeps physics from pulling it away.
			HullMachine.transform.parent = HullAttacher.transform;
			HullMachine.transform.position = HullConnector.transform.position;
			HullMachine.transform.rotation = HullConnector.transform.rotation;
			// The plough is hitched raised, so isHullDown stays false until the player lowers it.
			HullAttacher.GetComponent<Animation>().Play("HullUpAnim");
			HullConnector.SetActive(true);
			HullMachine.GetComponent<Rigidbody> ().isKinematic=true;
			HullMachine.GetComponent<Rigidbody> ().useGravity = false;

			if(gController.SelectedLevelInfo.doesHull){
				// Levels 1 and 10 also update the objective text and guidance markers; the numbers
				// are indices passed to gController's arrow and map-point methods.
				if(PlayerPrefs.GetInt("LevelNo") == 1)
				{
					gController.ObjectiveText.text = "Now Plough Your Fields";

					gController.HideLastSelectedMapPoint();
					gController.HideLastSelectedArrow();
				
					Debug.Log ("Level No 1 Hull Button Clicked");
					gController.EnableArrowWithIndex (16);
					gController.EnableMapPointWithIndex(5);
					
				}
				if(PlayerPrefs.GetInt("LevelNo") == 10)
				{
					gController.ObjectiveText.text = "Congratulations. You Have Acquired Another Land. Now Plough On Both Lands";
					gController.HideLastSelectedArrow();
				
					Debug.Log ("Level No 10 Hull Button Clicked");
					gController.HideLastSelectedMapPoint();
					gController.EnableArrowWithIndex(16);
					gController.EnableMapPointWithIndex(19);
				}
			}
		}else{
			isHullAttach = false;
			// Returning the plough under Machines and clearing isHullDown stops FixedUpdate from
			// counting progress.
			HullMachine.transform.parent = Machines.transform;
			isHullDown = false;
			// A lowering still pending would set isHullDown on the detached plough.
			CancelInvoke ("DownCutter");
			if(HullAttacher.GetComponent<Animation>().IsPlaying("HullUpAnim") || HullAttacher.GetComponent<Animation>().IsPlaying("HullDownAnim")){
				HullAttacher.GetComponent<Animation>().Stop();
			}
			HullConnector.SetActive(false);
			// The plough falls under gravity for 0.5 s, then HullTankReset freezes it where it
			// landed.
			HullMachine.GetComponent<Rigidbody> ().isKinematic=false;
			HullMachine.GetComponent<Rigidbody> ().useGravity = true;

			Invoke ("HullTankReset",0.5f);
		}
		
	}
	void HullTankReset(){
		HullMachine.GetComponent<Rigidbody> ().isKinematic=true;
		HullMachine.GetComponent<Rigidbody> ().useGravity = false;
		HullAttacher.SetActive(true);
	}

	public void HullUpDownClick (){
		if (!isHullDown) {
			// Clicks are ignored while either lift clip is playing, so a raise and a lower never
			// overlap.
			if(!HullAttacher.GetComponent<Animation>().IsPlaying("HullDownAnim")
			   && !HullAttacher.GetComponent<Animation>().IsPlaying("HullUpAnim")){
				HullAttacher.GetComponent<Animation>().Play("HullDownAnim");
				// isHullDown is set 0.8 s after lowering starts, so nothing counts while the
				// plough is still moving down.
				Invoke ("DownCutter",0.8f);
				
			}
			
		} else {
			if(!HullAttacher.GetComponent<Animation>().IsPlaying("HullDownAnim")
			   && !HullAttacher.GetComponent<Animation>().IsPlaying("HullUpAnim")){
				HullAttacher.GetComponent<Animation>().Play("HullUpAnim");
				// Raising clears isHullDown at once, so progress stops as soon as the lift begins.
				isHullDown = false;
				
			}
		}
	}

	void DownCutter(){
		isHullDown = true;
	}

	void FixedUpdate(){
		if (gController.SelectedLevelInfo.doesHull && isHullDown) {
			
			// In FixedUpdate, Time.deltaTime is the fixed step, so ForwordMotion is the distance
			// the target vehicle covers in this step.
			float speed = gController.VehiclesController.GetComponent<EVP.VehicleStandardInput> ().target.GetComponent<EVP.VehicleController> ().speed;
			float ForwordMotion = speed * Time.deltaTime;
		
			// The cultivator is looked up by tag on every physics step; its isCultivating flag
			// decides whether this step counts.
			GameObject TractorPulling =  GameObject.FindGameObjectWithTag("Cultivator");
			Cultivate Cultivat = TractorPulling.GetComponent<Cultivate>();
			if (Cultivat.isCultivating) {
				
				// The bar value is taken before this step's increment, so it trails the total by
				// one step.
				CurrentFarmStatus = TimeSpendOnTractorizing;
				MaxFarmStatus =  gController.SelectedLevelInfo.MinHullTime;

				// Progress is distance, not seconds. At speed 5 and a 0.02 s step it grows by 0.1
				// per step, so a MinHullTime of 100 takes 1000 steps, about 20 s of steady
				// cultivating.
				TimeSpendOnTractorizing += ForwordMotion;
				
			
				if(TimeSpendOnTractorizing > gController.SelectedLevelInfo.MinHullTime && flag){				
					flag = false;
					gController.ObjectiveText.text = "Congratulations . . . Level Upgraded ";
					Debug.Log ("Hull Level Complete !!! ");
					Invoke ("HullGameCompleted",1f);
				}
			}
			// The bar is refreshed on every step while the plough is down, even when not
			// cultivating.
			FarmStatus();
		}
	}
	void HullGameCompleted(){
		gController.ShowGameComplete();
	}
	void FarmStatus(){
		if (CurrentFarmStatus <= MaxFarmStatus) {
			
			// Bar width is the fraction of the target reached, e.g. 30 of 120 gives 0.25; once the
			// value passes the target this block is skipped and the bar keeps its last width.
			float Percentage = (CurrentFarmStatus / MaxFarmStatus);
			if (statusBar) {
				statusBar.transform.localScale = new Vector3 (Percentage, 1, 1);
			}
			if (CurrentFarmStatus >= MaxFarmStatus) {
				
				statusBar.transform.localScale = new Vector3(1, 1, 1);
			}
		}
	}



}

/// <summary>
/// Serializable, so Unity saves and shows each level's settings in the Inspector; the selected
/// level is read through gController.SelectedLevelInfo.
/// </summary>
[System.Serializable]

public class LevelInfo{
	
	public GameObject Crops;

	public bool doesCultivates;
	public float MinCropsToCultivate;
	
	public GameObject Field;
	
	/// <summary>
	/// Turns on the field, the progress bar and plough progress in this controller.
	/// </summary>
	public bool doesHull;
	/// <summary>
	/// Progress target for ploughing, compared with the accumulated speed-times-step total rather
	/// than elapsed seconds.
	/// </summary>
	public float MinHullTime;
	
	public bool dropWheatStorageHouse;
	
	public GameObject EmptyCrops;
	
	public bool  doesDrill;
	public float MinCropsToDrill;
	public bool animalsTransport;
	
	public GameObject MudGreenCrops;
	public bool doesWater;
	public float MinCropsToWater;

	public GameObject GreenCrops;
	public bool doesSpray;
	public float MinCropsToSpray;
	public bool assetsTransport;
	
	public bool cultivateAndStore;
	

	public bool wheatTransport;

	public Transform playerPosition;

	public float LevelFuel;
	public string LevelText;
	public Transform TransportPosition;
		
}
