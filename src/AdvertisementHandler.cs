/*
 * Keeps the app's ad settings in one shared instance. The first GetInstance call builds it and
 * loads XML from the device copy, then the bundled asset file, then a built-in string, in that
 * order. LoadAdsSettingsFromXMLDocument turns a document into AdEvents, each holding weighted ad
 * types, and into a FailureStack of fallback ad types. It also pushes service IDs, brand, in-app
 * key, show delay and update-dialogue values into MASHSettings, CBSettings and AdInitializer.
 * LoadAdvertisementSettingsOnline later fetches a server copy, applies it and saves it to the
 * device, so the next launch reads that copy first. Callers then ask GetAdTypeToShowAtAdEvent
 * which ad type to show for an event.
 */
using System;
using System.Collections;
using System.Xml;

using UnityEngine;
using ChartboostSDK;
[Serializable]
public class AdvertisementHandler
{
	/// <summary>
	/// Holds Application.persistentDataPath, captured in the constructor; the device settings path
	/// is built from it.
	/// </summary>
	public string PersistanceStoragePath;
	public AdvertisementEvent[] AdEvents; //Advertisement Stack To Populate with XML
	/// <summary>
	/// Ordered fallback ad types; when the loaded XML lists none, five built-in entries are used
	/// instead.
	/// </summary>
	public AdvertisementType[] FailureStack;//Advertisement Types To Use In Case Of Ad Failure
	/// <summary>
	/// The one shared handler, created on the first GetInstance call and kept for the rest of the
	/// run.
	/// </summary>
	static AdvertisementHandler instance;

	 /// <summary>
	 /// Loads settings from the device copy first, then from the bundled file, which is also copied
	 /// to the device. Failing both, it writes the built-in XML to the device and loads it.
	 /// </summary>
	 AdvertisementHandler ()
	{
		Debug.Log("Advertisement Handler Constructor");
		// Must be set first, because both the read below and the fallback write build their paths
		// from this field.
		PersistanceStoragePath=Application.persistentDataPath;
		XmlDocument XMLDoc1 = new XmlDocument ();
		
		//Event Goes Normal
		try
		{
			string storageSettingsFilePath=GetAdSettingsPersistanceSotorageLocalFilePath();
			Debug.Log("Trying to Read Persistance Storage "+storageSettingsFilePath);
			XMLDoc1.Load(storageSettingsFilePath);
			Debug.Log ("Read File Done");
		}
		catch(Exception)
		{
			Debug.LogError("No File Found At Persistance Storage... Trying To Save Assets File To Storage");
			//Persistance has No File Or We Have No Permission....! Try Reading From Assets And Saving It To Storage as well
			try
			{
				string assetsFilePath=GetAdSettingsAssetsFilePath();
				Debug.Log("Trying to Read "+assetsFilePath);
				XMLDoc1.Load(assetsFilePath);

				// Copying the bundled file to the device means the next launch takes the first
				// branch; if this Save throws, the built-in XML below replaces the document even
				// though the asset file loaded.
				string storageSettingsFilePath=GetAdSettingsPersistanceSotorageLocalFilePath();
				XMLDoc1.Save(storageSettingsFilePath);
				Debug.Log ("Read File Done");
			}
			//No File Found At Assets And We Have No Permission To Write In Storage..... Best Of Luck
			catch(Exception)
			{
				Debug.LogError("No File Found At Assets As Well... Trying To Save Hard Coded XML To Storage");

				 // The built-in XML is written to the device and loaded below.
				 ReplaceLocalXMLFileWithFileData(GetFileXMLData());
				 XMLDoc1.LoadXml(GetFileXMLData());
			}
		}
		
		Debug.Log("Offline File With Data is :( Still Working");
		// Runs outside the try blocks, so an exception while applying the document leaves the
		// constructor; instance then stays null and the next GetInstance call tries again.
		LoadAdsSettingsFromXMLDocument(XMLDoc1);
		  
		Debug.Log("Loading Of All Files Done");
	}

	/// <summary>
	/// Runs the selection for every event and drops the results; its lasting effect is that each
	/// event with a nonzero SkipCount advances its PlayerPrefs counter.
	/// </summary>
	public void ShowAllAds(){
		for(int i=0;i<AdEvents.Length;i++)
		{
			AdEvents[i].GetRandomAdTypeShownThisTime();
		}
	}

	//Returning NONE Mean Don't Show Any Add At This Skip Interval
	public AdvertisementType  GetAdTypeToShowAtAdEvent (AdvertisementEventType type)
	  {
		Debug.Log("sasa--显示Get Ad Type "+type.ToString());

		AdvertisementEvent ev= GetAdvertisementEventWithType(type);
		if(ev!=null)
		{
			// Each call counts as one showing because it moves the event's PlayerPrefs skip
			// counter, so querying just to look changes what later calls return.
			return ev.GetRandomAdTypeShownThisTime();
		}
		else
		{
			Debug.Log("No Ad Event With Type "+type.ToString()+" Added. Please Ad One(If Required)");
			return AdvertisementType.NONE;
		}
	
	}

	/// <summary>
	/// Linear search that returns the first event whose DefinedName matches, or null; all
	/// unrecognised XML names become Default, so only the first of those events can be found.
	/// </summary>
	public AdvertisementEvent GetAdvertisementEventWithType(AdvertisementEventType type)
	{
		for(int i=0;i<AdEvents.Length;i++)
		{
			if(AdEvents[i].DefinedName==type)
			{
				return AdEvents[i];
			}
		}
		return null;
	}
	  
	/// <summary>
	/// Counts only direct children named AdvertisementType and skips siblings such as SkipCount;
	/// the result sizes arrays that the fill loops index with their own counter, so both must use
	/// the same name test.
	/// </summary>
	public int GetAdvertisementTypeNodesCountInNodes(XmlNodeList AdvertisementTypeNodeList)
	{
		int count=0;
		
		for(int i=0;i<AdvertisementTypeNodeList.Count;i++)
		{
			XmlNode node=AdvertisementTypeNodeList[i];
			Debug.Log("1"+node.Name);
			if(node.Name=="AdvertisementType")
			{
				count++;
			}
		}
		return count;
	}
	/// <summary>
	/// Reads the attribute named key from the first element with the tag and ignores later ones; a
	/// missing tag gives string.Empty, which the callers treat as not set.
	/// </summary>
	public string GetNamedTagFromNodeList(XmlNodeList List,string key)
	{
		string value=string.Empty;
		if(List.Count!=0) 
		{
			value=((XmlElement)List[0]).GetAttributeNode(key).InnerXml;
		}
		return value;
	}
	
	/// <summary>
	/// Called by the constructor and by ReadFileFromXMLData. AdEvents and FailureStack are rebuilt
	/// on every run, while IDs and options that are absent from the document leave the shared
	/// settings as they were.
	/// </summary>
	public void LoadAdsSettingsFromXMLDocument(XmlDocument newXml)
	{

		string brandNameFromXML=GetNamedTagFromNodeList(newXml.GetElementsByTagName("ApplicationBrandName"),"Value");
		string iosAppIDFromXML=GetNamedTagFromNodeList(newXml.GetElementsByTagName("iOSAppID"),"Value");
		string androidInappKeyFromXML=GetNamedTagFromNodeList(newXml.GetElementsByTagName("AndroidInAppPublicKey"),"Value");
		string adShowDelayFromXML=GetNamedTagFromNodeList(newXml.GetElementsByTagName("AdShowDelay"),"Value");

		XmlNodeList AdvertisementEventList=newXml.GetElementsByTagName("Advertisement");
		// Creates one AdvertisementEvent per Advertisement element anywhere in the document, in
		// document order; with none, AdEvents becomes an empty array.
		AdvertisementEvent[] adEvents=new AdvertisementEvent[AdvertisementEventList.Count];
		for (int i = 0; i < AdvertisementEventList.Count; i++)// Advertisment XML Nodes 
		{
			adEvents[i]=new AdvertisementEvent();
			XmlElement AdvertisementElement=(XmlElement)AdvertisementEventList[i];
			
			string nameOfAdvertisementInEvent=AdvertisementElement.GetAttributeNode("Name").InnerXml;
			XmlNodeList adTypes=AdvertisementElement.ChildNodes;
			adEvents[i].Advertisements=new AdvertisementInfo[GetAdvertisementTypeNodesCountInNodes(adTypes)];
			
			adEvents[i].RawName=nameOfAdvertisementInEvent;
			// Names are matched without regard to case, and an unrecognised name becomes Default.
			adEvents[i].DefinedName=GetAdEventType(nameOfAdvertisementInEvent);
			try
			{
				// The indexer returns the first SkipCount child element. When that child is
				// absent, the access throws, the catch logs it and SkipCount stays 0, which turns
				// skipping off; the built-in GameFail event takes this path.
				string SkipCount=AdvertisementElement["SkipCount"].InnerText;
				adEvents[i].SkipCount=int.Parse(SkipCount);
			}
			catch(Exception et)
			{
				Debug.Log(et.ToString());	
			}
			Debug.Log("I Am Event Of Name "+nameOfAdvertisementInEvent+" Skip Count " +adEvents[i].SkipCount);
			int arrayIndex=0;
			for (int j = 0; j <adTypes.Count; j++)// Advertisment Type For Single Event.... In Case Of (Unity,%) Inside Of Unity There Wiill Be % Tag
			{
				
				XmlNode node=adTypes[j];
				
				
				XmlElement adTypeElement=(XmlElement)node;
				// Other children are passed over, and arrayIndex advances only on a match, so the
				// array stays packed in document order.
				if(node.Name=="AdvertisementType")
				{
					adEvents[i].Advertisements[arrayIndex]=new AdvertisementInfo();
					string nameAdvertisementType=adTypeElement.GetAttributeNode("Name").InnerXml;
					string percentage=adTypeElement["Percentage"].InnerText;
					AdvertisementType adtype=GetAdType(nameAdvertisementType);
					
					adEvents[i].Advertisements[arrayIndex].Type=adtype;
					adEvents[i].Advertisements[arrayIndex].RawType=nameAdvertisementType;
					// Percentage is a weight, not a share of 100:
					// RefreshAdvertisementRandomRangeLimits stacks the weights, so 30 and 10 give
					// ranges 0–30 and 30–40, which gives the first type a 3 in 4 chance.
					adEvents[i].Advertisements[arrayIndex].Percentage=int.Parse(percentage);
					
					arrayIndex++;
					
					
				}
			} 
		}
		// The earlier events stay until every event is read, so a parse error leaves them in use.
		AdEvents=adEvents;
		
		// Only AdvertisementType children are counted, as only they are filled.
		XmlNodeList failureStackList=newXml.GetElementsByTagName("FailureStack");
		int failureStackCount=0;
		for(int i=0;i<failureStackList.Count;i++)//Failure Stack XML Nodes
		{
			XmlNodeList failureStackTypeList=failureStackList[i].ChildNodes;
			// This first pass only counts, so the array below can be sized exactly.
			failureStackCount+=GetAdvertisementTypeNodesCountInNodes(failureStackTypeList);
		}
		// Having no FailureStack element, or one without AdvertisementType children, selects this
		// built-in order.
		if(failureStackCount==0)
		{
			FailureStack=new AdvertisementType[5];
			FailureStack[0]=AdvertisementType.Vungle;
			FailureStack[1]=AdvertisementType.UnityAd;
			FailureStack[2]=AdvertisementType.AppLovin;
			FailureStack[3]=AdvertisementType.AdColony;
			FailureStack[4]=AdvertisementType.Admob;
		}
		else
		{
			Debug.Log("Reading Failure Stack From Online File");
			FailureStack=new AdvertisementType[failureStackCount];
			int failureStackTypeIndex=0;
			for(int i=0;i<failureStackList.Count;i++)
			{
				XmlNodeList failureStackTypeList=failureStackList[i].ChildNodes;
				for(int j=0;j<failureStackTypeList.Count;j++)//  Failure Stack Node Attached To Types 
				{
					XmlNode node=failureStackTypeList[j];
					XmlElement failureStackTypeElement=(XmlElement)node;
					if(node.Name=="AdvertisementType")
					{
						string nameAdvertisementType=failureStackTypeElement.GetAttributeNode("Name").InnerXml;
						// GetAdType maps unrecognised names to Admob, so a misspelt name here
						// still adds an entry instead of being dropped.
						AdvertisementType adtype=GetAdType(nameAdvertisementType);
						FailureStack[failureStackTypeIndex]=adtype;
						failureStackTypeIndex++;
					}
				}
			}
		}
		
			//加载广告ID
			//AdsID are loaded
		Debug.Log("Trying To Read Ad Ids");
		// Each ID starts empty; one that stays empty is not written to the settings below, so the
		// value already held there remains.
		string UnityAdAndroid=string.Empty;
		string ChartboostAndroidId=string.Empty;
		string ChartboostAndroidSecret=string.Empty;
		string AdmobBannerID=string.Empty;
		string AdmobInterstetialID=string.Empty;
		string AdColonyID=string.Empty;
		string AdColonyZoneID=string.Empty;
		string VungleID=string.Empty;
		string FlurryID=string.Empty;
		XmlNodeList advertisementIDsList=newXml.GetElementsByTagName("AdvertisementIDs");
		int adIdCount=advertisementIDsList.Count;//  AdIds XML List Count Is Always  One
		
		
		
		if(adIdCount!=0)
		{
			
			Debug.Log("Using Ads From XML");
			for(int adCounter=0;adCounter<advertisementIDsList.Count;adCounter++)
			{
				// Every AdvertisementIDs element is scanned. When a service appears twice, the
				// later result is kept, and an empty result overwrites an earlier find.
				XmlNodeList adsIdNodes=advertisementIDsList[adCounter].ChildNodes;
				
				
				for(int i=0;i<adsIdNodes.Count;i++)
				{
					XmlNode node=adsIdNodes[i];
					XmlElement ele=(XmlElement)node;
					
					if(node.Name=="AdvertisementID")
					{
						string ServiceNameAdvertisement=ele.GetAttributeNode("Name").InnerXml;
						
						XmlNodeList advertisementServiceIdIDNameNodes=ele.ChildNodes;
						
						if(node.Name=="AdvertisementID")
						{
							// Service names are compared exactly and are case-sensitive here,
							// unlike the names handled by GetAdType.
							if(ServiceNameAdvertisement=="UnityAd")
							{
								// GetValueFromInnerNode returns string.Empty when the key is absent,
								// so the setter below leaves the earlier value.
								UnityAdAndroid=GetValueFromInnerNode(advertisementServiceIdIDNameNodes,"UnityAds");
							}
							
							if(ServiceNameAdvertisement=="Chartboost")
							{
								ChartboostAndroidId=GetValueFromInnerNode(advertisementServiceIdIDNameNodes,"AppID");
								ChartboostAndroidSecret=GetValueFromInnerNode(advertisementServiceIdIDNameNodes,"AppSignature");
							}
							if(ServiceNameAdvertisement=="Admob")
							{
								AdmobBannerID=GetValueFromInnerNode(advertisementServiceIdIDNameNodes,"AdmobAdUnitBannerID");
								AdmobInterstetialID=GetValueFromInnerNode(advertisementServiceIdIDNameNodes,"AdmobAdUnitInterstetialID");
							}
							if(ServiceNameAdvertisement=="AdColony")
							{
								AdColonyID=GetValueFromInnerNode(advertisementServiceIdIDNameNodes,"AdColonyAppID");
								AdColonyZoneID=GetValueFromInnerNode(advertisementServiceIdIDNameNodes,"AdColonyAppZoneID");
							}
							if(ServiceNameAdvertisement=="Vungle")
                            {
								VungleID=GetValueFromInnerNode(advertisementServiceIdIDNameNodes,"VungleAppIDs");
								Debug.Log("Setting Vungle App ID |"+VungleID+"|");
								
							}
							if(ServiceNameAdvertisement=="Flurry")
                            {
								FlurryID=GetValueFromInnerNode(advertisementServiceIdIDNameNodes,"FlurryAPI");
								
							}
						}
					}
				}
				
				
			}
		}
		else
		{
			Debug.Log("Using Hard Coded Ads "+adIdCount);
			
		}
		MASHSettings adSetting=MASHSettings.Instance;
		ChartboostSDK.CBSettings cbSettings=ChartboostSDK.CBSettings.Instance;
		if(UnityAdAndroid!=string.Empty){
			adSetting.SetUNITY_ADS_ANDROID(UnityAdAndroid);
		}
		if(ChartboostAndroidId!=string.Empty)cbSettings.SetAndroidAppId(ChartboostAndroidId);
		if(ChartboostAndroidSecret!=string.Empty)cbSettings.SetAndroidAppSecret(ChartboostAndroidSecret);
		if(AdmobBannerID!=string.Empty) adSetting.SetAD_UNIT_ID_ANDROID(AdmobBannerID);
		if(AdmobInterstetialID!=string.Empty)adSetting.SetAD_UNIT_ID_INTERSTETIAL_ANDROID(AdmobInterstetialID);
		if(AdColonyID!=string.Empty)
        {
			adSetting.SetADCOLONY_APP_ID_ANDROID(AdColonyID);
		}
		if(AdColonyZoneID!=string.Empty)
        {
			adSetting.SetADCOLONY_APP_ZONE_ID_ANDROID(AdColonyZoneID);
		}
		if(VungleID!=string.Empty)
        {
			adSetting.SetVUNGLE_APP_ID_ANDROID(VungleID);
		}
		if(FlurryID!=string.Empty)
		{
			adSetting.SetFLURRY_API_ANDROID(FlurryID);
		}
		//Adding Game Brand And Extra Parameters To Settings
		if(brandNameFromXML!=string.Empty)
		{
			// AdInitializer turns the brand name string into a Brand value; this happens only when
			// the XML supplies one.
			Brand brand=AdInitializer.FindApplicationUploadBrandNameWithString(brandNameFromXML);
			Debug.Log("Setting Brand From XML "+brand);
			adSetting.SetAPPLICATION_UPLOAD_BRAND_ANDROID(brand);
		}
		else
		{
			Debug.Log("No Brand Passed In XML");
			
		}
		
		
		if(androidInappKeyFromXML!=string.Empty)
		{
			adSetting.SetANDROID_INAPP_KEY(androidInappKeyFromXML);
		}
		if(adShowDelayFromXML!=string.Empty)
		{
			// The invariant culture makes "1.5" parse the same on devices whose locale uses a
			// comma decimal separator; text that is not a number throws out of this method.
			adSetting.SetAD_SHOW_DELAY(float.Parse(adShowDelayFromXML,System.Globalization.CultureInfo.InvariantCulture));
		}
		
		bool hasUpdateDialogue=false;
		string UpdateDialogueLiveVersion="?"; //Should Come From XML
		string UpdateDialogueSkipCount="?";
		string UpdateDialogueText="?";
		
		XmlNodeList updateVersionDialogueNodeList=newXml.GetElementsByTagName("UpdateVersionDialogue");
		if(updateVersionDialogueNodeList.Count!=0)
		{
			Debug.Log("Using UpdateDialogue From XML");
			for(int i=0;i<updateVersionDialogueNodeList.Count;i++)
			{
				XmlNode node=updateVersionDialogueNodeList[i];
				// SkipCount and Text must be child elements here. If either is missing, the access
				// throws and the rest of the load, including the range refresh, does not run.
				UpdateDialogueSkipCount=node["SkipCount"].InnerText;
				UpdateDialogueText=node["Text"].InnerText;
				
				XmlNodeList UpdateDialogueSettingsList=node.ChildNodes;
				for(int j=0;j<UpdateDialogueSettingsList.Count;j++)
				{
					XmlNode node2=UpdateDialogueSettingsList[j];
					XmlAttribute lastStableVersionNode=((XmlElement)node2).GetAttributeNode("Value");
					// Only a LiveVersion child turns the dialogue on, and its version comes from a
					// Value attribute; with several UpdateVersionDialogue elements, the last one's
					// values win.
					if(node2.Name=="LiveVersion")
					{
						UpdateDialogueLiveVersion=lastStableVersionNode.InnerXml;
						hasUpdateDialogue=true;
					}
				}
			}
		}
		
		
		
		Debug.Log("Update Dialue Values Are "+hasUpdateDialogue+ " | "+UpdateDialogueLiveVersion+" | "+UpdateDialogueSkipCount+" | "+UpdateDialogueText);
		if(hasUpdateDialogue)
		{
		Debug.Log("Setting Ad Initializer ");
			AdInitializer.ShouldShowUpdateDialogue=true;
			// These parses run only after a LiveVersion was found, by which point the "?"
			// placeholders have already been replaced from the XML.
			AdInitializer.UpdateDialogueSkipCount=int.Parse(UpdateDialogueSkipCount);
			AdInitializer.UpdateDialogueText=UpdateDialogueText;
			AdInitializer.UpdateDialogueVersion=float.Parse(UpdateDialogueLiveVersion,System.Globalization.CultureInfo.InvariantCulture);
		}
		
		// Must run after AdEvents is replaced: it turns each event's weights into cumulative
		// ranges and a MaximumPercentage, which the random pick depends on.
		for(int i=0;i<AdEvents.Length;i++)
		{
			AdEvents[i].RefreshAdvertisementRandomRangeLimits();
		}
		
		Debug.Log("Failure Stack Will Be");
		for(int i=0;i<FailureStack.Length;i++)
		{
			Debug.Log(FailureStack[i].ToString());
		}
		// The secret is logged as asterisks whenever it has a value.
		string ChartboostAndroidSecretForLog=string.IsNullOrEmpty(ChartboostAndroidSecret)?ChartboostAndroidSecret:"***";
		Debug.Log(UnityAdAndroid+" | "+ChartboostAndroidId+" | "+ChartboostAndroidSecretForLog+" | "+AdmobBannerID+" | "+AdmobInterstetialID+" | "+AdColonyID+" | "+AdColonyZoneID+" | "+VungleID+" | "+FlurryID);
	}
	
	/// <summary>
	/// Finds the AdvertisementIDName child whose Name attribute equals key and returns its Value
	/// text, or string.Empty when none matches.
	/// </summary>
	public string GetValueFromInnerNode(XmlNodeList list, string key)
	{
		for(int i=0;i<list.Count;i++)
		{
			XmlNode node2=list[i];
			XmlElement ele=(XmlElement)node2;
			if(node2==null)
			{
				return "Null";
			}
			else if(node2.Name=="AdvertisementIDName")
			{
				// Name is read as an attribute, but Value as a child element's text, unlike
				// GetNamedTagFromNodeList; both are read before the key comparison, so every entry
				// must have both or the call throws.
				string AdServiceAttributeName=ele.GetAttributeNode("Name").InnerXml;
				
				string AdServiceIdValue=ele["Value"].InnerText;
				
				if(AdServiceAttributeName==key)
				{
					return AdServiceIdValue;
				}
			}
		}
		return string.Empty;
	}
	
	public string GetAdSettingsAssetsFilePath() //Path To Find XML File In Assets Folder
	{
		string nameInSettings = AdInitializer.GetbundleIdentifier();
		// Looks under the project's data folder for a file named after the bundle identifier.
		return Application.dataPath+"/MASHAds/ManualXML/"+nameInSettings+".xml";
	}
	public string GetAdSettingsPersistanceSotorageLocalFilePath() //Path To Store/Get XML File
	{
		return PersistanceStoragePath+"/"+AdInitializer.GetbundleIdentifier()+".xml";
	}
	
	public string GetFileXMLData()
	{

		return "<KenoNumbers_SERVER><Advertisement Name=\"GameComplete\" ><SkipCount>0</SkipCount><AdvertisementType Name=\"UnityAd\" ><Percentage>50</Percentage></AdvertisementType><AdvertisementType Name=\"Admob\" ><Percentage>50</Percentage></AdvertisementType></Advertisement><Advertisement Name=\"GameFail\" ><AdvertisementType Name=\"UnityAd\" ><Percentage>50</Percentage></AdvertisementType><AdvertisementType Name=\"Admob\" ><Percentage>50</Percentage></AdvertisementType></Advertisement><Advertisement Name=\"PlayButtonPress\" ><AdvertisementType Name=\"Chartboost\" ><Percentage>100</Percentage></AdvertisementType></Advertisement><Advertisement Name=\"GameplayHome\" ><AdvertisementType Name=\"UnityAd\" ><Percentage>50</Percentage></AdvertisementType><AdvertisementType Name=\"Admob\" ><Percentage>50</Percentage></AdvertisementType></Advertisement></KenoNumbers_SERVER>";
	}
	public void ReplaceLocalXMLFileWithFileData(string serverdata)
	{
		Debug.Log("File write Start");
		System.IO.FileInfo file = new System.IO.FileInfo(GetAdSettingsPersistanceSotorageLocalFilePath());
		System.IO.StreamWriter writer;
		// Any existing file is deleted and a new one created, so afterwards the device copy holds
		// exactly serverdata.
		if(!file.Exists)
		{
			writer = file.CreateText();
		}
		else
		{
			file.Delete();
			writer = file.CreateText();
		}
		
		writer.Write(serverdata);
		writer.Close();
		Debug.Log("File written.");
	}

    public void ReadFileFromXMLData(string data)
    {
        XmlDocument XMLDoc1 = new XmlDocument ();
		
		// Parsing and applying come before the write, so text that fails either step throws here
		// and never replaces the device copy.
		XMLDoc1.LoadXml(data);
		LoadAdsSettingsFromXMLDocument (XMLDoc1);
		ReplaceLocalXMLFileWithFileData (data);
    }
	/// <summary>
	/// Coroutine; this class is not a MonoBehaviour, so a component must start it. It tries a file
	/// named after the bundle identifier, then a default file named after the upload brand, and
	/// calls AdInitializer.AdFileDidLoaded once on every path, even when both downloads fail or the
	/// XML cannot be applied.
	/// </summary>
	public IEnumerator LoadAdvertisementSettingsOnline()
	{
		Debug.Log("Requesting For Online File");
		string AdsSettingFilePathURL=  "https://ads.example/advertisement_settings/"+AdInitializer.GetbundleIdentifier()+".xml";
		WWW www = new WWW (AdsSettingFilePathURL);
		
		// wait until the download is done
		yield return www;
		//Two Forms Of Error. 1. not enough memory. 2. File Not Found
		if (www.error == null) 
		{
			Debug.Log("Tring To Read From"+AdsSettingFilePathURL);
			Debug.Log(www.data);
			// A file that fails to read is logged, and the ads still start.
			try
			{
				ReadFileFromXMLData(www.data);
			}
			catch(Exception e)
			{
				Debug.LogError("Error Reading Server Ads File "+e.Message);
			}
            AdInitializer.AdFileDidLoaded();
		}
		else 
		{
			
			// Reached on any download error, not only a missing file.
			string ApplicationBrand=AdInitializer.ApplicationUploadBrand.ToString();
			string DefaultAdServerFilePath="https://ads.example/advertisement_settings/"+"Default_"+ApplicationBrand+".xml";
			Debug.Log("No Ads File With Package Name Found  Trying To Read Default XML File With Path "+DefaultAdServerFilePath);
			WWW wwwDefault = new WWW(DefaultAdServerFilePath);
			yield return wwwDefault;
			if(wwwDefault.error==null)
			{
				Debug.Log(wwwDefault.data);
				// A file that fails to read is logged, and the ads still start.
				try
				{
					ReadFileFromXMLData(wwwDefault.data);
				}
				catch(Exception e)
				{
					Debug.LogError("Error Reading Server Ads File "+e.Message);
				}
                AdInitializer.AdFileDidLoaded();
			}
			else
			{
				Debug.LogError("Error Retrieving Server Ads File");
                AdInitializer.AdFileDidLoaded();
			}
		}
	}
	private AdvertisementEventType GetAdEventType(string AdEventName)
	{
		// Lower-casing makes the match case-insensitive, so "GameComplete" and "gamecomplete" both
		// give GameComplete.
		string eventName=AdEventName.ToLower();
		switch(eventName)
		{
		case "gamestart":return AdvertisementEventType.GameStart;
		case "playbuttonpress":return AdvertisementEventType.PlayButtonPress;
		case "selectionscene":return AdvertisementEventType.SelectionScene;
		case "gameplaystart":return AdvertisementEventType.GameplayStart;
		case "gamepause":return AdvertisementEventType.GamePause;
		case "gamecomplete":return AdvertisementEventType.GameComplete;
		case "gamefail":return AdvertisementEventType.GameFail;
		case "gameplayhome":return AdvertisementEventType.GameplayHome;
		case "mainmenuexitdialogue":return AdvertisementEventType.MainMenuExitDialogue;
		case "gameplayexitdialogue":return AdvertisementEventType.GameplayExitDialogue;
		}
		return AdvertisementEventType.Default;
	}
	
	private AdvertisementType GetAdType(string AdName)
	{
		string name=AdName.ToLower();
		switch(name)
		{
		case "admob": return AdvertisementType.Admob;
		case "chartboost": return AdvertisementType.Chartboost;
		case "unityad": return AdvertisementType.UnityAd;
		case "applovin": return AdvertisementType.AppLovin;
		case "adcolony": return AdvertisementType.AdColony;
		case "vungle": return AdvertisementType.Vungle;
		case "none":return AdvertisementType.NONE;
		}
		// Any unrecognised name, including an empty one, falls back to Admob; only "none" gives
		// NONE.
		return AdvertisementType.Admob;
	}
	/// <summary>
	/// Creates the handler on first use; the constructor reads and applies the settings
	/// synchronously, so the first call does file I/O.
	/// </summary>
	public static AdvertisementHandler GetInstance()
	{
		if(instance==null)
		{
			Debug.Log("Creating Ads Handler Instance");
			instance= new AdvertisementHandler();
		}
		Debug.Log("returning instance");
		
		return instance;
	}

}
