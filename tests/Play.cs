using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test as the game starts, and plays it as a user would.</summary>
public static class Play
{
	/// <summary>A first launch: no saved prefs, the main menu open and the ads started.</summary>
	public static MainMenuUI Fresh()
	{
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
		File.Delete(DeviceSettingsFile);
		typeof(AdInitializer).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		AdInitializer.ShouldShowUpdateDialogue = false;
		MASHSettings.Instance = new MASHSettings();
		MyAdvertisementManager.isFirstInGame = true;
		ReloadAdSettings();
		return Open<MainMenuUI>("MainMenu");
	}

	public static string DeviceSettingsFile { get { return Application.persistentDataPath + "/" + MASHSettings.getANDROID_PACKAGE() + ".xml"; } }

	/// <summary>The ad settings as the next launch reads them.</summary>
	public static AdvertisementHandler ReloadAdSettings()
	{
		typeof(AdvertisementHandler).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		return AdvertisementHandler.GetInstance();
	}

	public static T Open<T>(string scene) where T : UnityEngine.Object
	{
		SceneManager.LoadScene(scene);
		Engine.Run(0.1f);
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>Level levelNo's gameplay scene, as level selection opens it.</summary>
	public static GamePlayController Level(int levelNo)
	{
		PlayerPrefs.SetInt("LevelNo", levelNo);
		PlayerPrefs.SetInt("TotalLevels", MASHGameplaySettings.getTotalNoOfLevels());
		return Open<GamePlayController>("GamePlay");
	}

	/// <summary>What the game printed while the action ran.</summary>
	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}
}
