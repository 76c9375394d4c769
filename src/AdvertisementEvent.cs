using System;
using UnityEngine;
[Serializable]
public class AdvertisementEvent
{
	public string RawName; //Unedited Name From Ad Settings XML
	public AdvertisementEventType DefinedName; //Locally Defined Enum Name Corresponding To The Name In Settings XML
	public AdvertisementInfo[] Advertisements; //Advertisement Adds At This Ad Event


	//Set Using Advertisement Info Array
	public int MaximumPercentage; //This Variable Should be Set to Limit Maximum Random Number To Choose For Advertisement
	public int SkipCount; //This Variable Define That How Many Times This Ad Event Should Give No Ad 
	
	/// <summary>
	/// Lays the weights end to end so each entry owns the half-open range [start, end). With
	/// weights 50 and 50 the ranges are 0-50 and 50-100 and MaximumPercentage becomes 100. An empty
	/// Advertisements array throws here.
	/// </summary>
	public void RefreshAdvertisementRandomRangeLimits()
	{
		int rangeStart=0;
		for(int i=0;i<Advertisements.Length;i++)
		{
			Advertisements[i].RandomRangeStart=rangeStart;
			Advertisements[i].RandomRangeEnd=Advertisements[i].RandomRangeStart+Advertisements[i].Percentage;
			rangeStart=Advertisements[i].RandomRangeEnd;
		}
		MaximumPercentage=Advertisements[Advertisements.Length-1].RandomRangeEnd;
	}
	/// <summary>
	/// Returns NONE while the skip counter is running, otherwise picks an entry with chance
	/// proportional to its Percentage.
	/// </summary>
	public AdvertisementType GetRandomAdTypeShownThisTime()
	{
		if(SkipCount!=0)
		{
			// Each event keeps its own counter.
			string Key=DefinedName.ToString()+"SkipCount";
			int value=PlayerPrefs.GetInt(Key);
			value++;
			// With SkipCount 2 the stored value cycles 1, 2, 0, so only every third call reaches
			// the random pick.
			if(value>(SkipCount)) 
			{
				value=0;
				Debug.Log("Have To Skip Ad "+(SkipCount-value)+" Times");
			}
			PlayerPrefs.SetInt(Key,value);

			if(value!=0) return AdvertisementType.NONE;
		}
		// The upper bound of the integer Range overload is exclusive, so the result always falls
		// inside one of the half-open ranges unless all weights are zero.
		int RandomNumberGenerated=UnityEngine.Random.Range (0,MaximumPercentage);
		for(int i=0;i<Advertisements.Length;i++)
		{
			if(RandomNumberGenerated>=Advertisements[i].RandomRangeStart && RandomNumberGenerated<Advertisements[i].RandomRangeEnd)
			{
				Debug.Log("Random Number Was "+RandomNumberGenerated+ " And Generating Ad "+Advertisements[i].Type);
				return Advertisements[i].Type;
			}
		}
		// Reached when MaximumPercentage is 0, since Range(0,0) returns 0 and no empty range
		// contains it.
		return AdvertisementType.NONE;
	}
}
