/// <summary>
/// Game events that can show an ad; names not known from the settings file become Default.
/// </summary>
public enum AdvertisementEventType {
	GameStart,
	PlayButtonPress,
	SelectionScene,
	GameplayStart,
	GamePause,
	GameComplete,
	GameFail,
	GameplayHome,
	MainMenuExitDialogue,
	GameplayExitDialogue,
	Default
}
