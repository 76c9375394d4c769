/*
 * Runs the sell point. While the tractor-trolley stays inside the trigger, a parking bar fills.
 * When it is full, both vehicles are locked in place, the camera switches to the selling view and
 * the level completes. WaitForStop repeats every 0.05 s while the vehicle is inside; leaving
 * cancels it and resets the bar.
 */
using UnityEngine;

public class SellingWheat : MonoBehaviour {

	public GameObject stopImageObj;
	public GameObject parking;
	public GameObject Shade;
	public GamePlayController gController;
	
	public bool isVehicleStop;
	
	public float parkingScale;
	
	public Transform TTralliPos;
	public Transform TralliPos;
	
	
	public GameObject sellingCamera;
	public GameObject MainCamera;
	
	public GameObject UnloadButton;
	public GameObject DisSelectButton;
	public GameObject DriveControlls;
	
	public GameObject SellMan;
	public GameObject SellPeople;
	public GameObject tractorTralliMan;
	
	public bool isWheatSell;
	

	void Start () {
		
		parking.SetActive (false);
		if (stopImageObj) {
			stopImageObj.transform.localScale = new Vector3 (parkingScale, 1, 1);
		}
		sellingCamera.SetActive (false);


		SellMan.SetActive (false);
		SellPeople.SetActive (false);
	}
	// Update is called once per frame
	void Update () {

	}
		
	void OnTriggerEnter(Collider other) {
		Debug.Log ("name " + other.name);
		if (other.CompareTag ("TractorTralli")) {
			parkingScale = 0;
			isVehicleStop = true;
			// Adding 0.01 per 0.05 s tick takes 100 ticks, about 5 s of staying inside, before the
			// sale starts.
			InvokeRepeating ("WaitForStop", 0.05f, 0.05f);			
		}
	}
	
	void WaitForStop(){
		parkingScale += 0.01f;
		if (parkingScale >= 1) {
			parkingScale = 0;

			parking.SetActive(false);
			isVehicleStop = false;
			CancelInvoke ("WaitForStop");
			gController.HideLastSelectedArrow();
			
			// Both bodies are made kinematic before they are moved, so physics does not push them
			// off the marks.
			gController.Tralli.GetComponent<Rigidbody>().isKinematic = true;
			gController.Tralli.GetComponent<Rigidbody>().useGravity = false;
			
			gController.TractorTralli.GetComponent<Rigidbody>().isKinematic = true;
			gController.TractorTralli.GetComponent<Rigidbody>().useGravity = false;
			
			
			gController.TractorTralli.transform.position = TTralliPos.transform.position;
			gController.TractorTralli.transform.rotation = TTralliPos.transform.rotation;

			gController.Tralli.transform.position = TralliPos.transform.position;
			gController.Tralli.transform.rotation = TralliPos.transform.rotation;

			sellingCamera.SetActive(true);
			MainCamera.SetActive(false);
			UnloadButton.SetActive(true);
			Shade.SetActive(false);
			DriveControlls.SetActive(false);

			DisSelectButton.SetActive(false);

			gController.ObjectiveText.text = "Congratulations . . . Level Upgraded ";
			// SellWheats shows the completion screen after 3.5 s, leaving the selling view on
			// screen until then.
			Invoke("SellWheats",3.5f);
			if(gController.SelectedLevelInfo.wheatTransport)
			{
				SellMan.SetActive(true);
			}
			SellPeople.SetActive(true);
			tractorTralliMan.SetActive(false);
		}
		
		// Runs on each tick before the bar is full; after completion isVehicleStop is false, so
		// the indicator stays hidden.
		if (isVehicleStop) {

			parking.SetActive(true);
			stopImageObj.transform.localScale = new Vector3 (parkingScale, 1, 1);
			
		}
	}
	
	void OnTriggerExit (Collider other){

		if (other.CompareTag ("TractorTralli")) {
			parking.SetActive(false);
			isVehicleStop = false;
			parkingScale = 0;
			CancelInvoke ("WaitForStop");
		}
	}

	public void SellWheats(){
		gController.ShowGameComplete();
	}


} 
