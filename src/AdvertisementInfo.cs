using UnityEngine;
[System.Serializable]
public class AdvertisementInfo {

	public AdvertisementType Type; //Read From Ad Settings XML For Each Type In Advertisment
	public string RawType; //Unedited Raw Type From XML. For Internal Ad No Care Should Be Taken For this Field
	public int Percentage; //How Much This Single Add Will Be Shown
	public int RandomRangeStart;//Used To Randomly Generate number Of Ads To Show
	public int RandomRangeEnd;
}
