using UnityEngine;

/// <summary>
/// On the plough's "Cultivator" object: cultivating while its trigger touches unploughed ground
/// tagged "rawMaterial".
/// </summary>
public class Cultivate : MonoBehaviour {

	public bool isCultivating;

	void OnTriggerEnter (Collider other){
		if (other.CompareTag ("rawMaterial")) {
			isCultivating = true;
		}
	}

	void OnTriggerStay (Collider other){
		OnTriggerEnter (other);
	}

	void OnTriggerExit (Collider other){
		if (other.CompareTag ("rawMaterial")) {
			isCultivating = false;
		}
	}
}
