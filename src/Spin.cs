using UnityEngine;

public class Spin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Turns one degree about local Z each frame, so the spin speed depends on the frame rate.
		transform.Rotate (new Vector3 (0,0,1));
	}
}
