// The game's scenes, built in code from the project's scripts as the editor's scenes would hold
// them: scene 0 the main menu, scenes 1 to 6 the missions. Pictures are blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>The enemy tanks each mission needs, as control_Manager counts them.</summary>
	public static readonly int[] targets = { 0, 2, 3, 3, 4, 4, 5 };
	/// <summary>The panels, dialogs and buttons of the scene, printed while active.</summary>
	public static readonly List<GameObject> shown = new List<GameObject>();

	/// <summary>A new player, with every scene registered, on the menu.</summary>
	public static void Boot()
	{
		// Starts from a fresh player: the old scene, the saved prefs and the clock are all reset
		// before anything is built.
		Engine.Reset();
		Application.levels[0] = Menu;
		for (int i = 1; i <= 6; i++)
		{
			// Copied so each lambda keeps its own number; capturing i would make all six build
			// mission 7, the value i has when the loop ends.
			int n = i;
			Application.levels[n] = () => Mission(n);
		}
		Application.LoadLevel(0);
	}

	/// <summary>
	/// The parent link only nests activity and destruction; an inactive object, or one under an
	/// inactive parent, is skipped by Find and by the frame loop.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Only objects made through Panel are listed in Screen's showing line.
	/// </summary>
	static GameObject Panel(string name, Transform parent, bool active = true)
	{
		GameObject go = Make(name, parent, active);
		shown.Add(go);
		return go;
	}

	/// <summary>
	/// Each component gets its own object named after it; AddComponent sends Awake at once.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component, new() { return Make(name, parent).AddComponent<T>(); }

	static Text Label(string name, Transform parent, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Only the name shows, in Screen's picture and drawn lines.
	/// </summary>
	static Texture2D Art(string name) { return new Texture2D(64, 64) { name = name }; }

	static void Menu()
	{
		// The previous scene's panels were destroyed with it; clearing keeps the list to this
		// scene's objects.
		shown.Clear();
		Make("Ads").AddComponent<AdsInilization>();
		Transform canvas = Make("Canvas").transform;
		MenuManager menu = Add<MenuManager>("MenuManager");
		// Only the starting state: MenuManager's Update sets all three panels from its static
		// flags every frame.
		menu.mainMenu = Panel("MainMenu", canvas);
		menu.missionMenu = Panel("MissionScreen", canvas, false);
		menu.settingMenu = Panel("SettingPanel", canvas, false);
		// The mission buttons sit under MissionScreen, so they show only while that screen is
		// active.
		Buttons(canvas, menu.missionMenu.transform);
		GameObject showcase = Make("ShowcaseTank");
		// CameraRotateFinal orbits this tank instead of the showcase while the EnterShop pref is
		// 1.
		GameObject shop = Make("ShopTank");
		shop.transform.position = new Vector3(30f, 0f, 0f);
		GameObject cam = Make("MenuCamera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		CameraRotateFinal orbit = cam.AddComponent<CameraRotateFinal>();
		orbit.target = showcase.transform;
		orbit.target2 = shop.transform;
		Make("Cash").AddComponent<Cash>();
	}

	/// <summary>ButtonClick, whose methods the scene's UI buttons call, with the loading screen it drives.</summary>
	static ButtonClick Buttons(Transform canvas, Transform missionScreen)
	{
		// The loading screen's slider and labels hang under LoadingBar, and the twelve mission
		// labels under LoadImage, so each group shows with its panel.
		ButtonClick bc = Add<ButtonClick>("ButtonClick", canvas);
		bc.settinGButton = Panel("SettingOffButton", canvas, false);
		bc.MissionMenu = Panel("MissionButtons", missionScreen);
		bc.LoadImage = Panel("LoadImage", canvas, false);
		bc.LoadingBar = Panel("LoadingBar", canvas, false);
		Transform bar = bc.LoadingBar.transform, image = bc.LoadImage.transform;
		bc.loadSlider = Add<Slider>("LoadSlider", bar);
		bc.LoadText = Label("LoadText", bar);
		bc.loading = Label("Loading", bar, "Loading...");
		// Index 0 is unused, so mission n's title lands at 2n-1 and its objective at 2n: mission 3
		// gets t[5] and t[6], "Destroy 3 enemy tanks".
		Text[] t = new Text[13];
		for (int n = 1; n <= 6; n++)
		{
			t[2 * n - 1] = Label("Mission" + n, image, "Mission " + n);
			t[2 * n] = Label("Mission" + n + "Objective", image, "Destroy " + targets[n] + " enemy tanks");
		}
		bc.mission1 = t[1]; bc.mission1Objective = t[2]; bc.mission2 = t[3]; bc.mission2Objective = t[4];
		bc.mission3 = t[5]; bc.mission3Objective = t[6]; bc.mission4 = t[7]; bc.mission4Objective = t[8];
		bc.mission5 = t[9]; bc.mission5Objective = t[10]; bc.mission6 = t[11]; bc.mission6Objective = t[12];
		return bc;
	}

	static void Mission(int n)
	{
		shown.Clear();
		Transform canvas = Make("Canvas").transform;
		// MenuOnly is inactive, so the mission buttons exist for ButtonClick to hold but stay
		// hidden even if their own flag is set.
		Buttons(canvas, Make("MenuOnly", canvas, false).transform);
		// Before the tank: its speedometer finds dMeter in Start, before control_Manager hides it.
		Text dMeter = Label("dMeter", canvas);

		// The Rigidbody, AudioSource and the player's scripts share one object, so GetComponent
		// calls between them find each other.
		GameObject player = Make("PlayerTank");
		player.tag = "PlayerP";
		player.AddComponent<Rigidbody>();
		player.AddComponent<AudioSource>();
		player.AddComponent<PlayerCollision>();
		speedometer meter = player.AddComponent<speedometer>();
		meter.dialTex = Art("dial");
		meter.needleTex = Art("needle");
		meter.topSpeed = 100f;
		meter.stopAngle = -120f;
		meter.topSpeedAngle = 120f;
		player.AddComponent<FireSound>();
		health bar = player.AddComponent<health>();
		bar.PlayerClockBG = Art("HealthBack");
		bar.PlayerClockFG = Art("HealthBar");
		player.AddComponent<healthSystem>().healthObj = Add<Slider>("HealthSlider", canvas).gameObject;
		player.AddComponent<AutoTarget>();

		// The aiming joystick: background and knob under one control that auto aim hides.
		GameObject rotate = Panel("RotateControl", canvas);
		GameObject joyBack = Panel("JoyBackground", rotate.transform);
		joyBack.AddComponent<GUITexture>();
		joyBack.AddComponent<JoyBackground>();
		GameObject knob = Panel("Joystick", rotate.transform);
		float w = Screen.width;
		// Scaled from the screen: at 1000 by 600 the knob sits at x 85, y 48 + 35 = 83, 60 by 60.
		// joyStickTextControler compares this x with the Joystick's defaultRect x.
		knob.AddComponent<GUITexture>().pixelInset = new Rect(w * 0.085f, Screen.height * 0.08f + w * 0.035f, w * 0.06f, w * 0.06f);
		Joystick js = knob.AddComponent<Joystick>();
		joyStickTextControler looks = knob.AddComponent<joyStickTextControler>();
		// The order matters to joyStickTextControler: 0 and 1 are the idle and active knob, 2 and
		// 3 the idle and active background.
		looks.joystickTexture = new Texture[] { Art("knob"), Art("knobActive"), Art("joyBack"), Art("joyBackActive") };
		looks.backgroundTexture = joyBack;

		GameObject turret = Make("Turret", player.transform);
		turret.AddComponent<AudioSource>();
		turretRotate turn = turret.AddComponent<turretRotate>();
		turn.js = js;
		turn.speed = 2f;
		GameObject barrel = Make("Barrel", turret.transform);
		// Poses are world poses, so this is a world position, not an offset from the turret.
		barrel.transform.position = new Vector3(0f, 1.5f, 1f);
		barrelRotation tilt = barrel.AddComponent<barrelRotation>();
		tilt.js = js;
		tilt.barrelObj = barrel;
		BarrelRotationtarget aim = barrel.AddComponent<BarrelRotationtarget>();
		aim.model = barrel;
		aim.player = player;
		// Inactive, so the tag searches, which see only active objects, leave it out.
		GameObject player2 = Make("PlayerTank2", null, false);
		player2.tag = "PlayerP";

		// An inactive parent keeps the explosion and the wreck out of Find and the frame loop;
		// Instantiate copies the source's own flag, so clones made from them start active.
		Transform prefabs = Make("Prefabs", null, false).transform;
		GameObject blast = Make("Explosion", prefabs), wreck = Make("TurretWreck", prefabs);
		AudioClip boom = new AudioClip { name = "EnemyDestroy" };
		Camera zoomCamera = Add<Camera>("ZoomCamera");
		// targets[n] tanks: mission 1 builds 2, mission 6 builds 5.
		GameObject[] enemies = new GameObject[targets[n]];
		for (int i = 0; i < enemies.Length; i++)
		{
			GameObject tank = Make("EnemyTank" + (i + 1));
			tank.tag = "enemy";
			// Staggered across and forward: tank 0 at (-10, 0, 40), tank 1 at (5, 0, 52).
			tank.transform.position = new Vector3(15f * i - 10f, 0f, 40f + 12f * i);
			tank.AddComponent<AudioSource>();
			tank.AddComponent<Renderer>();
			EnemyHealth life = tank.AddComponent<EnemyHealth>();
			life.body = tank.AddComponent<Rigidbody>();
			// One child object serves as both the turret and positiondestroy.
			life.turret = life.positiondestroy = Make(tank.name + "Turret", tank.transform);
			life.turret.transform.position = tank.transform.position;
			life.turret.AddComponent<lookAt>().player = player;
			life.healthCube = Make(tank.name + "HealthBar", tank.transform);
			healthThreeD cube = life.healthCube.AddComponent<healthThreeD>();
			cube.player = player;
			cube.health = life;
			life.DesrtyParticle = blast;
			life.TurretDestroy = wreck;
			life.EnemyDestroy = boom;
			life.player = player;
			life.zoomCamera = zoomCamera;
			tank.AddComponent<rendring>().health = life;
			enemies[i] = tank;
		}

		GameObject demo = Make("DemoTank");
		demo.tag = "enemy";
		demo.transform.position = new Vector3(0f, 0f, 30f);
		demo.AddComponent<AudioSource>();
		DemoEnemyHealth1 demoLife = demo.AddComponent<DemoEnemyHealth1>();
		demoLife.body = demo.AddComponent<Rigidbody>();
		demoLife.turret = demoLife.positiondestroy = Make("DemoTankTurret", demo.transform);
		demoLife.DesrtyParticle = blast;
		demoLife.TurretDestroy = wreck;
		demoLife.EnemyDestroy = boom;
		demoLife.player = player;
		demoLife.zoomCamera = zoomCamera;
		DemoScript tutorial = Add<DemoScript>("Tutorial");
		tutorial.joyGametouch1 = Panel("JoyHint", canvas); tutorial.joy_image = Panel("JoyHintImage", canvas);
		tutorial.ZoomGametouch2 = Panel("ZoomHint", canvas); tutorial.zoom_image = Panel("ZoomHintImage", canvas);
		tutorial.AutoGametouch3 = Panel("AutoHint", canvas); tutorial.auto_image = Panel("AutoHintImage", canvas);
		tutorial.ScroolGametouch4 = Panel("ScrollHint", canvas); tutorial.scrool_image = Panel("ScrollHintImage", canvas);
		tutorial.FireGametouch5 = Panel("FireHint", canvas); tutorial.fire_image = Panel("FireHintImage", canvas);
		// Every mission has at least two enemy tanks, so enemies[0] and enemies[1] always exist
		// here.
		tutorial.tank1 = enemies[0];
		tutorial.Tank2 = enemies[1];
		tutorial.DemoTank = demo;

		// Both cameras start at (0, 5, -10); SmoothFollow and touchorbit each take the player as
		// target.
		GameObject cam = Make("MainCamera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 5f, -10f);
		cam.AddComponent<Camera>();
		cam.AddComponent<SmoothFollow>().target = player.transform;
		touchorbit orbit = Add<touchorbit>("OrbitCamera");
		orbit.transform.position = new Vector3(0f, 5f, -10f);
		orbit.target = player.transform;
		orbit.xspeed = orbit.yspeed = 10f;

		Make("UnityAds").AddComponent<CallUnityAd>();
		Make("Ads").AddComponent<AdsInilization2>();
		Add<moreLevel>("MoreLevel").moreLevelObj = Panel("MoreLevelNotice", canvas, false);
		Add<Wall_Builder_Finishing_CS>("Block").Set_Mass(40f);
		// Missions 2 and 3 have three tanks each, so enemies[2] exists for both.
		if (n == 2)
			Add<scenc2Tank>("SceneTanks").tank3 = enemies[2];
		if (n == 3)
			Add<scenc3Tank>("SceneTanks").tank3 = enemies[2];

		// Created last: Run walks objects in creation order, so in the first frame this Start
		// comes after every other script's Start.
		control_Manager cm = Add<control_Manager>("GameManager");
		cm.missioncomplete = Panel("MissionComplete", canvas, false);
		cm.MissionTankReward = Label("TankReward", cm.missioncomplete.transform);
		cm.MissionReward = Label("MissionReward", cm.missioncomplete.transform);
		cm.totalMissionReward = Label("TotalReward", cm.missioncomplete.transform);
		cm.PauseDialog = Panel("PauseDialog", canvas, false);
		cm.MissionFailed = Panel("MissionFailed", canvas, false);
		cm.pauseButton = Panel("PauseButton", canvas);
		cm.reloadTexture = Panel("Slider", canvas);
		cm.reloadTexture.AddComponent<Slider>().value = 1f;
		cm.AutoButton = Panel("AutoButton", canvas);
		cm.NonAutoButton = Panel("NonAutoButton", canvas, false);
		cm.MapbuttonOn = Panel("MapButtonOn", canvas, false);
		cm.MapbuttonOFF = Panel("MapButtonOff", canvas);
		cm.firebutton2 = Panel("FireButton", canvas);
		cm.joy = knob;
		cm.JoyRotate = rotate;
		cm.joybgd = joyBack;
		cm.map = Add<RadarSystem>("Radar", canvas);
		cm.mp2 = Add<RadarSystem>("Radar2", canvas);
		cm.zoomScroll = Panel("ZoomSlider", canvas);
		cm.zoomScroll.AddComponent<Slider>();
		cm.zoomImage = Panel("ZoomImage", canvas);
		// Four fields name the same PlayerTank; the second and third players stay inactive.
		cm.pTank = cm.Player = cm.player = cm.P1 = player;
		cm.player2 = cm.P2 = player2;
		cm.P3 = Make("PlayerTank3", null, false);
		cm.dMeter = dMeter.gameObject;
		cm.ZoomCamera = zoomCamera.gameObject;
		cm.MissionText = Label("MissionText", canvas);
		cm.enemy1 = enemies[0];
		cm.enemy2 = enemies[1];
	}
}
