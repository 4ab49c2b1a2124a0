// One short test a job of shared/JOBS.md, played through the host's scene and commands.
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the game from start to finish through the host. Each test starts from GameTest's fresh
/// engine, empty PlayerPrefs store and seed 7. It then steps frames and issues screen commands with
/// Do, and checks the screen text, the captured console log, PlayerPrefs and script fields. The
/// helpers read live state on every call instead of caching it, so they follow the current car and
/// objects across restarts. Objects are put into the world by instantiating the scene's own prefabs
/// at positions relative to the car's z. Static engine and script state is shared between tests, so
/// GameTest resets it and the assembly attribute runs the tests one at a time.
/// </summary>
public class JobTests : GameTest
{
	/// <summary>
	/// The tests match this text's "state:", "panels:" and "Label_Name: text" lines, and they treat
	/// a missing label line as that widget being hidden.
	/// </summary>
	static string Shown { get { return Commands.Screen(); } }
	/// <summary>
	/// Only audio sources on objects active in the hierarchy are looked at, because
	/// FindObjectsOfType skips the rest. A source with no clip never matches.
	/// </summary>
	static bool Playing(string clip) { return Object.FindObjectsOfType<AudioSource>().Any(a => a.clip != null && a.clip.name == clip && a.isPlaying); }
	static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
	/// <summary>
	/// Reads the car through UIEvent on every call, so after a restart or a new game it follows the
	/// car that is current then.
	/// </summary>
	static float Z { get { return Car.transform.position.z; } }
	// The scene's own prefab, placed as the game places it, dz ahead of the car.
	static Object Ahead(Object prefab, float x, float y, float dz) { return Object.Instantiate(prefab, new Vector3(x, y, Z + dz), Quaternion.identity); }
	// Drives up to n frames (until `done`); a shield from stock is used whenever none is up, so traffic costs no life.
	static void Drive(int n, System.Func<bool> done = null)
	{
		// `done` is tested before each frame, so n is only an upper bound, and a condition that is
		// already true runs no frame. The shield button is clicked only while JoyEvent.UseSheild
		// is false.
		for (int i = 0; i < n && (done == null || !done()); i++) { if (!JoyEvent.UseSheild) Do("click Button_ItemShield"); Frames(1); }
	}

	[Fact]
	public void Splash_CountsLaunch_AsksAdPoint_LoadsRaceScene()
	{
		// The constructor has already loaded scene 0 on an empty store, so this first launch must
		// have logged GetProps(0) and stored LoadingCount as 1.
		Assert.Contains("Global: GetProps(0)", Log.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("LoadingCount"));
		// Two frames are enough for the splash to hand over to the race scene, which holds
		// GameManager.
		Frames(2);
		Assert.NotNull(GameObject.Find("GameManager"));
		EngineHost.LoadScene(0); // a later launch: no first-launch props
		// Splitting on the marker gives one more piece than there are matches, so this checks that
		// GetProps(0) appears exactly once, even after the second launch.
		Assert.Equal(1, Log.ToString().Split("GetProps(0)").Length - 1);
	}

	[Fact]
	public void Loading_SpawnsRoadOneAFrame_FillsBar_ThenMainMenu()
	{
		System.Func<int> pieces = () => Object.FindObjectsOfType<Transform>().Count(t => t.name.Contains("GP_MOTO2_s") && t.name.EndsWith("(Clone)"));
		Frames(16); // the race scene loads in frame 1, then one road piece a frame
		// Frame 1 loads the scene, and frames 2 to 16 place 15 road pieces, one each.
		Assert.Equal(15, pieces());
		// The expected values fit (pieces - 1) / 29: 15 pieces give 14/29 here, and 30 give 1
		// below. The logo colour is lerped from black to white by the same fraction.
		Assert.Equal(14 / 29f, UIEvent.m_UIevent._LoadingProgress.value, 4);
		// Colours are compared as their printed text, so they only need to agree to the digits
		// ToString shows.
		Assert.Equal(Color.Lerp(Color.black, Color.white, 14 / 29f).ToString(), LoadObj.SharedInstance.mytex.color.ToString());
		Assert.Contains("panels: Panel_Loading\nLabel_Loading: Loading...", Shown);
		// Sixteen more frames place the other 15 pieces and bring up the main menu.
		Frames(16);
		Assert.Equal(30, pieces());
		Assert.Equal(1f, UIEvent.m_UIevent._LoadingProgress.value);
		Assert.Equal(Color.white.ToString(), LoadObj.SharedInstance.mytex.color.ToString());
		// The banner, the interstitial request and the interstitial must be logged on consecutive
		// lines in this order.
		Assert.Contains("iOSSDK: banner ad\niOSSDK: interstitial ad requested\niOSSDK: interstitial ad", Log.ToString());
		OBJBuild b = OBJBuild.m_roadbuild;
		Assert.Equal("GP_MOTO2_suidao_04(Clone)", b.road500M[4].name);
		Assert.Equal("1GP_MOTO2_saidao_04_1(Clone)", b.roadArr_assistant1[4].name);
		Assert.StartsWith("state: Normal\npanels: Panel_MainMenu", Shown);
	}

	[Fact]
	public void VersionCheck_ShowsServerVersion_OpensDownload_WithoutServerLogsError()
	{
		GameCenterServer server = GameCenterServer.Start(0);
		// Set before any frame runs, so the version request the scene makes while frames are
		// stepped goes to this server.
		Scenes.GameCenterPort = server.Port;
		// The finally block stops the server again and restores port 8080, so a failed assertion
		// does not leave the next test pointed at a closed port.
		try
		{
			var clock = Stopwatch.StartNew();
			// Stepping frames does not wait for the network, so the loop sleeps 5 ms between
			// frames and gives up after 5 s of wall time. The assertion below then reports the
			// screen text.
			while (!Shown.Contains("Label_Version: (1.0.2)") && clock.ElapsedMilliseconds < 5000) { Frames(1); Thread.Sleep(5); }
			Assert.Contains("Label_Version: (1.0.2)", Do("click SwitchVesion"));
			Assert.Contains("OpenURL: http://127.0.0.1:8080/GameCenter/download/game.apk", Log.ToString());
			// While the server answers, the word "error" must appear nowhere in the log.
			Assert.DoesNotContain("error", Log.ToString());
			server.Stop(); // the port is closed now: the game starts again without a server
			EngineHost.LoadScene(0);
			clock.Restart();
			while (!Log.ToString().Contains("error\n") && clock.ElapsedMilliseconds < 5000) { Frames(1); Thread.Sleep(5); }
			// With no server on the port, the failed request must leave a log line that ends in
			// "error".
			Assert.Contains("error\n", Log.ToString());
			ToMenu(); // the game goes on, without a version
			Assert.DoesNotContain("Label_Version", Shown);
			Assert.StartsWith("state: SelectCar", Do("click button_SelectCar"));
		}
		finally { server.Stop(); Scenes.GameCenterPort = 8080; }
	}

	[Fact]
	public void StartRun_ResetsHud_CountsDown_TutorialFirstTimeOnly_ThenTraffic()
	{
		// One shield in stock, which the HUD below shows as Label_ItemShield: 1.
		PlayerPrefs.SetInt("joynum1", 1);
		ToMenu();
		Do("click button_SelectCar");
		string s = Do("click button_StartGame");
		Assert.Contains("state: GameStart\npanels: Panel_HUD", s);
		Assert.Contains("Label_ItemShield: 1\nLabel_Button_Pause: Pause\nLabel_RepairNum: 0\nLife: ♥\nLife: ♥\nLife: ♥\nLabel_CoinsNum: 0", s);
		UISprite counter = UIHUD._UIHUD._TimeCounter.GetComponent<UISprite>();
		// Every 50 frames the countdown sprite moves to the next number. The one sound keeps
		// playing, and no AI car exists before the countdown ends.
		foreach (int n in new[] { 3, 2, 1 })
		{
			Frames(50);
			Assert.Equal("game_6_" + n, counter.spriteName);
			Assert.True(Playing("one"));
			Assert.Equal(0, Count("AI"));
		}
		// Frame 151 after Start ends the countdown and brings the first traffic and the first
		// tutorial label.
		Frames(1);
		Assert.True(Count("AI") > 0);
		Assert.Contains("Label_Tutorial1: Steer left and right to change lanes", Shown);
		Frames(250);
		Do("click Button_Pause"); // leaving mid-tutorial stops it; the next run shows it from the start, once
		Do("click button_MainMenu");
		Do("click button_SelectCar");
		Do("click button_StartGame");
		// In the second run the tutorial is not finished after 600 driven frames but is finished
		// by 900, and only then is IsTutorialOver stored as 1.
		Drive(600);
		Assert.Equal(0, PlayerPrefs.GetInt("IsTutorialOver"));
		Drive(300);
		Assert.Equal(1, PlayerPrefs.GetInt("IsTutorialOver"));
		Do("click Button_Pause");
		Do("click button_MainMenu");
		Do("click button_SelectCar");
		Do("click button_StartGame");
		// Once that flag is stored, a third run shows no tutorial label 100 frames in.
		Frames(100);
		Assert.DoesNotContain("Label_Tutorial", Shown);
	}

	[Fact]
	public void Drive_SpeedBandsSetMultiplierAndScore_KmMarker_Steering()
	{
		StartRun();
		Do("hold");
		Frames(75); // 60 + 20/s * 1.5 s = 90: progress 0.5
		Assert.Contains("Label_Speed: 145\nLabel_Multiplier: x2", Shown);
		Assert.Equal(new Color(0.5f, 0.9f, 0.3f).ToString(), UIHUD._UIHUD._LabelMultiplier.color.ToString());
		// Eighty more frames reach the top band: speed 170, multiplier x5, sprite Speed5 and the
		// red-pink label colour.
		Frames(80);
		Assert.Contains("Label_Speed: 170\nLabel_Multiplier: x5", Shown);
		Assert.Equal("Speed5", Find<UISprite>("Sprite_Speed").spriteName);
		Assert.Equal(new Color(0.9f, 0.15f, 0.35f).ToString(), UIHUD._UIHUD._LabelMultiplier.color.ToString());
		float score = UIHUD._UIHUD._Score;
		Frames(1);
		// One frame at this band must add exactly 120 * 5 / 25 = 24 points, to three decimals.
		Assert.Equal(120 * 5 / 25f, UIHUD._UIHUD._Score - score, 3);
		Do("steer 1");
		Frames(30);
		// Steering right for 30 frames must leave the car at x = 5, to three decimals.
		Assert.Equal(5f, Car.transform.position.x, 3);
		// Put 5 short of z = 1000, the car passes that point within five frames, so the marker
		// reads 1.
		Car.transform.position = new Vector3(5, 0, 995);
		Frames(5);
		Assert.Contains("Label_KMNum: 1", Shown);
	}

	[Fact]
	public void Road_EachBothRoadTriggerPlacesNextSegmentWithPickups()
	{
		StartRun();
		RoadBoth road = RoadBoth.m_roadboth;
		Assert.Equal(0f, road._Road_one.position.z);
		Assert.StartsWith("1GP_MOTO2_saidao_0", road._Road_one.name); // a_Range 0: highway
		// Placed 10 short of z = 1000: eight frames do not fire the trigger, and ten more do.
		Car.transform.position = new Vector3(0, 0, 990);
		Frames(8);
		Assert.Equal(1, road._bothTimes); // not before the car is at the main piece's end, where the tunnel begins
		Frames(10);
		// The road script's log line for a built segment must be present.
		Assert.Contains("生成赛道", Log.ToString());
		// _bothTimes was 1 before any placement, so n counts the placements since then. After one
		// placement n = 1, which puts the main piece at 2500, the tunnel at 3500 and the second
		// piece at 4000.
		int n = road._bothTimes - 1;
		Assert.Equal(2500f * n, road._Road_one.position.z);
		Assert.Equal(2500f * n + 1000, OBJBuild.m_roadbuild.road500M1[road._road_500_index].position.z);
		Assert.Equal(2500f * n + 1500, road._Road_two.position.z);
		// Pickup z is taken relative to the segment's start, so the positions below hold for any
		// n.
		float[] At(string tag) { return GameObject.FindGameObjectsWithTag(tag).Select(g => g.transform.position.z - 2500 * n).ToArray(); }
		Assert.Contains(1150f, At("goldroot"));
		Assert.Contains(1350f, At("goldroot"));
		Assert.Contains(1020f, At("citie"));
		Assert.Contains(2202f, At("sheild"));
	}

	[Fact]
	public void CoinsCount_MagnetPullsCoinsForFifteenSeconds()
	{
		PlayerPrefs.SetInt("joynum1", 2);
		StartRun();
		Ahead(JoyEvent.m_joyevent.goldsarr[0], 0, 0.8f, 10); // five coins in the car's lane
		Drive(10);
		// The newline after 1 stops this from matching 10 or more coins.
		Assert.Contains("Label_CoinsNum: 1\n", Shown);
		Assert.True(Playing("getCoin"));
		Drive(40);
		Assert.Contains("Label_CoinsNum: 5", Shown);
		// Placed 2.4 up and 5 ahead, the magnet is reached within the five frames that follow.
		Ahead(JoyEvent.m_joyevent._Magnet, 0, 2.4f, 5);
		Drive(5);
		Assert.Contains("Label_Magnet: Magnet", Shown);
		Ahead(JoyEvent.m_joyevent.goldsarr[1], 0, 0.8f, 15); // five coins in the left lane
		Drive(60);
		// The five coins off the car's path are counted too, which brings the total to 10.
		Assert.Contains("Label_CoinsNum: 10", Shown);
		Drive(300);
		// 365 frames after the pickup the bar must be between 0.4 and 0.6. Four hundred frames
		// later the magnet label is gone and JoyEvent.isadd is false.
		Assert.InRange(UIHUD._UIHUD._ProgressMagnet.GetComponent<UIProgressBar>().value, 0.4f, 0.6f);
		Drive(400);
		Assert.DoesNotContain("Label_Magnet", Shown);
		Assert.False(JoyEvent.isadd);
	}

	[Fact]
	public void Shield_PickupOrButton_KnocksTrafficAway_DrainsOverFifteenSeconds()
	{
		PlayerPrefs.SetInt("joynum1", 1);
		StartRun();
		Ahead(JoyEvent.m_joyevent._Sheild, 0, 2.4f, 5);
		Frames(5);
		Assert.True(Car._sheild.activeSelf);
		Assert.Contains("Label_ItemShield: 1", Do("click Button_ItemShield")); // not while one is up
		// Instantiate returns the copy of the object passed in, so a GameObject prefab gives back
		// the new GameObject.
		GameObject npc = (GameObject)Ahead(produceAICar.m_producedAICar.aiCarPrefabs[3], 0, 0, 8); // the heavy car
		Frames(20);
		// With the shield up, the hit costs no life: life stays at 3, the hurt sound plays and the
		// other car is thrown above y = 1.
		Assert.Equal(3, Car._CarLife);
		Assert.True(Playing("carHurt"));
		Assert.True(npc.transform.position.y > 1);
		Frames(360);
		// 385 frames after the pickup the bar must be near half, and after 755 frames it is empty
		// and the shield is hidden.
		Assert.InRange(UIHUD._UIHUD._ProgressShield.value, 0.45f, 0.55f);
		Frames(370);
		Assert.False(Car._sheild.activeSelf);
		Assert.Equal(0f, UIHUD._UIHUD._ProgressShield.value);
		// This click spends the one shield in stock: the label drops to 0 and UseSheild is set.
		Assert.Contains("Label_ItemShield: 0", Do("click Button_ItemShield"));
		Assert.True(JoyEvent.UseSheild);
	}

	[Fact]
	public void Fog_ComesAfterASegment_ClearsAfterItsTime_OrAtOnceWithFogLight()
	{
		// One fog light to use later, and five shields for Drive to spend on traffic.
		PlayerPrefs.SetInt("joynum0", 1);
		PlayerPrefs.SetInt("joynum1", 5);
		StartRun();
		Do("hold");
		// Drives with the accelerator held until the first segment after the start one has been
		// placed.
		Drive(600, () => RoadBoth.m_roadboth._bothTimes > 1);
		float placed = Time.time;
		// JoyEvent.UseFogLight must turn true 25 to 40 s of game time after that placement, and 60
		// frames later the fog label shows.
		Drive(2000, () => JoyEvent.UseFogLight);
		Assert.InRange(Time.time - placed, 25, 40);
		Drive(60);
		Assert.Contains("Label_Fog: Fog", Shown);
		// With no light used, the fog clears by itself within 500 frames.
		Drive(500);
		Assert.DoesNotContain("Label_Fog", Shown);
		Drive(2000, () => JoyEvent.UseFogLight);
		Drive(60);
		Assert.Contains("Label_Fog: Fog", Shown);
		// Using the only fog light while fogged leaves 0 in stock, clears UseFogLight, and the fog
		// is gone within 60 frames.
		Assert.Contains("Label_ItemLight: 0", Do("click Button_ItemLight"));
		Assert.False(JoyEvent.UseFogLight);
		Frames(60);
		Assert.DoesNotContain("Label_Fog", Shown);
	}

	[Fact]
	public void Props_PlacedAheadByDistance_StripsChangeSpeed_ObstacleCostsLife()
	{
		PlayerPrefs.SetInt("joynum1", 3);
		UnityEngine.Random.InitState(11); // a schedule and draws that place an obstacle first
		StartRun();
		Do("hold");
		// Drives with the accelerator held until an object tagged obstacleArea exists.
		Drive(1500, () => Count("obstacleArea") > 0);
		GameObject obstacle = GameObject.FindWithTag("obstacleArea");
		// The obstacle must appear 480 to 486 ahead of the car's z at that moment.
		Assert.InRange(obstacle.transform.position.z - Z, 480, 486);
		Assert.Contains("Label_BarAlert: Obstacle in the left lane", Shown);
		// Steering into the flagged lane, the car must lose exactly one life within 300 frames.
		Do("steer -1");
		Drive(300, () => Car._CarLife < 3);
		Assert.Equal(2, Car._CarLife);
		Assert.Equal(1, Count("area")); // the waves go on
		Do("release");
		Drive(60);
		Assert.DoesNotContain("Label_BarAlert", Shown); // the obstacle is passed
		produceProps props = produceProps.getInstance();
		// x = -5 is where steer -1 has taken the car, so the strip lies in its path.
		GameObject strip = (GameObject)Ahead(props.speedUpPrefabs[0], -5, 0.1f, 5);
		Drive(10);
		// The speed-up strip sets the car's velocity to exactly 120, and the slow-down strip below
		// sets it to 60.
		Assert.Equal(120f, Car._CarVelocity);
		Assert.True(Playing("speedUpArea"));
		Assert.Contains("Label_SpeedUp: Speed up!", Shown);
		Drive(60);
		// A destroyed Object converts to false, so this checks that the strip was destroyed within
		// 70 frames.
		Assert.False(strip);
		Assert.False(Playing("speedUpArea"));
		Ahead(props.slowDownPrefabs[0], -5, 0.1f, 5);
		Drive(10);
		Assert.Equal(60f, Car._CarVelocity);
		Assert.True(Playing("slowDownArea"));
	}

	[Fact]
	public void Traffic_WavesAndPolice_CrashCostsLife_HeavyCarEndsRun()
	{
		StartRun();
		Assert.Equal(1, Count("area"));
		Assert.NotNull(GameObject.Find("GP_MOTO2_npc7(Clone)"));
		Assert.True(Playing("siren")); // sound is on
		int cars = Count("AI");
		Frames(100); // past the area trigger: the next wave
		Assert.True(Count("AI") > cars);
		Ahead(produceAICar.m_producedAICar.aiCarPrefabs[0], Car.transform.position.x, 0, 8);
		// The screen text returned by the "10" command must already show the crash: one life gone,
		// the red alert and two hearts.
		string s = Do("10");
		Assert.Equal(2, Car._CarLife);
		Assert.Contains("Label_RedAlert: Crash!", s);
		Assert.Equal(2, s.Split("Life: ♥").Length - 1);
		Frames(60);
		Assert.DoesNotContain("Crash!", Shown);
		// With two lives left, the heavy car ends the run at once: the state is Dead and no hearts
		// are shown.
		Ahead(produceAICar.m_producedAICar.aiCarPrefabs[3], Car.transform.position.x, 0, 8);
		s = Do("10");
		Assert.StartsWith("state: Dead\npanels: Panel_GameOver", s);
		Assert.DoesNotContain("Life: ♥", s);
	}

	[Fact]
	public void PauseMenu_StopsTime_Resume_MusicSwitch_Restart_End()
	{
		StartRun();
		Do("hold");
		Frames(10);
		Assert.True(Playing("carSpeedUp"));
		string s = Do("click Button_Pause");
		Assert.Contains("state: Pause\npanels: Panel_Pause", s);
		Assert.Contains("Label_OnOff: open", s);
		float z = Z;
		Frames(50);
		// Fifty frames while paused leave the car's z unchanged.
		Assert.Equal(z, Z);
		Assert.False(Playing("carSpeedUp"));
		Assert.Contains("Label_OnOff: close", Do("click Button_MusicOffOn"));
		// SwitchSound reads 1 while the label says close and 0 while it says open.
		Assert.Equal(1, PlayerPrefs.GetInt("SwitchSound"));
		Assert.Contains("Label_OnOff: open", Do("click Button_MusicOffOn"));
		Assert.Equal(0, PlayerPrefs.GetInt("SwitchSound"));
		Assert.Contains("state: GameStart\npanels: Panel_HUD", Do("click Button_Resume"));
		Frames(5);
		Assert.True(Z > z);
		Assert.True(Playing("carSpeedUp"));
		Do("click Button_Pause");
		// Restart stores the whole-number z the car had reached as MaxDistance.
		int reached = (int)Z;
		Assert.Contains("state: GameStart", Do("click Button_Restart"));
		Assert.Equal(reached, PlayerPrefs.GetInt("MaxDistance"));
		// One frame after the restart, the time scale is back to 1, the car and the road are at z
		// = 0, and there is no traffic until the countdown ends.
		Frames(1);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, Z);
		Assert.Equal(0f, RoadBoth.m_roadboth._Road_one.position.z);
		Assert.Equal(0, Count("AI")); // the new traffic comes when the countdown ends: one wave
		Frames(155);
		// After the countdown there are exactly two AI cars and one area.
		Assert.Equal((2, 1), (Count("AI"), Count("area")));
		Do("click Button_Pause");
		Assert.StartsWith("state: Normal\npanels: Panel_MainMenu", Do("click button_MainMenu"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void GameOver_CountsScoreUp_KeepsBest_RepairFromStock_NewGameSaves()
	{
		// One repair kit in stock.
		PlayerPrefs.SetInt("joynum2", 1);
		StartRun();
		Ahead(JoyEvent.m_joyevent.goldsarr[0], 0, 0.8f, 10);
		Frames(50);
		Ahead(produceAICar.m_producedAICar.aiCarPrefabs[3], 0, 0, 8);
		Frames(40); // dead, then half way through the count-up
		int score = (int)UIHUD._UIHUD._Score;
		// Partway through the count-up, the shown score is strictly between 0 and the final score.
		Assert.InRange(int.Parse(gameOverData.getInstance().m_Score.text), 1, score - 1);
		Frames(100);
		// After the count-up the screen shows the final score, the same value as best, the five
		// coins and the new-best label, and the score is stored as Score_onematch.
		Assert.Contains($"Label_Score: {score}\nLabel_BestScore: {score}\nLabel_Coins: 5\nLabel_NewBestScore: New best score!", Shown);
		Assert.Equal(score, PlayerPrefs.GetInt("Score_onematch"));
		Assert.Contains("Label_panel_Rebirth_Yes: Use a repair kit", Do("click button_Repair"));
		Assert.StartsWith("state: GameStart\npanels: Panel_HUD", Do("click panel_Rebirth_Yes"));
		// The repair spends the one kit in stock and starts a new run.
		Assert.Equal(0, PlayerPrefs.GetInt("joynum2"));
		Frames(155);
		Ahead(produceAICar.m_producedAICar.aiCarPrefabs[3], 0, 0, 8);
		Frames(150);
		string s = Shown;
		// With no kit left, the second game-over screen has no repair button.
		Assert.DoesNotContain("button_Repair", s);
		Do("click button_Store");
		Do("click ClickButton_Submit");
		// The submit click must be logged between GetProps(61) and GetProps(11).
		Assert.Contains("Global: GetProps(61)\nClickButton_Submit\nGlobal: GetProps(11)", Log.ToString());
		score = (int)UIHUD._UIHUD._Score;
		int z = (int)Z;
		// A new game stores the score and car name as rank 0, the five coins as Money and the
		// reached z as MaxDistance.
		Assert.StartsWith("state: GameStart\npanels: Panel_HUD", Do("click button_NewGame"));
		Assert.Equal(score, PlayerPrefs.GetInt("rank0"));
		Assert.Equal("Car1", PlayerPrefs.GetString("rankName0"));
		Assert.Equal(5, PlayerPrefs.GetInt("Money"));
		Assert.Equal(z, PlayerPrefs.GetInt("MaxDistance"));
	}

	[Fact]
	public void Achievements_SavedOnce_ProgressTitlesReload_PopupAddsGoldAndHides()
	{
		PlayerPrefs.SetInt("joynum0", 2);
		StartRun();
		Do("click Button_ItemLight");
		Do("click Button_ItemLight");
		// Two fog-light uses complete mission 2 and store progress 2 of 5 for mission 5's title.
		Assert.Equal(1, PlayerPrefs.GetInt("mission2"));
		Assert.Equal("I can see it[2/5]", PlayerPrefs.GetString("mission5text"));
		Ahead(JoyEvent.m_joyevent._Magnet, 0, 2.4f, 5);
		Frames(5);
		// Picking up the magnet stores mission 8 as complete.
		Assert.Equal(1, PlayerPrefs.GetInt("mission8"));
		UIAchievement._UIAchievement.showAchievement("Magnetic", "Pick up a magnet", "100"); // no screen calls it
		Frames(50);
		// Within 50 frames the popup's 100 gold is added to the coin count.
		Assert.Contains("Label_CoinsNum: 100", Shown);
		Assert.Contains("Label_Title: Magnetic\nLabel_Info: Pick up a magnet\nLabel_Gold: 100", Shown);
		Transform popup = UIAchievement._UIAchievement._Achievement.transform;
		// The popup is at y = 200 while shown and has moved to y = 300 after 150 more frames.
		Assert.Equal(200f, popup.localPosition.y, 2);
		Frames(150);
		Assert.Equal(300f, popup.localPosition.y, 2);
		EngineHost.LoadScene(0); // the next launch reads them back
		ToMenu();
		// The reloaded title and completion flag come from the PlayerPrefs written above.
		Assert.Equal("I can see it[2/5]", Gameinfo.m_gameinfo.achievement_title[5]);
		Assert.Equal(1, Gameinfo.m_gameinfo.achievement_IsSucces[8]);
	}

	[Fact]
	public void Shop_PayButtonsGrantNothing_PaidCallbacksGrantAndClose()
	{
		ToMenu();
		Assert.Contains("panels: Panel_MainMenu Panel_BuyAllProps", Do("click button_shopPackage"));
		Assert.Contains("Panel_BuyAllProps", Do("click button_PayProps"));
		// An unpaid answer grants nothing: the shield stock stays 0.
		Assert.Contains("AndroidSDK: pay(10) requested - answered unpaid", Log.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("joynum1"));
		UIBuyCoins._Instance.button_PayProps_SDKCallback("x|1"); // the paying service answers: paid
		// The paid callback sets all three item stocks to 20 and closes the panel.
		Assert.Equal(new[] { 20, 20, 20 }, new[] { 0, 1, 2 }.Select(i => PlayerPrefs.GetInt("joynum" + i)));
		Assert.DoesNotContain("Panel_BuyAllProps", Shown);
		Do("click button_SelectCar");
		Do("click button_carPackage");
		Assert.Contains("Panel_BuyAllCars", Do("click button_PayCar"));
		Assert.Contains("AndroidSDK: pay(9) requested - answered unpaid", Log.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("Buycar6"));
		UIBuyCoins._Instance.button_PayCar_SDKCallback();
		// The paid car callback stores Buycar6 as 1 and closes its panel.
		Assert.Equal(1, PlayerPrefs.GetInt("Buycar6"));
		Assert.DoesNotContain("Panel_BuyAllCars", Shown);
		Do("click button_carPackage");
		Assert.DoesNotContain("Panel_BuyAllCars", Do("click closeBuyAllCarUI"));
		Assert.Contains("panels: Panel_SelectCar Panel_BuyCoins", Do("click Button_BuyCoins"));
		Do("click getCoins_10000");
		Assert.Contains("AndroidSDK: pay(0) requested - answered unpaid", Log.ToString());
		// Buying coins without payment leaves Money at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Money"));
		Assert.DoesNotContain("Panel_BuyCoins", Do("click closeBuyCoinsUI"));
	}

	[Fact]
	public void Sound_EngineLoopsPauseAndResume_GatedBySoundSwitch_MenuMusic_SoundManager()
	{
		ToMenu();
		soundControl snd = soundControl.getInstance();
		Assert.True(Playing("menu_background"));
		snd.setMenuBackgroundSoundOn(false); // public calls no screen reaches
		Assert.False(Playing("menu_background"));
		snd.setMenuBackgroundSoundOn(true);
		Assert.True(Playing("menu_background"));
		StartRun();
		Assert.False(Playing("menu_background"));
		Do("hold");
		Frames(2);
		Assert.True(Playing("carSpeedUp"));
		Do("release");
		Frames(2);
		Assert.False(Playing("carSpeedUp"));
		Assert.True(Playing("carWait"));
		Do("click Button_Pause");
		Assert.False(Playing("carWait"));
		Do("click Button_MusicOffOn"); // sound off: nothing resumes or starts
		Do("click Button_Resume");
		Assert.False(Playing("carWait"));
		Do("hold");
		Ahead(JoyEvent.m_joyevent.goldsarr[0], 0, 0.8f, 5);
		// With sound off, a coin still counts but neither the engine sound nor the coin sound
		// starts.
		Assert.Contains("Label_CoinsNum: 1\n", Do("10"));
		Assert.False(Playing("carSpeedUp") || Playing("getCoin"));
		Do("click Button_Pause");
		Do("click Button_MusicOffOn"); // sound on
		Do("click Button_Resume");
		Do("release");
		Frames(1);
		// With sound on again and the accelerator released, the idle engine sound resumes.
		Assert.True(Playing("carWait"));
		snd.playOneTwoThree(4);
		Assert.True(Playing("three"));
		SoundManager.instance.PlayingSound("coin");
		Assert.True(Playing("coin"));
		SoundManager.instance.CloseingSound("coin");
		Assert.False(Playing("coin"));
	}

	[Fact]
	public void Camera_FollowsCarCenter_WheelsSpin_SkyFollowsRoadTypeOnNewGame()
	{
		StartRun();
		Frames(100);
		Transform cam = GameObject.Find("Main Camera").transform;
		Assert.Equal("CameraCenter(Clone)", cam.GetComponent<SmoothFollow>().target.name);
		// The camera must sit 8 behind the car's z and 4.5 above the ground.
		Assert.Equal(Z - 8, cam.position.z, 2);
		Assert.Equal(4.5f, cam.position.y, 1);
		Transform wheel = GameObject.Find("Wheel").transform;
		// A wheel's rotation must change from one frame to the next.
		string turn = wheel.rotation.ToString();
		Frames(1);
		Assert.NotEqual(turn, wheel.rotation.ToString());
		foreach (int range in new[] { 0, 1 }) // the road types the next two new games draw (fixed seed)
		{
			// The heavy car ends the run, and 150 frames later the game-over screen offers a new
			// game.
			Ahead(produceAICar.m_producedAICar.aiCarPrefabs[3], 0, 0, 8);
			Frames(150);
			Do("click button_NewGame");
			Frames(2);
			Assert.Equal(range, RoadBoth.m_roadboth.a_Range);
			// Sky_whimsywoods must exist only for road type 1, and Sky_02 only for type 0.
			Assert.Equal(range == 1, GameObject.Find("Sky_whimsywoods") != null);
			Assert.Equal(range == 0, GameObject.Find("Sky_02") != null);
			Assert.StartsWith(range == 1 ? "GP_MOTO2_saidao" : "1GP_MOTO2_saidao", RoadBoth.m_roadboth._Road_one.name);
			Frames(155);
		}
	}

	[Fact]
	public void QuitDialog_YesCountsDownInRed_ThenReadsYesInWhite()
	{
		ToMenu();
		Assert.Contains("panels: Panel_MainMenu Panel_Quit", Do("click Button_Quit")); // shown over the main menu
		QuitEnter quit = UIEvent.m_UIevent.UI_arr[6].GetComponent<QuitEnter>();
		// After 25 frames the dialog shows 3, and each later number lasts 50 frames. While it
		// counts, the Yes label is red and its box collider has zero size.
		Frames(25);
		foreach (string n in new[] { "3", "2", "1" })
		{
			Assert.Contains("Label_Yes: " + n, Shown);
			Assert.Equal(Color.red.ToString(), quit.s_yes.color.ToString());
			Assert.Equal(Vector3.zero.ToString(), quit.bc_yes.size.ToString());
			Frames(50);
		}
		// Once the count is over, the Yes label reads Yes in white and its collider is 100 by 100.
		Assert.Contains("Label_Yes: Yes", Shown);
		Assert.Equal(Color.white.ToString(), quit.s_yes.color.ToString());
		Assert.Equal(new Vector3(100, 100, 0).ToString(), quit.bc_yes.size.ToString());
		Assert.DoesNotContain("Panel_Quit", Do("click Button_No"));
	}

	[Fact]
	public void HelperScripts_DoWhatTheirCodeSays()
	{
		StartRun();
		GameObject Obj(string name, float x, float y, float z) { var g = new GameObject(name); g.transform.position = new Vector3(x, y, z); return g; }
		// The probe is set far from the road at x = 1000, with a coin collider 15 ahead of it
		// along z.
		Obj("Probe", 1000, 0, 0).AddComponent<test>();
		Obj("Coin", 1000, 0, 15).AddComponent<BoxCollider>().tag = "gold";
		// The tilted object must end at y = 0 with no rotation, as its script sets it.
		GameObject tilted = Obj("Tilted", 2000, 3, 0);
		tilted.transform.rotation = Quaternion.Euler(10, 20, 30);
		tilted.AddComponent<testRotation>();
		GameObject tri = Obj("Trigger", 3000, 0, 0);
		tri.AddComponent<BoxCollider>().isTrigger = true;
		// The physics step tests only pairs in which at least one collider has a Rigidbody, so the
		// trigger needs one. Being kinematic, the body is not moved.
		tri.AddComponent<Rigidbody>().isKinematic = true;
		tri.AddComponent<testTRI>();
		Obj("Npc", 3000, 0, 0).AddComponent<BoxCollider>().tag = "npc";
		Obj("Printer", 0, 0, 0).AddComponent<print>();
		Obj("Impact", 0, 0, 0).AddComponent<testimpact>().istest = true;
		// Two frames let each helper script run and the physics step report the trigger overlap
		// with the npc.
		Frames(2);
		Assert.True(JoyEvent.isadd); // the sphere cast met a coin
		Assert.Equal("(2000.0, 0.0, 0.0)", tilted.transform.position.ToString());
		Assert.Equal(Quaternion.identity.ToString(), tilted.transform.rotation.ToString());
		Assert.Contains("_carPositionY", Log.ToString());
		Assert.Contains("kkk-----------------", Log.ToString());
		Assert.Contains("\n0\n", Log.ToString());
		Assert.Null(UseAndroidMethod.Getversion());
	}
}
