// The engine's part: builds each scene that the game loads in code, as the scene files would hold it
// (names, tags, components and the fields that the inspector sets), with its prefabs and Resources.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every builder runs inside Engine.Load, which keeps Awake from running until the builder returns,
/// so fields set after AddComponent are already in place when the scripts wake.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Menu and Menu3 share one builder and the four level names share Driving; Engine.Load matches
	/// these names ignoring case, and any other name leaves the scene empty.
	/// </summary>
	public static void Register()
	{
		Engine.Register("Menu", Menu);
		Engine.Register("Menu3", Menu);
		Engine.Register("level1", Driving);
		Engine.Register("level2", Driving);
		Engine.Register("Game1", Driving);
		Engine.Register("Game2", Driving);
	}

	/// <summary>
	/// The position is local, so children sit relative to their parent. Objects built inactive, and
	/// everything under them, get no Awake when the load ends, since Engine.Awake skips objects not
	/// active in the hierarchy.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
	{
		GameObject g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Image Picture(string name, GameObject parent, bool active = true)
	{
		return Obj(name, parent, active: active).AddComponent<Image>();
	}

	/// <summary>
	/// The slider starts at its minimum, so a throttle built with -2.5 to 25 starts at -2.5.
	/// </summary>
	static Slider Bar(string name, GameObject parent, float min, float max)
	{
		Slider s = Obj(name, parent).AddComponent<Slider>();
		s.minValue = min;
		s.maxValue = max;
		s.value = min;
		return s;
	}

	/// <summary>
	/// make is called for indexes 0 to count-1 in order, which Driving relies on when each call
	/// updates the wagon ahead.
	/// </summary>
	static T[] Many<T>(int count, System.Func<int, T> make)
	{
		T[] all = new T[count];
		for (int i = 0; i < count; i++) all[i] = make(i);
		return all;
	}

	/// <summary>
	/// Engine.Triggers treats the collider as a sphere of this radius: two objects meet when their
	/// centres are closer than the sum of the radii and at least one is a trigger, so the player
	/// (radius 1, no trigger) meets each radius-2 line trigger within 3 units.
	/// </summary>
	static Collider Trigger(GameObject g, float radius, bool isTrigger = true)
	{
		Collider c = g.AddComponent<Collider>();
		c.radius = radius;
		c.isTrigger = isTrigger;
		return c;
	}

	/// <summary>
	/// The three components share one object, as the Lanridor components look for AppodealDemo
	/// beside them; both scenes build it.
	/// </summary>
	static void Ads()
	{
		GameObject ads = Obj("Ads");
		ads.AddComponent<AppodealDemo>();
		ads.AddComponent<LanridorAppodealInit>();
		ads.AddComponent<LanridorAppodealShow>();
	}

	static void Menu()
	{
		GameObject canvas = Obj("Canvas");
		MenuManager menu = Obj("MenuManager", canvas).AddComponent<MenuManager>();
		menu.MainMenu = Obj("MainMenu", canvas).AddComponent<RectTransform>();
		// Only MainMenu starts visible; the location and level menus are built inactive.
		menu.LocationsMenu = Obj("LocationsMenu", canvas, active: false).AddComponent<RectTransform>();
		menu.LevelMenu = Obj("LevelMenu", canvas, active: false).AddComponent<RectTransform>();
		menu.blocked = new Sprite { name = "blocked" };
		menu.unlocked = new Sprite { name = "unlocked" };
		menu.star = Many(5, i => new Sprite { name = "star" + i });
		// Two location buttons, Location1 and Location2, and ten level buttons whose Text child
		// shows 1 to 10; LevelsMax below holds ten levels for each of the two locations.
		menu.locationButtons = Many(2, i => Picture("Location" + (i + 1), menu.LocationsMenu.gameObject).gameObject);
		menu.lvlButtons = Many(10, i =>
		{
			GameObject button = Picture("Level" + (i + 1), menu.LevelMenu.gameObject).gameObject;
			Picture("Image", button);
			Label("Text", button, (i + 1).ToString());
			return button;
		});
		menu.textLoading = Label("Loading", canvas, "Loading...").gameObject;
		menu.textLoading.SetActive(false);
		menu.playerInfo.LevelsMax = new[] { 10, 10 };

		GameObject mag = Obj("Mag", canvas);
		ShowHideMag showHide = Obj("ShowHideMag", canvas).AddComponent<ShowHideMag>();
		showHide.mag = mag;
		TrainSelect shop = Obj("Shop", mag).AddComponent<TrainSelect>();
		shop.Score = Label("ShopScore", mag);
		shop.trains = Many(5, i => Obj("TrainModel" + i, mag, active: false));
		shop.TrainNameText = Label("TrainName", mag);
		shop.TrainCost = Label("TrainCost", mag);
		shop.buttonNext = Obj("Next", mag);
		shop.buttonPrev = Obj("Prev", mag);
		shop.Play = Obj("Play", mag);
		shop.Buy = Obj("Buy", mag);
		string[] stats = { "StatSpeed", "StatAcceleration", "StatBrakes", "StatWagons" };
		// The wagon slider ends at the three wagons that the driving scene holds.
		shop.sliders = Many(4, i => Bar(stats[i], mag, 0, i == 3 ? 3 : 10));
		// One price label and one buy button per stat slider, matched by index: speed,
		// acceleration, brakes, wagons.
		shop.money = Many(4, i => Label("Price" + i, mag));
		shop.buybutton = Many(4, i => Obj("BuyUp" + i, mag));
		shop.Tartgetparent = Obj("WagonRows", mag).transform;
		// The wagon row is built whole and then taken out of the scene with its children by
		// Engine.Prefab, so it is only a template held in TVagonPrefab.
		GameObject row = Obj("WagonRow");
		TrainList wagon = row.AddComponent<TrainList>();
		wagon.Col = Label("Col", row);
		wagon.Cost = Label("Cost", row);
		wagon.Buybtn = Obj("Buybtn", row);
		shop.TVagonPrefab = Engine.Prefab(row);

		Label("TextScore", mag);
		string[] panels = { "Engine", "Brakes" };
		for (int i = 0; i < 2; i++)
		{
			ShopPanel panel = Obj(panels[i] + "Panel", mag).AddComponent<ShopPanel>();
			panel.type = i + 1;
			panel.indicator = Picture(panels[i] + "Bar", panel.gameObject);
			panel.btnBuy = Picture(panels[i] + "Buy", panel.gameObject).gameObject;
		}
		Ads();
	}

	static void Driving()
	{
		// The line: waypoints every 20 along z, a station, a signal and the map triggers.
		GameObject line = Obj("Line");
		GameObject way = Obj("WayPointGroup", line);
		// 101 waypoints, from z 0 to z 2000.
		for (int i = 0; i <= 100; i++) Obj("WayPoint" + i, way, 0, 0, 20 * i);
		// Along z: the activator at 200, the station and Exit at 300, the deactivator at 600;
		// activator and deactivator share the one hidden CurrentStation object.
		StationActivator activator = Obj("StationActivator", line, 0, 0, 200).AddComponent<StationActivator>();
		Trigger(activator.gameObject, 2);
		activator.CurrentStation = Obj("CurrentStation", line, 5, 0, 300, active: false);
		Trigger(Obj("Exit", line, 0, 0, 300), 2).gameObject.AddComponent<Exit>();
		StationDeactivator deactivator = Obj("StationDeactivator", line, 0, 0, 600).AddComponent<StationDeactivator>();
		Trigger(deactivator.gameObject, 2);
		deactivator.CurrentStation = activator.CurrentStation;
		for (int i = 0; i < 3; i++)
		{
			// Three camera points on each side: camst at z 280, 300 and 320 on x 8, camstback at z
			// 320, 300 and 280 on x -8.
			Obj("camst" + i, line, 8, 3, 280 + 20 * i, "camst");
			Obj("camstback" + i, line, -8, 3, 320 - 20 * i, "camstback");
		}
		SemaforManager signal = Obj("Semafor", line, 4, 0, 1100).AddComponent<SemaforManager>();
		signal.mat = new Material();
		signal.red = new Texture { name = "red" };
		signal.green = new Texture { name = "green" };
		signal.gray = new Texture { name = "gray" };
		Trigger(Obj("SemaforWarning", line, 0, 0, 1000, "SemaforAtt"), 2);
		Trigger(Obj("SemaforPref", line, 0, 0, 1100), 2);
		Trigger(Obj("MapInvertBack", line, 0, 0, 1200), 2);
		Trigger(Obj("MapInvertForw", line, 0, 0, 1240), 2);
		Trigger(Obj("BOOLL", line, 0, 0, 1280), 2);
		Trigger(Obj("BOOLR", line, 0, 0, 1320), 2);
		Trigger(Obj("RightorLeft", line, 0, 0, 1360), 2).gameObject.AddComponent<RightorLeft>();
		Obj("Right", line, 6, 0, 1360);
		// The whole line, triggers included, leaves the scene here and is handed to InitScript
		// through init.Lines below.
		Engine.Prefab(line);

		// The train: the engine car, and three wagons that InitScript enables.
		GameObject player = Obj("PLAYER", tag: "Player");
		Train train = player.AddComponent<Train>();
		trainCar car = player.AddComponent<trainCar>();
		player.AddComponent<AudioSource>();
		Trigger(player, 1, false);
		car.trainScr = train;
		// The chained assignment sets both engine and MainEngine true; the wagons leave them
		// unset.
		car.engine = car.MainEngine = true;
		car.target = player;
		car.TrainObj = Obj("TrainBody", player);
		car.trains = Many(5, i => Obj("Model" + i, car.TrainObj, active: false));
		car.bonustranform = Obj("Front", player, 0, 0, 5);
		car.audiobrakes = car.audiost = player.GetComponent<AudioSource>();
		Obj("TrainEnd", player, 0, 0, -4).AddComponent<enddistance>();
		train.trainCar = car;
		// Passengers on board when the line starts.
		train.CurrCapacity = 12;
		// Tagged MainCamera so Camera.main finds it, at height 0.184 inside the engine car.
		Camera cam = Obj("MainCamera", player, 0, 0.184f, 0, "MainCamera").AddComponent<Camera>();
		GameObject ahead = player;
		// Wagons are root objects at z -4, -8 and -12, built hidden. Each call sets ahead to the
		// wagon just made, so Wagon1 gets PLAYER as target and bonustranform, Wagon2 gets Wagon1
		// and Wagon3 gets Wagon2.
		GameObject[] wagons = Many(3, i =>
		{
			GameObject w = Obj("Wagon" + (i + 1), null, 0, 0, -4 * (i + 1), active: false);
			trainCar c = w.AddComponent<trainCar>();
			c.trainScr = train;
			c.target = c.bonustranform = ahead;
			c.TrainObj = Obj("WagonBody" + (i + 1), w);
			Obj("Doors" + (i + 1), w, tag: "VagonAnimator").AddComponent<Animator>();
			Obj("Spawn" + (i + 1), w, 2, 0, 0, "spawn");
			return ahead = w;
		});
		InitScript init = Obj("Init").AddComponent<InitScript>();
		init.Lines = new[] { line };
		init.Trains = wagons;
		init.MainTrain = train;
		init.MainCar = car;

		// The screen and its controls.
		GameObject game = Obj("Control");
		Control control = game.AddComponent<Control>();
		game.AddComponent<MyButtomEvents>();
		game.AddComponent<AudioSource>();
		control.snd1 = Obj("Speaker", game).AddComponent<AudioSource>();
		control.sound_door = new AudioClip { name = "door" };
		control.Butt = new AudioClip { name = "button" };
		control.ad = new AudioClip { name = "announcement" };
		control.ad1 = new AudioClip { name = "announcement1" };
		control.Toot = new AudioClip { name = "toot" };
		control.doorclose = new AudioClip { name = "doorclose" };
		control.sprite_open = new Sprite { name = "open" };
		control.sprite_close = new Sprite { name = "close" };
		control.cam = cam;
		control.center = player;
		control.trainCar = car;
		control.GameScreen = Obj("GameScreen", game);
		control.PauseScreen = Obj("PauseScreen", game, active: false);
		control.openDoor = Picture("DoorButton", control.GameScreen);
		control.Cabin = Obj("Cabin", control.GameScreen);
		control.cabinOut = Obj("CabinOut", control.GameScreen);
		control.cabinImage = Picture("CabinImage", control.Cabin);
		control.cabinSprite = Many(5, i => new Sprite { name = "cabin" + i });
		foreach (string side in new[] { "", "Out" })
		{
			GameObject hud = side == "" ? control.Cabin : control.cabinOut;
			// The eight labels are named Score to SpeedLimit, with Out appended for the outside
			// view. SignalWarning starts disabled, so the host's texts command skips it until it
			// is enabled.
			Text[] t = Many(8, i => Label(new[] { "Score", "Speed", "Penalty", "ScoreAdd", "Capacity", "CapacityChange", "SignalWarning", "SpeedLimit" }[i] + side, hud));
			t[6].text = "Signal ahead";
			t[6].enabled = false;
			Slider throttle = Bar("Throttle" + side, hud, -2.5f, 25), brake = Bar("Brake" + side, hud, 0, 5);
			// The cabin set fills the plain fields of Control, the CabinOut set the fields ending
			// in OUT.
			if (side == "")
			{
				control.scoreText = t[0]; control.Speed = t[1]; control.scoreTextpenalty = t[2]; control.scoreTextadd = t[3];
				control.Capacity = t[4]; control.CapacityChange = t[5]; control.SemaforAtt = t[6]; control.SpeedLimit = t[7];
				control.AccelerationSlider = throttle; control.BreackSlider = brake;
			}
			else
			{
				control.scoreTextOUT = t[0]; control.SpeedOUT = t[1]; control.scoreTextpenaltyOUT = t[2]; control.scoreTextaddOUT = t[3];
				control.CapacityOUT = t[4]; control.CapacityChangeOUT = t[5]; control.SemaforAttOUT = t[6]; control.SpeedLimitOUT = t[7];
				control.AccelerationSliderOUT = throttle; control.BreackSliderOUT = brake;
			}
		}
		Image fade = Picture("Fader", game);
		fade.color = new Color(0, 0, 0, 0);
		control.screenFader = fade.gameObject.AddComponent<ScreenFader>();
		control.screenFader.fadeImage = fade;

		ControlAddon addon = Obj("ControlAddon").AddComponent<ControlAddon>();
		addon.engine = Obj("EngineWarning", addon.gameObject).AddComponent<SpriteRenderer>();
		addon.engineFailed = Failure("EngineFailed", addon);
		addon.stationFailed = Failure("StationFailed", addon);
		addon.stopFailed = Failure("StopFailed", addon);
		addon.doorFailed = Failure("DoorFailed", addon);

		MapStation map = Obj("Map").AddComponent<MapStation>();
		// The forward map shows at start and the back one is hidden, the state MapStation.Forw
		// leaves.
		map.back = Obj("MapBack", map.gameObject, active: false);
		map.forw = Obj("MapForw", map.gameObject);
		Obj("Selectedtrain").AddComponent<Selectedtrain>().trains = Many(3, i => Obj("Cabin" + i, control.Cabin, active: false));
		Reversornot reverse = Obj("Reversornot").AddComponent<Reversornot>();
		reverse.Train = player;
		Obj("Reversgame5").AddComponent<Reversgame5>().pointZ = Many(2, i => Obj("PointZ" + i));

		// Scenery: level of detail, trees, water, smoke and the 3D horn button.
		Optimizer lod = Obj("Optimizer", player).AddComponent<Optimizer>();
		// Two houses carry the LOD tag that gtag names, at z 30 and 250; the Optimizer rides on
		// the player.
		lod.on = true;
		lod.gtag = "LOD";
		lod.sqrDist = 2500;
		Obj("House1", null, 0, 0, 30, "LOD");
		Obj("House2", null, 0, 0, 250, "LOD");
		GameObject trees = Obj("Trees");
		trees.AddComponent<TreeOptimizator>();
		Obj("Tree1", trees, 10, 0, 100).AddComponent<Renderer>();
		Obj("Tree2", trees, 10, 0, 900).AddComponent<Renderer>();
		GameObject water = Obj("Water");
		water.AddComponent<Renderer>().sharedMaterials = new[] { new Material(), new Material() };
		water.AddComponent<SetRenderQueue>().queues = new[] { 3000, 3001 };
		GameObject smoke = Obj("Smoke", null, 20, 0, 100);
		smoke.AddComponent<ParticleSystem>();
		smoke.AddComponent<REmitter>();
		GameObject horn = Obj("TootButton", control.Cabin);
		horn.AddComponent<Renderer>();
		horn.AddComponent<ButtonMy>();

		// Stations' labels, the station list and the platform crowd.
		Obj("StationIcon").AddComponent<IconStation>().text = Obj("StationIconText").AddComponent<TextMesh>();
		StationInfo info = Obj("StationInfo").AddComponent<StationInfo>();
		info.nameStation = "Park";
		info.nameSt2 = "Avenue";
		Obj("Updater").AddComponent<Updater>().train = player;
		Obj("Platform", null, 5, 0, 300, "Station");
		PeopleSpawn crowd = Obj("Crowd").AddComponent<PeopleSpawn>();
		// Two hidden people at z 295 and 300, beside the platform; the trigger at z 250 holds the
		// crowd in pS.
		crowd.people = Many(2, i => Obj("Person" + (i + 1), crowd.gameObject, 4, 0, 295 + 5 * i, active: false));
		TriggerPeople people = Obj("PeopleTrigger", null, 0, 0, 250).AddComponent<TriggerPeople>();
		Trigger(people.gameObject, 2);
		people.pS = crowd;

		// A pedestrian walking to its exit, and the prefabs that bring it back and that leave the train.
		GameObject exit = Obj("PedestrianExit", null, 10, 0, 160);
		// The exit trigger and the pedestrian both have radius 0.5, so they meet within 1 unit.
		// Starting 10 units away at speed 1.5 and 0.02 s a frame, the pedestrian closes 0.03 a
		// frame and comes within range after about 300 frames.
		Trigger(exit, 0.5f);
		Pedestrian(exit).transform.localPosition = new Vector3(10, 0, 150);
		// A second pedestrian, built the same way, becomes the Pedestrian resource and leaves the
		// scene; the first one stays.
		Engine.Resource("Pedestrian", Pedestrian(exit));
		// Respavn and the empty peoples object are built and then moved out of the scene to
		// Resources by name.
		GameObject back = Obj("Respavn");
		back.AddComponent<Respavn>();
		Engine.Resource("Respavn", back);
		Engine.Resource("peoples", Obj("peoples"));
		Ads();
	}

	static Renderer Failure(string name, ControlAddon addon)
	{
		Renderer r = Obj(name, addon.gameObject).AddComponent<Renderer>();
		r.enabled = false;
		return r;
	}

	static GameObject Pedestrian(GameObject exit)
	{
		GameObject p = Obj("Pedestrian");
		p.AddComponent<AI>().exitObj = exit;
		p.AddComponent<CharHit>();
		Trigger(p, 0.5f, false);
		return p;
	}
}
