/*
 * Drives a tractor-mounted seed drill. While the tractor's attacher sits in this object's trigger,
 * the attach and up/down buttons appear. Attaching parents the drill under DrillAttacher and
 * freezes its rigidbody, and lowering it lets crop triggers be counted. Each counted crop raises
 * cropDrillCount and rescales statusBar toward MinCropsToDrill. On reaching that count once, the
 * level hands over to gController.ShowGameComplete after a delay. OnTriggerStay, the button
 * handlers and the crop counting all read the shared isDrillAttach and isDrillDown state.
 */
using UnityEngine;

public class DrillMachineController : MonoBehaviour {

	/// <summary>
	/// True between an attach click and the matching detach click; it picks which button set
	/// OnTriggerStay shows and which branch DrillAttachBtnClick takes.
	/// </summary>
	bool isDrillAttach;
	/// <summary>
	/// Set when the down animation is started, not when it finishes, and cleared by an up click or
	/// by detaching; crops are counted only while it is true.
	/// </summary>
	bool isDrillDown;
	public GameObject DrillMachine;
	public GameObject DrillAttacher;
	public GameObject close,open;
	public GameObject Machines;
	public GameObject drillAttachBtn;
	public GameObject drillUpDownBtn;
	public GameObject DrillConnector;	
	public GamePlayController gController;
	/// <summary>
	/// Mirrors cropDrillCount for FarmStatus; because MaxFarmStatus is a float, CurrentFarmStatus /
	/// MaxFarmStatus divides as floats and gives a fraction rather than 0.
	/// </summary>
	public int CurrentFarmStatus; 
	public float MaxFarmStatus = 100;
	public GameObject statusBar;
	public GameObject statusControll;
	public int cropDrillCount;
	public bool flag;
	
	void Start () {
		isDrillAttach = false;
		isDrillDown = false;
		flag = true;
		drillAttachBtn.SetActive (false);
		drillUpDownBtn.SetActive (false);
		statusControll.SetActive (false);
		close.SetActive (false);
		open.SetActive (false);
		gController.SelectedLevelInfo.EmptyCrops.SetActive(false);
		// In drill levels the progress bar starts yellow and empty (x scale 0), and MaxFarmStatus
		// comes from the level's MinCropsToDrill instead of the default 100.
		if (gController.SelectedLevelInfo.doesDrill) {
			gController.SelectedLevelInfo.EmptyCrops.SetActive(true);
			statusBar.GetComponent<UnityEngine.UI.Image> ().color = new Color (1f, 1f, 0f, 1f);
			CurrentFarmStatus = cropDrillCount;
			MaxFarmStatus = gController.SelectedLevelInfo.MinCropsToDrill;
			statusBar.transform.localScale = new Vector3 (0f, 1f, 1f);
		}
		DrillConnector.SetActive (false);
		// The drill first falls under gravity so it settles where it stands; DrillTankReset makes
		// it kinematic again half a second later.
		DrillMachine.GetComponent<Rigidbody> ().isKinematic = false;
		DrillMachine.GetComponent<Rigidbody> ().useGravity = true;
		Invoke ("DrillTankReset", 0.5f);
	}
	
	void OnTriggerEnter (Collider other){
	}

	/// <summary>
	/// Runs on every physics step while a collider overlaps, so button visibility is re-applied
	/// continually rather than only on entry. The UI shows only when the overlapping collider is
	/// tagged TAttacher and the tractor is the driven vehicle; driving any other vehicle hides it.
	/// </summary>
	void OnTriggerStay (Collider other){
		if (other.gameObject.CompareTag ("TAttacher") && gController.SelectedVehicle==gController.Tractor) 
		{
			if (!isDrillAttach) {
				drillAttachBtn.SetActive (true);
				close.SetActive (true);
				open.SetActive (false);
				drillUpDownBtn.SetActive (false);
				statusControll.SetActive (false);
			} 
			else {
				drillAttachBtn.SetActive (true);
				close.SetActive (false);
				open.SetActive (true);
				drillUpDownBtn.SetActive (true);
				if (gController.SelectedLevelInfo.doesDrill) {
					statusControll.SetActive (true);
				}
			}
		
		}
		else if(gController.SelectedVehicle != gController.Tractor)
		{
			drillAttachBtn.SetActive (false);
			drillUpDownBtn.SetActive (false);
			statusControll.SetActive (false);
		}
		// A crop counts only while the drill is down. Destroying the Collider component, not the
		// GameObject, stops that crop from triggering again, while its first child, switched on
		// here, stays visible.
		if (other.gameObject.CompareTag ("DrillCrop") && isDrillDown) {
			DrillCrops(other.gameObject);
			other.transform.GetChild(0).gameObject.SetActive(true);
			Destroy (other);
		} 
	}
	
	void DrillCrops(GameObject DCrop)
	{
		DrillCropStatus ();

	}
	
	/// <summary>
	/// Leaving the trigger hides the attach button only while nothing is attached, so an attached
	/// drill keeps its controls.
	/// </summary>
	void OnTriggerExit (Collider other){
		if (!isDrillAttach && other.gameObject.CompareTag ("TAttacher")) {
			drillAttachBtn.SetActive (false);
			if (gController.SelectedLevelInfo.doesDrill) {
				statusControll.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Toggles the attachment. Attaching snaps the drill to DrillConnector's position and rotation
	/// and parents it to DrillAttacher so it follows the tractor. It also makes the drill kinematic
	/// so physics no longer moves it.
	/// </summary>
	public void DrillAttachBtnClick(){
		if (!isDrillAttach) {

			isDrillAttach = true;
			DrillMachine.transform.parent=DrillAttacher.transform;
			DrillMachine.transform.position=DrillConnector.transform.position;
			DrillMachine.transform.rotation=DrillConnector.transform.rotation;
			DrillAttacher.GetComponent<Animation>().Play("DrillUpAnim");
			DrillConnector.SetActive (true);
			DrillMachine.GetComponent<Rigidbody>().isKinematic=true;
			DrillMachine.GetComponent<Rigidbody>().useGravity=false;
			// Extra guidance runs only for levels 3 and 11, read from PlayerPrefs LevelNo: new
			// objective text, arrow 16 and a level-specific map point.
			if (gController.SelectedLevelInfo.doesDrill) {
				if(PlayerPrefs.GetInt("LevelNo")==3)
				{
					gController.ObjectiveText.text="Now Start Sowing Your Field";
					gController.HideLastSelectedArrow();
					gController.EnableArrowWithIndex(16);//showing specific arrow
					gController.HideLastSelectedMapPoint();
					gController.EnableMapPointWithIndex(10);
				}
				if(PlayerPrefs.GetInt("LevelNo")==11)
				{
					gController.HideLastSelectedMapPoint();
					gController.ObjectiveText.text="Plant Rice Seeds In Both Lands With Drill Machine";
					gController.HideLastSelectedArrow();
					gController.EnableArrowWithIndex(16);//showing specific arrow
					gController.HideLastSelectedMapPoint();
					gController.EnableMapPointWithIndex(20);
				}
			}
		}
		else {
			// A raise or lower animation still playing is stopped first. The drill is then
			// parented back to Machines and dropped under gravity, as in Start.
			if(DrillAttacher.GetComponent<Animation>().IsPlaying ("DrillUpAnim") || DrillAttacher.GetComponent<Animation>().IsPlaying ("DrillDownAnim"))
			{
				DrillAttacher.GetComponent<Animation>().Stop();
			}
			isDrillAttach = false;
			DrillMachine.transform.parent=Machines.transform;
			isDrillDown = false;
			DrillConnector.SetActive (false);
			DrillMachine.GetComponent<Rigidbody>().isKinematic=false;
			DrillMachine.GetComponent<Rigidbody>().useGravity=true;
			Invoke ("DrillTankReset", 0.5f);
		}
	}
	
	void DrillTankReset()
	{
		DrillMachine.GetComponent<Rigidbody> ().isKinematic = true;
		DrillMachine.GetComponent<Rigidbody> ().useGravity = false;
		DrillAttacher.SetActive (true);
	}
	
	/// <summary>
	/// Clicks are ignored while either animation plays, so isDrillDown cannot flip halfway through
	/// a raise or lower.
	/// </summary>
	public void DrillUpDownClick(){
		if (!isDrillDown) {
			if (!DrillAttacher.GetComponent<Animation>().IsPlaying ("DrillDownAnim") && !DrillAttacher.GetComponent<Animation>().IsPlaying ("DrillUpAnim")) {
				DrillAttacher.GetComponent<Animation>().Play("DrillDownAnim");
				isDrillDown = true;
			}
		} 
		else if (!DrillAttacher.GetComponent<Animation>().IsPlaying ("DrillDownAnim") && !DrillAttacher.GetComponent<Animation>().IsPlaying ("DrillUpAnim")) {
			DrillAttacher.GetComponent<Animation>().Play("DrillUpAnim");
			isDrillDown = false;
		}
	}

	void DrillCropStatus(){
		// The crop just sown is counted first, so MinCropsToDrill 40 completes on the 40th crop.
		cropDrillCount++;
		CurrentFarmStatus = cropDrillCount;
		MaxFarmStatus = gController.SelectedLevelInfo.MinCropsToDrill;
		FarmStatus();
		Debug.Log ("CropsCultivated " + CurrentFarmStatus + " min crops to Cultivate " + MaxFarmStatus);
		// flag makes completion fire only once, however many crops are sown past the threshold.
		if (CurrentFarmStatus >= MaxFarmStatus && flag) {
			flag = false;
			gController.ObjectiveText.text="Congratulations . . . Level Upgraded ";
			Invoke ("DrillGameCompleted", 1f);
		}
	}

	void DrillGameCompleted()
	{
		gController.ShowGameComplete ();
	}

	/// <summary>
	/// Scales statusBar's x by CurrentFarmStatus / MaxFarmStatus; for example, 20 of 40 gives 0.5.
	/// Counts above the maximum leave the bar as it is, and reaching the maximum exactly pins it at
	/// 1.
	/// </summary>
	void FarmStatus(){
		Debug.Log ("CropsCultivated " + CurrentFarmStatus + " MaxFarmStatus " + MaxFarmStatus);
		if (CurrentFarmStatus <= MaxFarmStatus) {
			float percentage = CurrentFarmStatus / MaxFarmStatus;					
			if (statusBar) {
				statusBar.transform.localScale = new Vector3 (percentage, 1f, 1f);
			}
			if (CurrentFarmStatus >= MaxFarmStatus) {
				statusBar.transform.localScale = new Vector3 (1f, 1f, 1f);
			}
			Debug.Log ("percentage "+percentage);
		}
	}
}
