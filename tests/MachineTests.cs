/*
 * Checks the machines in the gameplay scene by making scene objects meet or leave with the Scenes
 * helpers and advancing time with Engine.Run. The plough test follows attaching, lowering and
 * ploughing until the level completes. The pipe test fills the trolley, and the store test waits
 * out the storing zone and the transport delivery. The help and spin tests check the help toggle
 * and the rotation on each frame. Progress is read from status bar scales and CurrentWheat, and
 * the level end from GameCompleteController and the objective text.
 */
using EVP;
using UnityEngine;
using Xunit;

public class MachineTests
{
	[Fact]
	public void Job08_PloughShowsOnlyForTheDrivenTractorAndPloughsOnlyWhileLoweredOnRawGround()
	{
		Play.Fresh();
		GamePlayController gameplay = Play.Level(0);
		HullMachineController plough = Object.FindObjectOfType<HullMachineController>();
		// Before a vehicle is chosen the attach button stays hidden, and after vehicle 2 is
		// selected the same contact shows it, so the button depends on the driven tractor.
		Scenes.Stay(plough.gameObject, plough.HullAttacher);
		Assert.False(plough.hullAttachBtn.activeSelf);
		gameplay.SelectingVehicle(2);
		Scenes.Stay(plough.gameObject, plough.HullAttacher);
		Assert.True(plough.hullAttachBtn.activeSelf);
		plough.HullAttachBtnClick();
		Assert.Same(plough.HullAttacher.transform, plough.HullMachine.transform.parent);
		Engine.Run(0.6f);
		plough.HullUpDownClick();
		Engine.Run(1f);
		Assert.True(plough.isHullDown);

		GameObject cultivator = GameObject.FindGameObjectWithTag("Cultivator");
		gameplay.Tractor.GetComponent<VehicleController>().speed = 5f;
		Scenes.Meet(cultivator, Scenes.Grounds[0]);
		// Stopping the tractor on raw ground must print no ERROR, and with the tractor stopped the
		// status bar stays at zero.
		string output = Play.Output(() => { gameplay.StoppingVehicle(); Engine.Run(1f); });
		Assert.DoesNotContain("ERROR", output);
		Assert.Equal(0f, plough.statusBar.transform.localScale.x);
		Scenes.Leave(cultivator, Scenes.Grounds[0]);
		// Half a second of driving away from the ground leaves the bar at zero, so ploughing needs
		// contact with the ground.
		gameplay.SelectingVehicle(2);
		gameplay.Tractor.GetComponent<VehicleController>().speed = 5f;
		Engine.Run(0.5f);
		Assert.Equal(0f, plough.statusBar.transform.localScale.x);
		Scenes.Meet(cultivator, Scenes.Grounds[0]);
		Engine.Run(0.2f);
		// 0.2 s on the ground gives a bar scale between 0.4 and 0.5, and leaving the ground keeps
		// it at that value.
		float ploughed = plough.statusBar.transform.localScale.x;
		Assert.InRange(ploughed, 0.4f, 0.5f);
		Scenes.Leave(cultivator, Scenes.Grounds[0]);
		Engine.Run(0.5f);
		Assert.Equal(ploughed, plough.statusBar.transform.localScale.x);

		Scenes.Meet(cultivator, Scenes.Grounds[0]);
		// With the hull raised, three seconds on the ground do not complete the level. Lowering it
		// again and waiting 3.5 s more does.
		plough.HullUpDownClick();
		Assert.False(plough.isHullDown);
		Engine.Run(3f);
		Assert.False(gameplay.GameCompleteController.activeSelf);
		plough.HullUpDownClick();
		Engine.Run(3.5f);
		Assert.Equal("Congratulations . . . Level Upgraded ", gameplay.ObjectiveText.text);
		Assert.True(gameplay.GameCompleteController.activeSelf);
		// A second attach click puts the plough back under Machines.
		plough.HullAttachBtnClick();
		Assert.Same(plough.Machines.transform, plough.HullMachine.transform.parent);
	}

	[Fact]
	public void Job10_HarvesterPipeFillsTheTrolleyKeepsAPartialLoadAndStopsWhenFull()
	{
		Play.Fresh();
		GamePlayController gameplay = Play.Level(2);
		PipeController pipe = Object.FindObjectOfType<PipeController>();
		GameObject body = GameObject.FindGameObjectWithTag("tralliBody");
		// Without PipeBtnClick, contact with the trolley body adds no wheat.
		Scenes.Meet(pipe.gameObject, body);
		Engine.Run(1f);
		Assert.Equal(0f, pipe.CurrentWheat);
		Scenes.Leave(pipe.gameObject, body);

		pipe.cropCutterController.PipeBtnClick();
		// A 0.2 s contact followed by leaving adds nothing and turns the particles off.
		Scenes.Meet(pipe.gameObject, body);
		Engine.Run(0.2f);
		Scenes.Leave(pipe.gameObject, body);
		Engine.Run(1f);
		Assert.Equal(0f, pipe.CurrentWheat);
		Assert.False(pipe.Particlup.activeSelf);

		Scenes.Meet(pipe.gameObject, body);
		// Two seconds of contact give about 9 to 10, and the trolley scales follow CurrentWheat /
		// 100; for example, 9.5 gives 0.095.
		Engine.Run(2f);
		Assert.InRange(pipe.CurrentWheat, 9f, 10f);
		Assert.Equal(pipe.CurrentWheat / 100f, pipe.TralliWheatStatus.transform.localScale.x, 3);
		Assert.Equal(pipe.CurrentWheat / 100f, pipe.TralliWheat.transform.localScale.y, 3);
		Scenes.Leave(pipe.gameObject, body);
		float kept = pipe.CurrentWheat;
		Engine.Run(1f);
		Assert.Equal(kept, pipe.CurrentWheat);

		Scenes.Meet(pipe.gameObject, body);
		// Twenty more seconds reach the cap of 100. The scale is then 1, the particles are off,
		// the store place is shown and the objective turns to storing.
		Engine.Run(20f);
		Assert.Equal(100f, pipe.CurrentWheat);
		Assert.Equal(1f, pipe.TralliWheatStatus.transform.localScale.x);
		Assert.False(pipe.Particlup.activeSelf);
		Assert.True(gameplay.WheatStorePlace.activeSelf);
		Assert.Equal("Store Your Wheat Trolly in Wheat Store House ", gameplay.ObjectiveText.text);
	}

	[Fact]
	public void Job11_TrolleyStoredAfterFiveSecondsInTheZoneLeavingEarlyResetsTheWaitAndTransportLoadsAtThePickPlace()
	{
		Play.Fresh();
		GamePlayController gameplay = Play.Level(2);
		PipeController pipe = Object.FindObjectOfType<PipeController>();
		// CurrentWheat is preset to 95, so only a short pour comes before the storing checks.
		pipe.CurrentWheat = 95;
		pipe.cropCutterController.PipeBtnClick();
		Scenes.Meet(pipe.gameObject, GameObject.FindGameObjectWithTag("tralliBody"));
		Engine.Run(1f);
		SellingWheat store = gameplay.WheatStorePlace.GetComponent<SellingWheat>();

		Scenes.Meet(store.gameObject, gameplay.TractorTralli);
		// After 3 s in the zone, parking shows. Leaving hides it, and the camera is still off
		// after the next 4 s, so the wait restarts and does not keep the earlier 3 s.
		Engine.Run(3f);
		Assert.True(store.parking.activeSelf);
		Scenes.Leave(store.gameObject, gameplay.TractorTralli);
		Assert.False(store.parking.activeSelf);
		Scenes.Meet(store.gameObject, gameplay.TractorTralli);
		Engine.Run(4f);
		Assert.False(store.sellingCamera.activeSelf);
		// At 5.2 s the camera is on, both trolleys sit at the store positions and the Tralli body
		// is kinematic.
		Engine.Run(1.2f);
		Assert.True(store.sellingCamera.activeSelf);
		Assert.Equal(store.TTralliPos.position, gameplay.TractorTralli.transform.position);
		Assert.Equal(store.TralliPos.position, gameplay.Tralli.transform.position);
		Assert.True(gameplay.Tralli.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal("Congratulations . . . Level Upgraded ", gameplay.ObjectiveText.text);
		// The complete screen is still hidden 3 s after storing and is shown by 5 s.
		Engine.Run(3f);
		Assert.False(gameplay.GameCompleteController.activeSelf);
		Engine.Run(2f);
		Assert.True(gameplay.GameCompleteController.activeSelf);

		Play.Fresh();
		// In level 4 the sell city and its camera start hidden until the bags are picked up.
		gameplay = Play.Level(4);
		SellingWheat city = gameplay.SellCityPlace.GetComponent<SellingWheat>();
		Assert.False(city.gameObject.activeSelf);
		Assert.False(city.sellingCamera.activeSelf);
		Assert.False(gameplay.truckWheatBags.activeSelf);
		gameplay.SelectingVehicle(0);
		// Reaching the pick place hides it, shows the truck bags and reveals the city.
		Scenes.Meet(gameplay.WheatBagsPickPlace, gameplay.TractorTralli);
		Assert.True(gameplay.truckWheatBags.activeSelf);
		Assert.False(gameplay.WheatBagsPickPlace.activeSelf);
		Assert.True(city.gameObject.activeSelf);
		Engine.Run(0.1f);
		Scenes.Meet(city.gameObject, gameplay.TractorTralli);
		// Six seconds in the city show SellMan, and four more bring the complete screen.
		Engine.Run(6f);
		Assert.True(city.SellMan.activeSelf);
		Engine.Run(4f);
		Assert.True(gameplay.GameCompleteController.activeSelf);
	}

	[Fact]
	public void Job13_HelpOpensAtStartTogglesAndIgnoresClicksDuringItsAnimation()
	{
		Play.Fresh();
		Play.Level(0);
		GPHelpController help = Object.FindObjectOfType<GPHelpController>();
		Assert.True(help.HelpMenu.activeSelf);
		// The menu is open at start, and the first click sets isHelpShow at once. The click 0.5 s
		// later falls inside the animation and is ignored, so 0.6 s later the menu is closed and
		// HelpBtn is shown.
		help.HelpClick();
		Assert.True(help.isHelpShow);
		Engine.Run(0.5f);
		help.HelpClick();
		Engine.Run(0.6f);
		Assert.False(help.HelpMenu.activeSelf);
		Assert.True(help.HelpBtn.activeSelf);
		// A click after the animation reopens the menu with its close button.
		help.HelpClick();
		Engine.Run(0.6f);
		Assert.True(help.HelpMenu.activeSelf);
		Assert.True(help.CloseBtn.activeSelf);
	}

	/// <summary>
	/// Returns the Z angle in degrees as 2·atan2(z, w), which holds for rotations about Z only; for
	/// example, z = sin 22.5° and w = cos 22.5° give 45.
	/// </summary>
	static double AngleAboutZ(Quaternion q) { return 2 * System.Math.Atan2(q.z, q.w) * 180 / System.Math.PI; }

	[Fact]
	public void Job14_SpinTurnsOneDegreeAboutZEachFrame()
	{
		Play.Fresh();
		Play.Level(0);
		Transform windmill = Object.FindObjectOfType<Spin>().transform;
		double before = AngleAboutZ(windmill.rotation);
		// 45 frames at one degree each should add 45 degrees, checked to two decimals.
		Engine.Run(45 * Engine.FrameTime);
		Assert.Equal(before + 45, AngleAboutZ(windmill.rotation), 2);
	}
}
