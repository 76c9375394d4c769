/// <summary>
/// Ad networks an ad event can choose; NONE shows nothing.
/// </summary>
public enum AdvertisementType {
	Admob,
	Chartboost,
	UnityAd,
	AppLovin,
	AdColony,
	Vungle,
	NONE
}
