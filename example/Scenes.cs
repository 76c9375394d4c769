// The host's part, which Unity's scene files play in the game: builds each scene's objects in code
// and sets every inspector reference that a script uses. What no script inspects is a blank
// placeholder carrying the components the scripts get from it. Physics is not simulated: Meet, Stay
// and Leave send the trigger messages where two objects meet.
using EVP;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each Build method runs inside the engine's scene load, after the previous scene's objects are
/// cleared, so every scene makes its own objects, its SoundController included.
/// </summary>
public static class Scenes
{
	public const string AdsTest = "AdsTest";

	/// <summary>What each level asks for, by level number.</summary>
	static readonly string[] LevelPlan = {
		"Hull", "Hull", "CultivateAndStore", "Drill", "WheatTransport", "AnimalsTransport", "AssetsTransport", "DropWheat", "CultivateAndStore", "Hull",
		"Hull", "Drill", "CultivateAndStore", "WheatTransport", "AnimalsTransport", "AssetsTransport", "DropWheat", "Hull", "Drill", "WheatTransport" };

	/// <summary>The unploughed ground of each level, tagged "rawMaterial".</summary>
	public static GameObject[] Grounds;

	public static void Build(string scene)
	{
		// A name not listed here matches no case and builds nothing, which leaves the loaded scene
		// empty.
		switch (scene)
		{
			case "MainMenu": BuildMainMenu(); break;
			case "LevelSelection": BuildLevelSelection(); break;
			case "GamePlay": BuildGamePlay(); break;
			case AdsTest: BuildAdsTest(); break;
		}
	}

	public static void Meet(GameObject a, GameObject b) { Touch("OnTriggerEnter", a, b); }
	public static void Stay(GameObject a, GameObject b) { Touch("OnTriggerStay", a, b); }
	public static void Leave(GameObject a, GameObject b) { Touch("OnTriggerExit", a, b); }

	/// <summary>A collider that is gone meets nothing.</summary>
	static void Touch(string message, GameObject a, GameObject b)
	{
		Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
		// The check covers both sides before either message is sent, so no pair ever gets a
		// one-sided enter or exit.
		if (!ca || !cb) return;
		// Each side is given the other's collider, as Unity's OnTrigger handlers expect, and
		// DontRequireReceiver lets objects with no such handler, like the ground, take the message
		// silently.
		a.SendMessage(message, cb, SendMessageOptions.DontRequireReceiver);
		b.SendMessage(message, ca, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// The parent is set before SetActive. An object made inactive, or placed under an inactive
	/// parent, is not active in the hierarchy, so the engine gives its scripts no Start or Update.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Gives a tagged object with a Collider, which is the pair that Touch and the scripts'
	/// CompareTag checks need.
	/// </summary>
	static GameObject Body(string name, string tag, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		go.tag = tag;
		go.AddComponent<Collider>();
		return go;
	}

	static Text Label(string name) { return Make(name).AddComponent<Text>(); }

	/// <summary>
	/// Makes an object whose Animation clip lasts clipLength seconds; the help menu and the pipe
	/// both use 0.5.
	/// </summary>
	static GameObject Animated(string name, float clipLength)
	{
		GameObject go = Make(name);
		go.AddComponent<Animation>().clip.length = clipLength;
		return go;
	}

	/// <summary>
	/// Each scene gets its own sound object, because a scene load destroys the last scene's
	/// objects.
	/// </summary>
	static SoundController Sounds()
	{
		SoundController sounds = Make("Sounds").AddComponent<SoundController>();
		sounds.ButtonAudioClip = new AudioClip { name = "ButtonClick" };
		return sounds;
	}

	static void BuildMainMenu()
	{
		// Added before the menu, so in the engine's add order AdInitializer gets its Start first.
		Make("AdInitializer").AddComponent<AdInitializer>();
		SoundController sounds = Sounds();
		GameObject canvas = Make("Canvas");
		// As in Unity, Awake runs inside AddComponent, so the references set below reach
		// MainMenuUI from Start on, but not in Awake.
		MainMenuUI menu = canvas.AddComponent<MainMenuUI>();
		menu.GameSounds = sounds;
		menu.Setting = Make("SettingPanel");
		menu.soundToggle = Make("SoundToggle").AddComponent<Toggle>();
		menu.aListener = Make("Main Camera").AddComponent<AudioListener>();
		menu.SOn = Make("SoundOn");
		menu.SOff = Make("SoundOff");
		menu.NameField = Make("NameField");
		// This text and the full-screen one are children of their panels, so hiding a panel hides
		// its text too.
		menu.InputText = Make("InputText", menu.NameField).AddComponent<Text>();
		menu.HelloNameText = Label("HelloNameText");
		menu.EnterNameFullScreen = Make("EnterNameFullScreen");
		menu.InputTextFullScreen = Make("InputTextFullScreen", menu.EnterNameFullScreen).AddComponent<Text>();
	}

	static void BuildLevelSelection()
	{
		SoundController sounds = Sounds();
		SelectionUI selection = Make("LevelSelection").AddComponent<SelectionUI>();
		selection.GameSounds = sounds;
		selection.Panel1 = Make("Panel1");
		selection.Panel2 = Make("Panel2", null, false);
		selection.Levels = new GameObject[MASHGameplaySettings.getTotalNoOfLevels()];
		for (int i = 0; i < selection.Levels.Length; i++)
		{
			// There are 20 buttons, from getTotalNoOfLevels. The first ten go under Panel1 and the
			// rest under the inactive Panel2; for example, i = 9 makes Level10 on Panel1 and i =
			// 10 makes Level11 on Panel2.
			GameObject button = Make("Level" + (i + 1), i < 10 ? selection.Panel1 : selection.Panel2);
			// Every button gets children named Number, Lock and Highlight, in that order.
			Make("Number", button);
			Make("Lock", button);
			Make("Highlight", button);
			selection.Levels[i] = button;
		}
	}

	static void BuildAdsTest()
	{
		GameObject screen = Make("AdsTestScene");
		screen.AddComponent<AdvertisementSettingsReadTest>();
		screen.AddComponent<AdsTestSceneHandler>();
	}

	/// <summary>
	/// Builds one level's objects and settings from its LevelPlan entry. Grounds must already be
	/// sized, as BuildGamePlay does before calling this.
	/// </summary>
	static LevelInfo Level(int number, GameObject fields)
	{
		string plan = LevelPlan[number];
		LevelInfo level = new LevelInfo();
		level.Field = Make("Field" + number, fields);
		// The ground sits under the level's Field and is also kept in Grounds[number], so the host
		// can make the plough meet it.
		Grounds[number] = Body("Ground", "rawMaterial", level.Field);
		level.EmptyCrops = Make("EmptyCrops" + number, fields);
		// Six drill spots, each with an inactive Sown child.
		for (int i = 0; i < 6; i++)
		{
			GameObject crop = Body("DrillCrop" + i, "DrillCrop", level.EmptyCrops);
			Make("Sown", crop, false);
		}
		level.Crops = Make("Crops" + number, fields);
		level.playerPosition = Make("PlayerPosition" + number).transform;
		level.TransportPosition = Make("TransportPosition" + number).transform;
		// Level 3, for example, gets (200, 0, 30): x is fixed, and z grows by ten units per level.
		level.TransportPosition.position = new Vector3(200, 0, 10 * number);
		level.LevelFuel = 100;
		// Level numbers start at 0 but are shown from 1, so number 0 gives "Level 1: Hull".
		level.LevelText = "Level " + (number + 1) + ": " + plan;
		// Every LevelPlan entry is one of the seven strings compared below, so each level turns on
		// exactly one task flag.
		level.doesHull = plan == "Hull";
		// Level 0 gets 2, and every other level gets 20.
		level.MinHullTime = number == 0 ? 2 : 20;
		level.doesDrill = plan == "Drill";
		level.MinCropsToDrill = 5;
		level.cultivateAndStore = plan == "CultivateAndStore";
		level.dropWheatStorageHouse = plan == "DropWheat";
		level.wheatTransport = plan == "WheatTransport";
		level.animalsTransport = plan == "AnimalsTransport";
		level.assetsTransport = plan == "AssetsTransport";
		return level;
	}

	/// <summary>
	/// The tag equals the name, so each vehicle is found by the same word. Fuel starts at 100.
	/// </summary>
	static VehicleController Vehicle(string name, string tag)
	{
		GameObject go = Body(name, tag);
		go.AddComponent<Rigidbody>();
		FuelConsumption fuel = go.AddComponent<FuelConsumption>();
		fuel.FuelText = Label(name + "FuelText");
		fuel.Fuel = 100;
		return go.AddComponent<VehicleController>();
	}

	static void BuildGamePlay()
	{
		SoundController sounds = Sounds();
		GameObject controller = Make("GamePlayController");
		GamePlayController gp = controller.AddComponent<GamePlayController>();
		gp.GameSounds = sounds;
		// The Timer lives on the controller's own object, and the plough gets this same Timer
		// below.
		gp.TimerController = controller.AddComponent<Timer>();
		gp.coinsText = Label("CoinsText");
		gp.ObjectiveText = Label("ObjectiveText");
		gp.GameCompleteController = Make("GameCompleteScreen");
		gp.GameOverController = Make("GameOverScreen");
		gp.PausedController = Make("PausedScreen");
		gp.OutOfFuelController = Make("OutOfFuelScreen");
		gp.loading = Make("Loading");
		gp.HarvestMenu = Make("HarvestMenu");
		gp.HarvestStat = Make("HarvestStat");
		gp.HelpingArt = Make("HelpingArt");
		gp.Manual = Make("Manual");
		gp.BlackOut = Make("BlackOut");
		gp.UserNameText = Make("UserName").AddComponent<TextMesh>();
		gp.Arrows = new GameObject[20];
		for (int i = 0; i < gp.Arrows.Length; i++) gp.Arrows[i] = Make("Arrow" + i);
		gp.MapPoints = new GameObject[21];
		for (int i = 0; i < gp.MapPoints.Length; i++) gp.MapPoints[i] = Make("MapPoint" + i);
		gp.CropMaterials = new[] { new Material { name = "Crop" }, new Material { name = "CropField" } };
		gp.WheatTexture = new Texture { name = "Wheat" };
		gp.RiceTexture = new Texture { name = "Rice" };
		gp.WheatBagsPickPlace = BuildPickPlace(gp, "WheatBagsPickPlace");
		gp.truckWheatBags = Make("truckWheatBags");
		gp.tralliParticle = Make("tralliParticle");
		gp.AssetsPickPlace = BuildPickPlace(gp, "AssetsPickPlace");
		gp.truckAssets = Make("truckAssets");
		gp.AnimalsPickPlace = BuildPickPlace(gp, "AnimalsPickPlace");
		gp.truckAnimals = Make("truckAnimals");
		gp.ShadePositionForWheat = Make("ShadePositionForWheat");
		gp.ThreshorPositionForWheat = Make("ThreshorPositionForWheat").transform;
		gp.ThreshorPositionForWheat.position = new Vector3(50, 0, 50);
		gp.CutterPositionForWheat = Make("CutterPositionForWheat").transform;
		// The harvester and cutter positions sit 5 units apart on x: (50, 0, 50) and (55, 0, 50).
		gp.CutterPositionForWheat.position = new Vector3(55, 0, 50);
		gp.Cutter = Make("Cutter");

		GameObject fields = Make("Fields");
		// Sized before the loop, since Level writes Grounds[number]. LevelPlan's 20 entries match
		// getTotalNoOfLevels, which sizes the selection buttons.
		Grounds = new GameObject[LevelPlan.Length];
		gp.Levels = new LevelInfo[LevelPlan.Length];
		for (int i = 0; i < gp.Levels.Length; i++) gp.Levels[i] = Level(i, fields);

		// Vehicles: 0 the tractor with its trolley, 1 the harvester, 2 the tractor.
		VehicleController tractorTrolley = Vehicle("TractorTralli", "TractorTralli");
		gp.TractorTralli = tractorTrolley.gameObject;
		// The trolley is a child of the trolley tractor, with its own Rigidbody and a collider
		// tagged tralliBody.
		gp.Tralli = Make("Tralli", gp.TractorTralli);
		gp.Tralli.AddComponent<Rigidbody>();
		Body("TralliBody", "tralliBody", gp.Tralli);
		VehicleController harvester = Vehicle("Harvester", "Harvester");
		gp.Threshor = harvester.gameObject;
		VehicleController tractor = Vehicle("Tractor", "Tractor");
		gp.Tractor = tractor.gameObject;
		GameObject vehicles = Make("Vehicles");
		// Added on the same object as VehicleManager, whose SelectVehicle finds this input with
		// GetComponent.
		vehicles.AddComponent<VehicleStandardInput>();
		gp.VehiclesController = vehicles.AddComponent<VehicleManager>();
		gp.VehiclesController.vehicles = new[] { tractorTrolley, harvester, tractor };

		// A child of the tractor tagged TAttacher, shared by the plough and the drill; each
		// machine gets its own connector under it.
		GameObject attacher = Body("TAttacher", "TAttacher", gp.Tractor);
		attacher.AddComponent<Animation>().clip.length = 0.5f;
		GameObject machines = Make("Machines");
		BuildPlough(gp, attacher, machines);
		BuildDrill(gp, attacher, machines);
		// This needs Threshor and Tralli, both of which are set above.
		BuildHarvester(gp);
		// Both places come from the same builder, so they are tagged SellPlace and use the same
		// parking positions.
		gp.WheatStorePlace = BuildSellingPlace(gp, "WheatStorePlace");
		gp.SellCityPlace = BuildSellingPlace(gp, "SellCityPlace");

		GPHelpController help = Make("Help").AddComponent<GPHelpController>();
		help.HelpMenu = Animated("HelpMenu", 0.5f);
		help.HelpBtn = Make("HelpBtn");
		help.CloseBtn = Make("CloseBtn");
		Make("Windmill").AddComponent<Spin>();
	}

	static void BuildPlough(GamePlayController gp, GameObject attacher, GameObject machines)
	{
		// Tagged Hull, with a Rigidbody and its controller on the same object, which is also its
		// HullMachine.
		GameObject plough = Body("Plough", "Hull", machines);
		plough.AddComponent<Rigidbody>();
		HullMachineController hull = plough.AddComponent<HullMachineController>();
		hull.gController = gp;
		hull.HullMachine = plough;
		hull.HullAttacher = attacher;
		hull.HullConnector = Make("HullConnector", attacher);
		hull.Machines = machines;
		hull.close = Make("HullClose");
		hull.open = Make("HullOpen");
		hull.hullAttachBtn = Make("HullAttachBtn");
		hull.hullUpDownBtn = Make("HullUpDownBtn");
		hull.statusBarControll = Make("HullStatus");
		hull.statusBar = Make("HullStatusBar", hull.statusBarControll);
		hull.cultivatedImage = new Sprite { name = "Cultivated" };
		// The plough shares the gameplay's Timer rather than holding its own.
		hull.TimerController = gp.TimerController;
		hull.DestroyParticl = Make("HullParticle");
		// The Cultivator child carries the Cultivate trigger; the host finds it by tag and makes
		// it meet a level's ground.
		Body("Cultivator", "Cultivator", plough).AddComponent<Cultivate>();
	}

	static void BuildDrill(GamePlayController gp, GameObject attacher, GameObject machines)
	{
		GameObject drillMachine = Body("DrillMachine", "Drill", machines);
		drillMachine.AddComponent<Rigidbody>();
		DrillMachineController drill = drillMachine.AddComponent<DrillMachineController>();
		drill.gController = gp;
		drill.DrillMachine = drillMachine;
		drill.DrillAttacher = attacher;
		drill.DrillConnector = Make("DrillConnector", attacher);
		drill.Machines = machines;
		drill.close = Make("DrillClose");
		drill.open = Make("DrillOpen");
		drill.drillAttachBtn = Make("DrillAttachBtn");
		drill.drillUpDownBtn = Make("DrillUpDownBtn");
		drill.statusControll = Make("DrillStatus");
		drill.statusBar = Make("DrillStatusBar", drill.statusControll);
		drill.statusBar.AddComponent<Image>();
	}

	static void BuildHarvester(GamePlayController gp)
	{
		// CropCutter sits on the harvester itself; the pipe is a tagged child of the harvester and
		// points back to the cutter.
		CropCutter cutter = gp.Threshor.AddComponent<CropCutter>();
		cutter.gController = gp;
		PipeController pipe = Body("Pipe", "Pipe", gp.Threshor).AddComponent<PipeController>();
		pipe.cropCutterController = cutter;
		pipe.totalWheat = 100;
		pipe.Particlup = Make("WheatParticles", pipe.gameObject);
		pipe.TralliWheatStatusBg = Make("TralliWheatStatusBg");
		pipe.TralliWheatStatus = Make("TralliWheatStatus", pipe.TralliWheatStatusBg);
		// The trolley's wheat load, with a Renderer, hangs under the trolley rather than under the
		// harvester.
		pipe.TralliWheat = Make("TralliWheat", gp.Tralli);
		pipe.TralliWheat.AddComponent<Renderer>();
		pipe.Anim = Animated("PipeAnim", 0.5f);
	}

	static GameObject BuildPickPlace(GamePlayController gp, string name)
	{
		// Tagged PickPlace. Its script reacts only to an object tagged TractorTralli, then hides
		// itself and shows SellCityPlace.
		GameObject place = Body(name, "PickPlace");
		place.AddComponent<PickPlace>().gController = gp;
		return place;
	}

	static GameObject BuildSellingPlace(GamePlayController gp, string name)
	{
		GameObject place = Body(name, "SellPlace");
		SellingWheat selling = place.AddComponent<SellingWheat>();
		selling.gController = gp;
		// Parking starts inactive, and the stop image under it is hidden along with it.
		selling.parking = Make(name + "Parking", null, false);
		selling.stopImageObj = Make(name + "StopImage", selling.parking);
		selling.Shade = Make(name + "Shade");
		selling.TTralliPos = Make(name + "TTralliPos").transform;
		// The two trolley positions are 6 units apart on z: (10, 0, 20) and (10, 0, 14).
		selling.TTralliPos.position = new Vector3(10, 0, 20);
		selling.TralliPos = Make(name + "TralliPos").transform;
		selling.TralliPos.position = new Vector3(10, 0, 14);
		// The selling camera, unload button, seller and buyers start inactive; the main camera,
		// deselect button, drive controls and tractor-trolley man start active.
		selling.sellingCamera = Make(name + "SellingCamera", null, false);
		selling.MainCamera = Make(name + "MainCamera");
		selling.UnloadButton = Make(name + "UnloadButton", null, false);
		selling.DisSelectButton = Make(name + "DisSelectButton");
		selling.DriveControlls = Make(name + "DriveControlls");
		selling.SellMan = Make(name + "SellMan", null, false);
		selling.SellPeople = Make(name + "SellPeople", null, false);
		selling.tractorTralliMan = Make(name + "TractorTralliMan");
		return place;
	}
}
