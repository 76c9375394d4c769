/*
 * Fills a trolley with wheat from the harvester pipe. Loading starts when a tralliBody collider
 * enters while the CropCutter's pipe is out and the count is under 100. Particles appear after 0.5
 * s and LoadTralli adds one unit every 0.15 s; leaving the trigger cancels both. WheatStatus turns
 * the count into the bar width and the wheat mesh's height and opacity, and stops loading at
 * totalWheat.
 */
using UnityEngine;

public class PipeController : MonoBehaviour {
	
	public  CropCutter cropCutterController;

	public GameObject Particlup;	
	public float totalWheat;
	public float CurrentWheat;	
	public GameObject TralliWheatStatus;
	public GameObject TralliWheatStatusBg;
	public GameObject TralliWheat;

	public GameObject Anim;
	// Use this for initialization

	void Start () {

		if (Particlup) {
			Particlup.SetActive (false);
		}
		TralliWheatStatus.SetActive (false);
		TralliWheatStatusBg.SetActive (false);

		TralliWheatStatus.transform.localScale = new Vector3 (0, 1, 1);
		// The wheat mesh starts flat and hidden; WheatStatus grows its y scale with the fill
		// fraction.
		TralliWheat.transform.localScale = new Vector3 (1, 0, 0.7292127f);
		TralliWheat.SetActive (false);
	}
	
	void particlupShow(){
		if (Particlup) {
		
				Particlup.SetActive (true);
				TralliWheatStatus.SetActive (true);
				TralliWheatStatusBg.SetActive (true);
				LoadWheat();
		}
	}
	
	void particlupHide(){
		Particlup.SetActive (false);
	}
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag ("tralliBody")) {
			// Loading starts only below 100 units, and WheatStatus sets the count to 100 when
			// full, so a full trolley is not loaded again.
			if(CurrentWheat < 100 && cropCutterController.isPipeOut)
			{
				Invoke ("particlupShow",0.5f);
			}
		} 
	}
	
	
	void OnTriggerExit(Collider other){
		if (other.gameObject.CompareTag ("tralliBody")) {
			Particlup.SetActive (false);
			
			// Cancels a pending start and a running load; the count reached so far is kept.
			CancelInvoke ("particlupShow");
			CancelInvoke ("LoadTralli");
			TralliWheatStatusBg.SetActive (false);
		}
	}
	
	void LoadWheat(){
		
		InvokeRepeating ("LoadTralli", 0.15f, 0.15f);
	}

	void LoadTralli(){

		CurrentWheat++;
		Debug.Log ("CurrentWheat " + CurrentWheat + " WheatStorePlace " + !cropCutterController.gController.WheatStorePlace.activeSelf);
		
		// Past 95 units the store house is activated; the activeSelf check makes the objective and
		// marker changes happen only once.
		if(CurrentWheat > 95)
		{
			
			if(!cropCutterController.gController.WheatStorePlace.activeSelf)
			{
				cropCutterController.gController.WheatStorePlace.SetActive(true);
				
				if(cropCutterController.gController.SelectedLevelInfo.dropWheatStorageHouse)
				{
					cropCutterController.gController.ObjectiveText.text = "Store Your Wheat Trolly in Wheat Store House ";
					//disable last map poin
					cropCutterController.gController.DisableMapPointWithIndex (7);
					cropCutterController.gController.DisableMapPointWithIndex (17);
					cropCutterController.gController.EnableMapPointWithIndex(8);
					
					cropCutterController.gController.HideLastSelectedArrow();
					cropCutterController.gController.EnableArrowWithIndex (9);
				}
				if(cropCutterController.gController.SelectedLevelInfo.cultivateAndStore)
				{
					cropCutterController.gController.ObjectiveText.text = "Store Your Wheat Trolly in Wheat Store House ";
					//disable last map poin
					cropCutterController.gController.DisableMapPointWithIndex (6);	cropCutterController.gController.DisableMapPointWithIndex (17);
				}
				
				
			}	
			
		}
		
		WheatStatus ();

		
	}
	
	
	void WheatStatus(){
		Debug.Log ("CurrentWheat " + CurrentWheat + " totalWheat " + totalWheat);
		// Fraction filled, e.g. 30 of 60 gives 0.5; counts above totalWheat skip the update.
		if (CurrentWheat <= totalWheat) {
			float Percentage = CurrentWheat / totalWheat;
			
			if (TralliWheatStatus) {
				TralliWheatStatus.transform.localScale = new Vector3 (Percentage, 1, 1);
				
				TralliWheat.SetActive (true);
				
				float transparency = 1;
				// The first fifth fades in: a fraction of 0.1 gives alpha 0.5, and from 0.2 on the
				// alpha stays 1.
				if (Percentage < 0.2) {
					
					transparency = Percentage * 5;
				}
				TralliWheat.GetComponent<Renderer> ().material.color = new Color (TralliWheat.GetComponent<Renderer> ().material.color.r, 
				                                                                                  TralliWheat.GetComponent<Renderer> ().material.color.g, 
				                                                                                  TralliWheat.GetComponent<Renderer> ().material.color.b, transparency);
				
				TralliWheat.transform.localScale = new Vector3 (1, Percentage, 0.7292127f);
				Debug.Log ("Percentage " + Percentage + " Transparency " + transparency + " value " + Percentage);
				
			}
			if (CurrentWheat >= totalWheat) {
				
				TralliWheatStatus.transform.localScale = new Vector3 (1, 1, 1);
				
				// Stops the repeat; with a totalWheat of 100, a full load takes 100 ticks, about
				// 15 s.
				CancelInvoke("LoadTralli");
				CurrentWheat = 100;
				Particlup.SetActive (false);
			}
		}
	}
	
	
	
}
