// One short test for each thing the game does, run on the host's scenes through its commands.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static state, such as Time, PlayerPrefs, GUI.drawn, the ads list and the game's
/// static counters, so the assembly attribute above runs them one at a time.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Expected enemy count per mission, read by mission number 1 to 6 in
	/// MissionStartLoadsItsScene; mission 2, for example, shows "Tank: 0/3".
	/// </summary>
	static readonly int[] targets = { 0, 2, 3, 3, 4, 4, 5 };
	/// <summary>
	/// Every ad call the game makes lands in this one shared list, so tests clear it before
	/// counting.
	/// </summary>
	static List<string> Ads { get { return AdsManager.SharedObject().asked; } }

	/// <summary>
	/// Boots the game and opens a scene, then steps one frame so start-up code runs before any
	/// command.
	/// </summary>
	static void Open(int scene)
	{
		Scenes.Boot();
		// Set before any level loads: TutorialEndsWithDemoTank shows that, when it is unset,
		// mission 1 starts with a DemoTank instead of EnemyTank1.
		PlayerPrefs.SetInt("DemoFinish", 1);
		if (scene > 0)
			Application.LoadLevel(scene);
		Engine.Step();
		// Cleared after the boot frame, so later ad checks count only what the test itself causes.
		Ads.Clear();
	}

	/// <summary>
	/// Runs each host command in order, each one the way a line of a script would be run.
	/// </summary>
	static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Commands.Do(line);
	}

	/// <summary>
	/// Four hits, because FourHitsDestroyAnEnemyTank shows the health bar drops 0.7 from 2.8 per
	/// hit and the fourth destroys the tank.
	/// </summary>
	static void Kill(string tank) { Do("hit " + tank, "hit " + tank, "hit " + tank, "hit " + tank); }
	static GameObject Obj(string name) { return GameObject.Find(name); }
	/// <summary>
	/// The g &amp;&amp; test drops destroyed objects, and activeInHierarchy also hides children of
	/// an inactive parent.
	/// </summary>
	static bool Shows(string name) { return Scenes.shown.Any(g => g && g.name == name && g.activeInHierarchy); }
	static string Says(string name) { return Obj(name).GetComponent<Text>().text; }
	/// <summary>
	/// Signed shortest turn in [-180, 180): from 359 to 1, (1 - 359) % 360 is -358, plus 540 is
	/// 182, % 360 is 182, minus 180 gives 2.
	/// </summary>
	static float Turned(float from, float to) { return ((to - from) % 360f + 540f) % 360f - 180f; }
	/// <summary>
	/// Single throws unless the texture was drawn exactly once this frame.
	/// </summary>
	static float Width(string texture) { return GUI.drawn.Single(d => d.texture.name == texture).rect.width; }

	[Fact]
	public void MenuButtonsSwitchScreens()
	{
		Open(0);
		foreach (string button in new[] { "Play", "Enter", "MissionButton" })
		{
			Do("button BackButton");
			Assert.True(Shows("MainMenu") && !Shows("MissionScreen"));
			Do("button " + button);
			Assert.True(Shows("MissionScreen") && !Shows("MainMenu"));
		}
		Do("button BackButton2");
		Assert.True(Shows("MainMenu") && !Shows("MissionScreen"));
		Do("button Setting", "button Enter");
		Assert.True(Shows("MainMenu") && !Shows("MissionScreen"));
		// Across every press above, exactly one ad is asked for.
		Assert.Equal(new[] { "HeyzapInterstitial" }, Ads);
	}

	[Fact]
	public void SettingsPanelAndSound()
	{
		Open(0);
		Do("button Setting");
		Assert.True(Shows("SettingPanel"));
		// Pressed inside the settings panel, more and share open no link, unlike the same buttons
		// in StoreLinksAndQuit.
		Do("button more", "button share", "button SettingOff");
		Assert.Empty(Application.openedURLs);
		Assert.False(Shows("SettingPanel"));
		// A stored 1 under "music" or "sound" marks that channel as off.
		Do("button MusicOff");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Do("button MusicOn", "button SounOff");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		// The wait lets the asynchronous load finish, so the mission scene and its PlayerTank
		// exist.
		Do("button Mission1Start", "wait 0.05");
		AudioSource fire = Obj("PlayerTank").GetComponent<AudioSource>();
		Assert.Equal(0f, fire.volume);
		Do("button SoundOn");
		Assert.Equal(1f, fire.volume);
	}

	[Fact]
	public void MissionStartLoadsItsScene()
	{
		for (int n = 1; n <= 6; n++)
		{
			Open(0);
			Do("button Play", "button Mission" + n + "Start");
			Assert.True(Shows("LoadingBar") && Shows("LoadImage"));
			Assert.True(Obj("Mission" + n).GetComponent<Text>().enabled && Obj("Mission" + n + "Objective").GetComponent<Text>().enabled);
			// n % 6 + 1 is the next mission, wrapping from 6 to 1, and its texts must stay
			// disabled.
			Assert.False(Obj("Mission" + (n % 6 + 1)).GetComponent<Text>().enabled);
			Assert.Equal("0%", Says("LoadText"));
			Do("wait 0.05");
			Assert.Equal(n, Application.loadedLevel);
			Assert.Equal("Tank: 0/" + targets[n], Says("MissionText"));
		}
		for (int n = 1; n <= 2; n++)
		{
			Open(0);
			// The Level_ buttons load without showing the loading bar.
			Do("button Level_" + n);
			Assert.False(Shows("LoadingBar"));
			Do("wait 0.05");
			Assert.Equal(n, Application.loadedLevel);
		}
	}

	[Fact]
	public void StoreLinksAndQuit()
	{
		Open(0);
		Do("button TryMe", "button more", "button share");
		Assert.Equal(3, Application.openedURLs.Distinct().Count(u => u.StartsWith("https://play.google.com/store/")));
		Assert.False(Application.quitCalled);
		Do("button Quit");
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void AdsAreAskedFor()
	{
		Ads.Clear();
		Scenes.Boot();
		PlayerPrefs.SetInt("DemoFinish", 1);
		Engine.Step();
		// Ads is cleared before Boot here, so it catches the start-up sequence; together with
		// Skip(3), exactly five calls must come in this order.
		Assert.Equal(new[] { "DisableTestMode", "DisableLogger" }, Ads.Take(2));
		Assert.StartsWith("Initialize YOUR_ADMOB_BANNER_ID", Ads[2]);
		Assert.Equal(new[] { "Banner", "AdmobInterstitial" }, Ads.Skip(3));
		Ads.Clear();
		Do("button Mission1Start", "wait 0.05");
		Assert.Contains("Banner", Ads);
		Assert.Contains(Ads, a => a.StartsWith("Initialize"));
		Do("key escape");
		Assert.Contains("UnityAd", Ads);
	}

	[Fact]
	public void MenuCameraOrbits()
	{
		Open(0);
		Transform cam = Obj("MenuCamera").transform;
		Vector3 showcase = Obj("ShowcaseTank").transform.position;
		// The menu camera starts 12.5 units from the showcase tank.
		Assert.Equal(12.5f, Vector3.Distance(cam.position, showcase), 3);
		float yaw = cam.eulerAngles.y;
		Do("wait 0.02");
		// Idle orbiting turns -0.35 degrees in 0.02 s.
		Assert.Equal(-0.35f, Turned(yaw, cam.eulerAngles.y), 2);
		yaw = cam.eulerAngles.y;
		Do("touch 300 300 began", "touch 390 300 moved");
		// A 90-pixel drag starting at x 300 adds 1.35 degrees on top of the idle -0.35.
		Assert.Equal(-0.35f + 1.35f, Turned(yaw, cam.eulerAngles.y), 2);
		yaw = cam.eulerAngles.y;
		Do("touch 1000 300 began", "touch 1100 300 moved");
		// A 100-pixel drag starting at x 1000 gives a total turn of 0.7 degrees.
		Assert.Equal(0.7f, Turned(yaw, cam.eulerAngles.y), 2);
		// Two fingers moving apart, 20 pixels each, bring the camera in from 12.5 to 10 units.
		Do("touch 500 300 moved -20 0|700 300 moved 20 0");
		Assert.Equal(10f, Vector3.Distance(cam.position, showcase), 3);
		Do("scroll -10");
		Assert.Equal(15f, Vector3.Distance(cam.position, showcase), 3);
		// With EnterShop set, the camera ends 15 units from ShopTank rather than the showcase
		// tank.
		PlayerPrefs.SetInt("EnterShop", 1);
		Do("wait 0.02");
		Assert.Equal(15f, Vector3.Distance(cam.position, Obj("ShopTank").transform.position), 3);
	}

	[Fact]
	public void CounterBlankWhilePausedOrDead()
	{
		Open(2);
		Kill("EnemyTank1");
		// The counter shows the kill only after the wait.
		Do("wait 1.25");
		Assert.Equal("Tank: 1/3", Says("MissionText"));
		Do("button pauseFunction");
		Assert.Equal("", Says("MissionText"));
		Do("button Resume");
		Assert.Equal("Tank: 1/3", Says("MissionText"));
		// Ten hits of 10 take the player from 100 to 0, and the counter stays blank once the
		// player is dead.
		for (int i = 0; i < 10; i++)
			Do("hit PlayerTank");
		Assert.Equal("", Says("MissionText"));
	}

	[Fact]
	public void FourHitsDestroyAnEnemyTank()
	{
		Open(1);
		Transform bar = Obj("EnemyTank1HealthBar").transform;
		Assert.Equal(2.8f, bar.localScale.x);
		foreach (float width in new[] { 2.1f, 1.4f, 0.7f })
		{
			Do("hit EnemyTank1");
			Assert.Equal(width, bar.localScale.x);
		}
		Do("hit EnemyTank1");
		// The kill counts at once, but the tank object and EnemyHealth.counter take the 1.35 s
		// wait; one of mission 1's two tanks is not enough to finish.
		Assert.Equal(1, control_Manager.count);
		Assert.NotNull(Obj("Explosion(Clone)"));
		Assert.Contains("EnemyTank1: EnemyDestroy", AudioSource.played);
		Do("wait 1.35");
		Assert.Null(Obj("EnemyTank1"));
		Assert.Equal(1, EnemyHealth.counter);
		Assert.False(EnemyHealth.GameFinish);

		Transform turret = Obj("EnemyTank2Turret").transform;
		Vector3 toPlayer = Obj("PlayerTank").transform.position - turret.position;
		// The turret's forward and the normalized direction to the player must agree within 1e-4.
		Assert.True(Vector3.Distance(turret.rotation * Vector3.forward, toPlayer * (1f / toPlayer.magnitude)) < 1e-4f);
		EnemyHealth second = Obj("EnemyTank2").GetComponent<EnemyHealth>();
		// Destroying the renderer disables the tank's EnemyHealth within a frame.
		Object.Destroy(second.GetComponent<Renderer>());
		Do("wait 0.05");
		Assert.False(second.enabled);
	}

	[Fact]
	public void MissionOneWon()
	{
		Open(1);
		Kill("EnemyTank1");
		Kill("EnemyTank2");
		Do("wait 1.25");
		Assert.True(EnemyHealth.GameFinish);
		Assert.True(Shows("MoreLevelNotice"));
		// The notice is shown at 1.25 s and gone by 2.65 s, and MissionComplete appears only by
		// 2.85 s.
		Do("wait 1.4");
		Assert.False(Shows("MissionComplete") || Shows("MoreLevelNotice"));
		Do("wait 0.2");
		Assert.True(Shows("MissionComplete"));
		// Two tanks at 500 give 1000, plus the 2000 mission reward, which gives 3000; the same
		// total is saved under totalMissionCash.
		Assert.Equal("Tank Reward:500*2$=1000$", Says("TankReward"));
		Assert.Equal("Mission Reward: 2000$", Says("MissionReward"));
		Assert.Equal("Total Reward: 3000$", Says("TotalReward"));
		Assert.Equal(3000, PlayerPrefs.GetInt("totalMissionCash"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, Ads.Count(a => a == "AdmobInterstitial"));
	}

	[Fact]
	public void PlayerShotDownFailsMission()
	{
		Open(1);
		// The bar is 0.166 of the screen width at full health, 212.48 pixels at 1280, and scales
		// with health, giving 191.23 at 90.
		Assert.Equal(Screen.width * 0.166f, Width("HealthBar"), 2);
		Do("hit PlayerTank");
		Assert.Equal(90f, PlayerCollision.playerhealth);
		Assert.Equal(Screen.width * 0.9f * 0.166f, Width("HealthBar"), 2);
		// Hitting something that is not a shell leaves health at 90.
		Engine.Step(() => Obj("PlayerTank").transform.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Rock") }));
		Assert.Equal(90f, PlayerCollision.playerhealth);
		for (int i = 0; i < 10; i++)
			Do("hit PlayerTank");
		// Ten more hits of 10 would reach -10, yet health reads 0.
		Assert.Equal(0f, PlayerCollision.playerhealth);
		Assert.DoesNotContain(GUI.drawn, d => d.texture.name == "HealthBar");
		// The tank is still there at 1.4 s, gone by 1.6 s, and the failure screen shows only by
		// 2.1 s.
		Do("wait 1.4");
		Assert.NotNull(Obj("PlayerTank"));
		Do("wait 0.2");
		Assert.Null(Obj("PlayerTank"));
		Assert.False(Shows("MissionFailed"));
		Do("wait 0.5");
		Assert.True(Shows("MissionFailed"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesAndHidesControls()
	{
		Open(1);
		string[] controls = { "Joystick", "FireButton", "MapButtonOff", "AutoButton", "PauseButton" };
		Do("button pauseFunction");
		Assert.True(Shows("PauseDialog"));
		Assert.Equal(0f, Time.timeScale);
		Assert.DoesNotContain(controls, Shows);
		Do("button Resume");
		Assert.False(Shows("PauseDialog"));
		Assert.Equal(1f, Time.timeScale);
		Assert.All(controls, c => Assert.True(Shows(c)));
		Do("key escape");
		Assert.True(Shows("PauseDialog"));
		Do("key escape");
		Assert.False(Shows("PauseDialog"));
		// Exactly two Unity ads are asked for over the pauses and resumes above.
		Assert.Equal(2, Ads.Count(a => a == "UnityAd"));
	}

	[Fact]
	public void RestartAndMenu()
	{
		Open(0);
		Do("button Play", "button Mission2Start", "wait 0.05", "hit PlayerTank", "button pauseFunction", "button Restart", "wait 0.05");
		Assert.Equal(2, Application.loadedLevel);
		// Restart reloads mission 2 with full health and a zero counter, despite the earlier hit.
		Assert.Equal(100f, PlayerCollision.playerhealth);
		Assert.Equal("Tank: 0/3", Says("MissionText"));
		Do("button Menu", "wait 0.05");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Shows("MainMenu") && !Shows("MissionScreen"));
	}

	[Fact]
	public void FireTapEmptiesReloadSlider()
	{
		Open(1);
		Slider reload = Obj("Slider").GetComponent<Slider>();
		Do("touch 1100 130 began");
		Assert.True(control_Manager.sendFireLink);
		Assert.True(reload.value < 0.01f);
		// The second tap, made at 1 s while the slider is part full, leaves it between 0.4 and
		// 0.5, so it does not empty it again.
		Do("wait 1", "touch 1100 130 began");
		Assert.InRange(reload.value, 0.4f, 0.5f);
		// The slider is still below 1 at 2.1 s and full by 2.2 s.
		Do("wait 1.1");
		Assert.True(reload.value < 1f);
		Do("wait 0.1");
		Assert.Equal(1f, reload.value);
	}

	[Fact]
	public void BinocularZoomSteps()
	{
		Open(1);
		Assert.False(Shows("ZoomImage"));
		// The same tap spot that opens the zoom view also brings up the speedometer in
		// SpeedometerShowsSpeed.
		Do("touch 1200 240 began");
		Assert.True(Shows("ZoomImage") && Shows("ZoomSlider"));
		for (int step = 1; step <= 4; step++)
		{
			Do("slide ZoomSlider " + step);
			Assert.Equal(step, control_Manager.checkValue);
		}
	}

	[Fact]
	public void MapToggle()
	{
		Open(1);
		RadarSystem radar = Obj("Radar").GetComponent<RadarSystem>(), radar2 = Obj("Radar2").GetComponent<RadarSystem>();
		Do("button Map");
		Assert.False(radar.enabled || radar2.enabled);
		Assert.True(Shows("MapButtonOn") && !Shows("MapButtonOff"));
		Do("button Map");
		Assert.True(radar.enabled && radar2.enabled);
		Assert.True(Shows("MapButtonOff") && !Shows("MapButtonOn"));
	}

	[Fact]
	public void AutoAimPicksNearestEnemy()
	{
		Open(3);
		// Moved to (0, 0, 10) so it is the nearest enemy; the aim point below sits 1.2 above it.
		Obj("EnemyTank2").transform.position = new Vector3(0f, 0f, 10f);
		Do("button Auto");
		Assert.False(Shows("RotateControl"));
		Assert.True(Shows("NonAutoButton"));
		Assert.Equal("EnemyTank2", control_Manager.closestLink.name);
		Assert.Equal("EnemyTank2", AutoTarget.closestLink.name);
		Transform barrel = Obj("Barrel").transform;
		Quaternion aim = Quaternion.LookRotation(new Vector3(0f, 1.2f, 10f) - barrel.position);
		float before = Quaternion.Angle(barrel.rotation, aim);
		Do("wait 1");
		// After 1 s the barrel is about 1.5 degrees closer to the aim, to one decimal place.
		Assert.Equal(before - 1.5f, Quaternion.Angle(barrel.rotation, aim), 1);
		Do("key g");
		Assert.True(control_Manager.switchBtn);
		Do("key g");
		Assert.False(control_Manager.switchBtn);
	}

	[Fact]
	public void JoystickTurnsTurretAndTiltsBarrel()
	{
		Open(1);
		GUITexture knob = Obj("Joystick").GetComponent<GUITexture>(), back = Obj("JoyBackground").GetComponent<GUITexture>();
		// At 1280 by 720 this is 64, 57.6, 166.4 by 166.4, so its centre is (147.2, 140.8), where
		// the next touch begins.
		Assert.Equal(new Rect(Screen.width * 0.05f, Screen.height * 0.08f, Screen.width * 0.13f, Screen.width * 0.13f), back.pixelInset);
		Rect rest = knob.pixelInset;
		Transform turret = Obj("Turret").transform, barrel = Obj("Barrel").transform;
		// A touch that begins away from the joystick leaves the knob where it was.
		Do("touch 600 400 began", "touch 700 500 moved");
		Assert.Equal(rest, knob.pixelInset);
		Do("touch 147.2 140.8 began", "touch 200 190 moved");
		Assert.Equal(2f, turret.eulerAngles.y, 2);
		// 359 is a tilt of -1 degree; twelve more moves at that rate would reach 347, so 350 shows
		// a limit of -10.
		Assert.Equal(359f, barrel.localEulerAngles.x, 2);
		Assert.Equal("knobActive", knob.texture.name);
		Assert.Equal("joyBackActive", back.texture.name);
		for (int i = 0; i < 12; i++)
			Do("touch 200 190 moved");
		Assert.Equal(350f, barrel.localEulerAngles.x, 2);
		Do("touch 200 190 ended");
		Assert.Equal(rest, knob.pixelInset);
		Assert.Equal("knob", knob.texture.name);
		Assert.Equal("joyBack", back.texture.name);
	}

	[Fact]
	public void SpeedometerShowsSpeed()
	{
		Open(1);
		Obj("PlayerTank").GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 1f);
		Do("touch 1200 240 began", "wait 0.02");
		// A velocity of 1 unit per second reads as 36.00, and the needle is turned 52.8 degrees.
		Assert.Equal("36.00", Says("dMeter"));
		Assert.Contains(GUI.drawn, d => d.texture.name == "dial");
		Assert.Equal(52.8f, GUI.drawn.Single(d => d.texture.name == "needle").angle, 2);
	}

	[Fact]
	public void FollowCamerasTrailAndOrbit()
	{
		Open(1);
		Transform cam = Obj("MainCamera").transform, tank = Obj("PlayerTank").transform;
		// The tank faces +x, so after 3 s the camera settles 10 units behind it on x and 5 above:
		// (-5, 7, 0).
		tank.position = new Vector3(5f, 2f, 0f);
		tank.rotation = Quaternion.Euler(0f, 90f, 0f);
		Do("wait 3");
		Assert.Equal(-5f, cam.position.x, 1);
		Assert.Equal(0f, cam.position.z, 1);
		Assert.Equal(7f, cam.position.y, 1);
		Transform orbit = Obj("OrbitCamera").transform;
		// A 30-pixel drag turns the orbit camera 6 degrees, and it stays 10 units from a point 3
		// above the tank.
		Do("touch 600 400 moved 30 0");
		Assert.Equal(6f, orbit.eulerAngles.y, 2);
		Assert.Equal(10f, Vector3.Distance(orbit.position, tank.position + new Vector3(0f, 3f, 0f)), 3);
	}

	[Fact]
	public void TutorialEndsWithDemoTank()
	{
		Scenes.Boot();
		Do("button Mission1Start", "wait 0.05");
		Assert.True(Obj("EnemyTank1") == null && Obj("DemoTank"));
		Assert.True(Shows("AutoHint"));
		// One hit on the DemoTank and a 1.55 s wait end the tutorial and bring in the mission's
		// real enemy.
		Do("hit DemoTank", "wait 1.55");
		Assert.Equal(1, PlayerPrefs.GetInt("DemoFinish"));
		Assert.NotNull(Obj("EnemyTank1"));
		Assert.False(Shows("AutoHint"));
	}

	[Fact]
	public void WallBlockGetsItsMass()
	{
		Open(1);
		GameObject block = Obj("Block(Work)");
		// Start-up gives the block a mass of 40, and the block no longer has its builder
		// component.
		Assert.Equal(40f, block.GetComponent<Rigidbody>().mass);
		Assert.Null(block.GetComponent<Wall_Builder_Finishing_CS>());
	}
}
