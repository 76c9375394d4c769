/*
 * Shows a help dialog at startup and toggles it from a button with show and hide animation clips.
 * Invoke waits one clip length before swapping the help and close buttons. Start calls
 * HelpMenuappear directly as well, so the buttons swap at once on the first show.
 */
using UnityEngine;

public class GPHelpController : MonoBehaviour {
	
	public bool isHelpShow;	
	public GameObject HelpMenu;
	public GameObject HelpBtn;
	public GameObject CloseBtn;
	
	void Start () {
		HelpMenuShow ();
		HelpMenuappear ();
	}
	
	public void HelpClick(){
		// Clicks are ignored while any animation plays, so a show and a hide cannot overlap.
		if (!HelpMenu.GetComponent<Animation> ().isPlaying) {
			if (isHelpShow) {
				isHelpShow = false;
				HelpMenu.GetComponent<Animation>().Play("DialogAnimHide");
				Invoke ("HelpMenuHide", HelpMenu.GetComponent<Animation>().clip.length);
			}
			else {
				HelpMenuShow();
			}
		}
	}
	
	public void HelpMenuShow(){
		isHelpShow = true;
		HelpMenu.SetActive (true);
		HelpMenu.GetComponent<Animation>().Play("DialogAnimShow");
		Invoke ("HelpMenuappear",HelpMenu.GetComponent<Animation>().clip.length);
	}
	
	public void HelpMenuappear(){
		HelpBtn.SetActive (false);
		CloseBtn.SetActive (true);
		HelpMenu.SetActive (true);
	}
	
	public void HelpMenuHide(){
		HelpMenu.SetActive (false);
		HelpBtn.SetActive (true);
		CloseBtn.SetActive (false);
	}
}
