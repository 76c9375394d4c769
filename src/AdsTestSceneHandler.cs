using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Test scene screen whose only action is returning to the main menu.
/// </summary>
public class AdsTestSceneHandler : MonoBehaviour 
{

	void Start () {
	
	}

	public void BackButtonPressed()
	{
		MASHApplication.LoadLevel ("MainMenu");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
