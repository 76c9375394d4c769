using UnityEngine;

/// <summary>
/// The harvester's cutter; its pipe swings out over a trolley to fill it.
/// </summary>
public class CropCutter : MonoBehaviour {

	public GamePlayController gController;
	public bool isPipeOut;

	public void PipeBtnClick(){
		isPipeOut = !isPipeOut;
	}
}
