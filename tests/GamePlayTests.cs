/*
 * Drives the gameplay scene through the Play helpers and checks what GamePlayController sets up
 * and how it answers user actions. Play.Fresh clears saved prefs and opens the main menu.
 * Play.Level writes the level number to prefs and loads the gameplay scene, so the controller
 * reads that number on start. The tests cover level setup, vehicle selection, pausing, the
 * complete and lost screens, unlocking, scene changes and the helper arrow.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GamePlayTests
{
	[Fact]
	public void Job05_LevelStartSetsUpOnlyTheChosenLevelAndItsTask()
	{
		Play.Fresh();
		GamePlayController gameplay = Play.Level(0);
		Assert.True(gameplay.Levels[0].Field.activeSelf);
		Assert.False(gameplay.Levels[1].Field.activeSelf);
		Assert.Equal("Go and Drive Tractor", gameplay.ObjectiveText.text);
		Assert.True(gameplay.Arrows[6].activeSelf);
		Assert.True(gameplay.MapPoints[3].activeSelf);
		Assert.Same(gameplay.WheatTexture, gameplay.CropMaterials[0].mainTexture);

		// Play.Level reloads the scene, so each call returns a new controller and the old
		// reference has to be replaced.
		gameplay = Play.Level(7);
		Assert.Equal(gameplay.ThreshorPositionForWheat.position, gameplay.Threshor.transform.position);
		Assert.True(gameplay.ShadePositionForWheat.activeSelf);

		gameplay = Play.Level(13);
		Assert.Same(gameplay.RiceTexture, gameplay.CropMaterials[0].mainTexture);
		Assert.True(gameplay.WheatBagsPickPlace.activeSelf);
		Assert.Equal(gameplay.Levels[13].TransportPosition.position, gameplay.SellCityPlace.transform.position);
	}

	[Fact]
	public void Job06_DrivingSelectsTheVehicleAndGivesTheNextObjective()
	{
		Play.Fresh();
		GamePlayController gameplay = Play.Level(0);
		EVP.VehicleStandardInput input = gameplay.VehiclesController.GetComponent<EVP.VehicleStandardInput>();
		// Index 2 picks the tractor: the input's target and SelectedVehicle both become it, and
		// the objective moves on to attaching the blade.
		gameplay.SelectingVehicle(2);
		Assert.Same(gameplay.Tractor, input.target.gameObject);
		Assert.Same(gameplay.Tractor, gameplay.SelectedVehicle);
		Assert.Equal("Attach Blade at the back of Tractor", gameplay.ObjectiveText.text);
		// Speed is set first so the following assert shows that StoppingVehicle zeroes it, not
		// that it was zero already.
		gameplay.Tractor.GetComponent<EVP.VehicleController>().speed = 5f;
		gameplay.StoppingVehicle();
		Assert.Equal(0f, gameplay.Tractor.GetComponent<EVP.VehicleController>().speed);
		Assert.Null(gameplay.SelectedVehicle);
	}

	[Fact]
	public void Job07_LevelFlowPausesCompletesUnlocksAndMovesOn()
	{
		Play.Fresh();
		GamePlayController gameplay = Play.Level(0);
		// PausedClick runs inside Play.Output so the analytics line it prints to the console can
		// be checked.
		string output = Play.Output(gameplay.PausedClick);
		Assert.True(gameplay.PausedController.activeSelf);
		Assert.True(Time.timeScale < 0.001f);
		Assert.Contains("Flurry event: GamePause", output);
		gameplay.ResumedClick();
		Assert.False(gameplay.PausedController.activeSelf);
		Assert.Equal(1f, Time.timeScale);

		// Coins are credited at once, 300 from none, but the complete screen comes after a delay:
		// it is hidden at 0.5 s and shown by 1.1 s, by which time lockFrom is 1.
		gameplay.ShowGameComplete();
		Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
		Engine.Run(0.5f);
		Assert.False(gameplay.GameCompleteController.activeSelf);
		Engine.Run(0.6f);
		Assert.True(gameplay.GameCompleteController.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("lockFrom"));

		gameplay.NextClick();
		Engine.Run(0.1f);
		Assert.Equal(1, Object.FindObjectOfType<GamePlayController>().LevelNo);
		// At level 19, NextClick leaves LevelNo at 19 instead of advancing it.
		gameplay = Play.Level(19);
		gameplay.NextClick();
		Assert.Equal(19, PlayerPrefs.GetInt("LevelNo"));
		gameplay.HomeClick();
		Engine.Run(0.1f);
		Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Job07_LostGameOpensOnlyTheGameOverScreen()
	{
		Play.Fresh();
		GamePlayController gameplay = Play.Level(0);
		gameplay.GameOver();
		// Two seconds cover the delayed screen, and lockFrom staying 0 shows that a loss unlocks
		// nothing.
		Engine.Run(2f);
		Assert.True(gameplay.GameOverController.activeSelf);
		Assert.False(gameplay.GameCompleteController.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("lockFrom"));
	}

	[Fact]
	public void Job08_SpecificArrowShownIsTheOneHidden()
	{
		Play.Fresh();
		GamePlayController gameplay = Play.Level(0);
		// Arrow 16 is the one both methods act on.
		gameplay.ShowSpecificArrow();
		Assert.True(gameplay.Arrows[16].activeSelf);
		gameplay.HideSpecificArrow();
		Assert.False(gameplay.Arrows[16].activeSelf);
	}
}
