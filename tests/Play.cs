using System;
using System.IO;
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
		return Open<MainMenuUI>("MainMenu");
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
