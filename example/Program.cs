// The start: plays a first launch as a user would, from the main menu to a completed plough level.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main()
	{
		// Set before the first load: the engine hands each loading scene's name to SceneBuilder,
		// and without it every scene comes up empty.
		Engine.SceneBuilder = Scenes.Build;
		SceneManager.LoadScene("MainMenu");
		// 0.1 s is round(0.1 / 0.02) = 5 frames of 0.02 s each.
		Engine.Run(0.1f);

		MainMenuUI menu = UnityEngine.Object.FindObjectOfType<MainMenuUI>();
		Console.WriteLine("Name prompt open: " + menu.EnterNameFullScreen.activeSelf);
		menu.InputTextFullScreen.text = "Farmer";
		menu.FullScreenNameController();
		Console.WriteLine(menu.HelloNameText.text);
		menu.PlayClick();
		Engine.Run(0.1f);

		SelectionUI selection = UnityEngine.Object.FindObjectOfType<SelectionUI>();
		selection.LevelBPressed(0);
		selection.NextClick();
		Engine.Run(0.1f);

		GamePlayController gameplay = UnityEngine.Object.FindObjectOfType<GamePlayController>();
		Console.WriteLine("Objective: " + gameplay.ObjectiveText.text);
		GPHelpController help = UnityEngine.Object.FindObjectOfType<GPHelpController>();
		Engine.Run(1f);
		help.HelpClick();
		Engine.Run(1f);

		// Index 2 is the plain tractor, since Scenes lists the vehicles as trolley tractor,
		// harvester, tractor.
		gameplay.SelectingVehicle(2);
		Console.WriteLine("Objective: " + gameplay.ObjectiveText.text);
		HullMachineController plough = UnityEngine.Object.FindObjectOfType<HullMachineController>();
		GameObject attacher = GameObject.FindGameObjectWithTag("TAttacher");
		// Sends OnTriggerStay both ways, with each side getting the other's collider, as if the
		// tractor's attacher stood at the plough.
		Scenes.Stay(plough.gameObject, attacher);
		Console.WriteLine("Attach button shown: " + plough.hullAttachBtn.activeSelf);
		plough.HullAttachBtnClick();
		Engine.Run(1f);
		plough.HullUpDownClick();
		Engine.Run(1f);
		Console.WriteLine("Plough lowered: " + plough.isHullDown);

		// The level's ground is tagged rawMaterial, so the Cultivate script's OnTriggerEnter sets
		// it cultivating.
		Scenes.Meet(GameObject.FindGameObjectWithTag("Cultivator"), Scenes.Grounds[gameplay.LevelNo]);
		gameplay.Tractor.GetComponent<EVP.VehicleController>().speed = 5f;
		// At most 500 one-frame steps, which is 10 s of game time at time scale 1; the loop stops
		// once the complete screen is active.
		for (int i = 0; i < 500 && !gameplay.GameCompleteController.activeSelf; i++) Engine.Run(Engine.FrameTime);
		Console.WriteLine("Objective: " + gameplay.ObjectiveText.text);
		Console.WriteLine("Level complete: " + gameplay.GameCompleteController.activeSelf);
		Console.WriteLine("TotalCoins " + PlayerPrefs.GetInt("TotalCoins") + ", lockFrom " + PlayerPrefs.GetInt("lockFrom"));
	}
}
