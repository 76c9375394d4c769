using UnityEngine;

/// <summary>
/// On each transport level's pick place: the tractor-trolley entering it loads the level's goods,
/// the pick place closes and the city sell place opens.
/// </summary>
public class PickPlace : MonoBehaviour {

	public GamePlayController gController;

	void OnTriggerEnter(Collider other) {
		if (other.CompareTag ("TractorTralli")) {
			if (gController.SelectedLevelInfo.animalsTransport) {
				gController.truckAnimals.SetActive (true);
			}
			if (gController.SelectedLevelInfo.assetsTransport) {
				gController.truckAssets.SetActive (true);
			}
			if (gController.SelectedLevelInfo.wheatTransport) {
				gController.truckWheatBags.SetActive (true);
			}
			gameObject.SetActive (false);
			gController.SellCityPlace.SetActive (true);
		}
	}
}
