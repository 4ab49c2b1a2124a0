// Rules the jobs rest on, grouped: each test reaches its state through the host's scene and commands, then
// calls the public methods or sets the inspector values the rule reads, and checks what comes out.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	static UIHUD Hud { get { return UIHUD._UIHUD; } }
	static Gameinfo Info { get { return Gameinfo.m_gameinfo; } }
	static GameObject[] Props() { return new[] { "speedUPArea", "slowDownArea", "obstacleArea" }.SelectMany(GameObject.FindGameObjectsWithTag).ToArray(); }
	static void Near(float expected, float actual) { Assert.InRange(actual, expected - 0.01f, expected + 0.01f); }

	// Speed range 100 over a minimum of 60: velocity 100, 120, 140, 159 sit on the band edges 0.4, 0.6, 0.8, 0.99.
	[Theory]
	[InlineData(30f, 1, 0.25f, 0.8f, 1f, "72")]		// floored to 56, below the minimum: 56 * 3.6 / 2.8
	[InlineData(100f, 1, 0.25f, 0.8f, 1f, "140")]
	[InlineData(120f, 2, 0.5f, 0.9f, 0.3f, "150")]
	[InlineData(140f, 3, 1f, 0.9f, 0.3f, "160")]
	[InlineData(159f, 4, 1f, 0.3f, 0.2f, "170")]
	[InlineData(160f, 5, 0.9f, 0.15f, 0.35f, "170")]
	public void Hud_SpeedBands_SetMultiplierColourSpriteAndScoreStep(float velocity, int mult, float r, float g, float b, string speed)
	{
		StartRun();
		Car._SpeedDelta = 100;
		Car._CarVelocity = velocity;
		Hud.refreshSpeedLabel();
		Assert.Equal("x" + mult, Hud._LabelMultiplier.text);
		Color c = Hud._LabelMultiplier.color;
		Assert.Equal((r, g, b), (c.r, c.g, c.b));
		Assert.Equal("Speed" + mult, SpeedDisplay.SharedInstance.firstNum.spriteName);
		Assert.Equal(speed, Hud._LabelSpeed.text);
		Assert.Equal(Math.Max(velocity, 56f), Car._CarVelocity);

		// A physics step: the car eases its speed, then the HUD adds velocity * multiplier / 25.
		float before = Hud._Score;
		Frames(1);
		int shown = int.Parse(Hud._LabelMultiplier.text.Substring(1));
		Near(Car._CarVelocity * shown / 25f, Hud._Score - before);
		Assert.Equal(Mathf.FloorToInt(Hud._Score).ToString(), Hud._LabelScore.text);
	}

	// a_Range 1 builds the city (roadArr_main...), 0 the highway (roadArr_main1...); the other set stays parked.
	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void Road_SegmentsRotateSlots_AndResetParksThem(int range)
	{
		ToMenu();
		RoadBoth road = RoadBoth.m_roadboth;
		OBJBuild o = OBJBuild.m_roadbuild;
		road.a_Range = range;
		Do("click button_SelectCar");
		Do("click button_StartGame");
		Frames(1);
		Transform[][] town = range == 1 ? new[] { o.roadArr_main, o.road500M, o.roadArr_assistant } : new[] { o.roadArr_main1, o.road500M1, o.roadArr_assistant1 };
		Transform[][] other = range == 1 ? new[] { o.roadArr_main1, o.road500M1, o.roadArr_assistant1 } : new[] { o.roadArr_main, o.road500M, o.roadArr_assistant };
		int main = road._road_one_index;
		Assert.InRange(main, 0, 3);
		bool wrapped = false;
		for (int n = 0; n < 6; n++)
		{
			if (n > 0)
			{
				main = road._road_two_index;	// the next segment's main takes the last assistant slot
				road.RoadbothEvent();
				Frames(1);
			}
			int next = (main + 1) % 5;
			wrapped |= n > 0 && next == 0;
			Assert.Equal(new Vector3(0, 0, 2500 * n), town[0][main].position);
			Assert.Equal(new Vector3(0, 0, 2500 * n + 1000), town[1][n == 0 ? main : next].position);
			Assert.Equal(new Vector3(0, 0, 2500 * n + 1500), town[2][next].position);
			Assert.Equal((main, next, n + 1, false), (road._road_one_index, road._road_two_index, road._bothTimes, road.Isboth));
		}
		Assert.True(wrapped);
		Assert.All(other.SelectMany(a => a), t => Assert.Equal(5000f, t.position.x));

		if (range == 1) road.ResetCarPos(); else road.ResetCarPos1();
		Assert.All(town.SelectMany(a => a), t => Assert.Equal(new Vector3(5000, 0, 0), t.position));
		Assert.Equal(0, road._bothTimes);
	}

	// The next tunnel (the latest segment's 500 piece) is at (_bothTimes - 1) * 2500 + 1000 = 3500. From 2800 every
	// schedule has passed its first distance (800, 1500, 2000 or 2500) and none its second.
	[Theory]
	[InlineData(2800f, true)]	// 700 to the tunnel: room for any strip (at most 636) or obstacle (561)
	[InlineData(3000f, false)]	// 500: room for none
	public void Props_PlacedOnceAtAScheduledDistance_NotTooNearATunnel(float z, bool placed)
	{
		StartRun();
		Assert.Empty(Props());
		RoadBoth.m_roadboth._bothTimes = 2;
		Car.transform.position = new Vector3(0, 0, z);
		Frames(1);
		Frames(1);
		GameObject[] props = Props();
		Assert.Equal(placed ? 1 : 0, props.Length);
		foreach (GameObject p in props)
		{
			Assert.Equal(z + 486, p.transform.position.z);
			Assert.Contains(p.transform.position.x, new[] { -5f, 0f, 5f });
		}
	}

	// Magnet and shield last 15 s, the fog 10 s; the fog light clears the fog at once and spends one from stock.
	[Fact]
	public void Timers_MagnetShieldFog_RunOutWithTheirBars_FogLightClearsFog()
	{
		StartRun();
		Info.Save_BuyJoy(0, 0);
		UIProgressBar magnet = Hud._ProgressMagnet.GetComponent<UIProgressBar>();
		JoyEvent.isadd = true;
		Hud.showMagnet();
		Hud.TriggerShield();
		RoadBoth.m_roadboth.FogBothEvent();
		Frames(1);
		Near(1, magnet.value);
		Frames(250);	// 5 s
		Near(10 / 15f, magnet.value);
		Near(10 / 15f, Hud._ProgressShield.value);
		Assert.True(Car._sheild.activeSelf);
		Assert.Contains("Label_Fog: Fog", Do("0"));

		Frames(250);	// 10 s: the fog clears
		Assert.False(JoyEvent.UseFogLight);
		Assert.DoesNotContain("Label_Fog", Do("60"));

		RoadBoth.m_roadboth.FogBothEvent();
		Assert.Contains("Label_Fog: Fog", Do("60"));
		Assert.Contains("Label_ItemLight: 0", Do("click Button_ItemLight"));
		Assert.Equal(0, Info.Load_joynum(0));
		Assert.False(JoyEvent.UseFogLight);
		Assert.DoesNotContain("Label_Fog", Do("60"));

		Near(1.4f / 15, magnet.value);	// 13.6 s
		Near(1.4f / 15, Hud._ProgressShield.value);
		Assert.True(Car._sheild.activeSelf);
		Frames(80);	// 15.2 s: magnet and shield are over
		Assert.False(magnet.gameObject.activeSelf);
		Assert.False(JoyEvent.isadd);
		Assert.False(JoyEvent.UseSheild);
		Assert.False(Car._sheild.activeSelf);
		Assert.Equal(0f, Hud._ProgressShield.value);
	}

	// Traffic 0 is light, traffic 3 has mass 100.
	[Theory]
	[InlineData(0, 2)]
	[InlineData(3, 0)]
	public void Crash_LightCostsALife_HeavyAll_NoneLeftIsDeadWithGameOver(int npc, int lives)
	{
		StartRun();
		UnityEngine.Object.Instantiate(produceAICar.m_producedAICar.aiCarPrefabs[npc], Car.transform.position + new Vector3(0, 0, 3), Quaternion.identity);
		string screen = Do("1");
		Assert.Equal(lives, Car._CarLife);
		Assert.Equal(lives, new[] { 1, 2, 3 }.Count(k => Hud.transform.Find("Sprite_Life/Sprite_Heart" + k).gameObject.activeSelf));
		Assert.StartsWith(lives > 0 ? "state: GameStart\npanels: Panel_HUD" : "state: Dead\npanels: Panel_GameOver", screen);
		ImpactEvent.m_impactevent.Triggervent(false);	// one crash at a time
		Assert.Equal(lives, Car._CarLife);
	}

	[Theory]
	[InlineData(1, 0, "panel_Rebirth_Yes")]		// a repair kit in stock
	[InlineData(0, 2500, "panel_Rebirth_Buy")]		// a kit bought for 2500 coins
	[InlineData(0, 2499, "panel_Rebirth_Buy")]		// not enough coins
	public void Repair_UsesAKit_OrBuysOneFor2500_ElseGoldNotEnough(int kits, int money, string button)
	{
		StartRun();
		PlayerPrefs.SetInt("joynum2", kits);
		Info.SaveMoney(money);
		Car._CarVelocity = 120;
		ImpactEvent.m_impactevent.Triggervent(true);
		Frames(1);
		Assert.Equal(kits == 0, Do("click button_Repair").Contains("Label_Money: 2500"));
		string screen = Do("click " + button);
		bool repaired = money != 2499;
		Assert.Equal(repaired ? 0 : 2499, Info.LoadMoney());
		Assert.Equal(money - Info.LoadMoney(), Info.LoadExpenseMoneny());
		Assert.Equal(0, Info.Load_joynum(2));
		if (repaired)
		{
			Assert.StartsWith("state: GameStart\npanels: Panel_HUD", screen);
			Assert.Contains("Label_RepairNum: 0", screen);
			Assert.Equal((3, 60f), (Car._CarLife, Car._CarVelocity));	// the countdown starts from the lowest speed
		}
		else
		{
			Assert.StartsWith("state: Dead\npanels: Panel_GameOver", screen);
			Assert.Contains("Label_GoldNotEnough: Not enough coins", screen);
		}
	}

	// Sound on is saved as 0, off as 1; the main menu applies the saved setting, a pause reads it.
	[Fact]
	public void Pause_MusicSwitch_SavesSetting_MenuAndLaterPauseReadIt()
	{
		PlayerPrefs.SetInt("SwitchSound", 1);
		ToMenu();
		Assert.False(soundControl.getInstance().allSoundOn);
		Assert.False(UIEvent.m_UIevent.isSoundEffect);
		Do("click button_SelectCar");
		Do("click button_StartGame");
		Frames(60);
		Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<AudioSource>(), a => a.isPlaying); // no countdown
		Assert.Contains("Label_OnOff: close", Do("click Button_Pause"));

		Assert.Contains("Label_OnOff: open", Do("click Button_MusicOffOn"));
		Assert.Equal(0, Info.Load_SwitchSound());
		Assert.True(soundControl.getInstance().allSoundOn);

		Do("click Button_Resume");
		Assert.Contains("Label_OnOff: open", Do("click Button_Pause"));
		Assert.True(UIEvent.m_UIevent.isSoundEffect);

		Assert.Contains("Label_OnOff: close", Do("click Button_MusicOffOn"));
		Assert.Equal(1, Info.Load_SwitchSound());
		Assert.False(soundControl.getInstance().allSoundOn);
	}

	[Fact]
	public void Achievements_OnceOnly_ProgressTitles_LoadAndDelete()
	{
		ToMenu();
		SwitchAchevement.achevement(0);
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("mission0"), Info.achievement_IsSucces[0]));
		Info.achievement_IsSucces[0] = 0;
		SwitchAchevement.achevement(0);	// done already: nothing changes
		Assert.Equal(0, Info.achievement_IsSucces[0]);

		for (int i = 0; i < 3; i++) SwitchAchevement.achevement(3);
		Assert.Equal("for safety [3/10]", Info.achievement_title[3]);
		Assert.Equal(0, PlayerPrefs.GetInt("mission3"));
		for (int i = 0; i < 6; i++) SwitchAchevement.achevement(5);
		Assert.Equal("I can see it[5/5]", Info.achievement_title[5]);
		Assert.Equal(1, PlayerPrefs.GetInt("mission5"));

		// The overload with a value: one step of a ladder a call, each once.
		SwitchAchevement.achevement(14, 4999);
		Assert.Equal(0, PlayerPrefs.GetInt("mission14"));
		SwitchAchevement.achevement(14, 60000);
		SwitchAchevement.achevement(14, 60000);
		Assert.Equal((1, 1, 0), (PlayerPrefs.GetInt("mission14"), PlayerPrefs.GetInt("mission15"), PlayerPrefs.GetInt("mission16")));
		SwitchAchevement.achevement(21, 60000);
		Assert.Equal((1, 0), (Info.achievement_IsSucces[21], Info.achievement_IsSucces[22]));
		Assert.Equal(1, PlayerPrefs.GetInt("mission21"));
		Info.Savedistance(200000);
		SwitchAchevement.achevement(24, Info.LoadMaxDistance());	// as the game over and pause buttons call it
		Assert.Equal(1, PlayerPrefs.GetInt("mission24"));
		Info.Savedistance(5000000);
		SwitchAchevement.achevement(24, Info.LoadMaxDistance());
		Assert.Equal("oh,boy![5000/10000]", Info.achievement_title[25]);	// in km, as the HUD shows the distance
		Info.Savedistance(10000000);
		SwitchAchevement.achevement(24, Info.LoadMaxDistance());
		Assert.Equal(1, PlayerPrefs.GetInt("mission25"));

		Info.achievement_IsSucces = new int[40];
		Info.achievement_title = new string[40];
		SwitchAchevement.LoadAchevementSucess();
		Assert.Equal(new[] { 0, 5, 14, 15, 21, 24, 25 }, Enumerable.Range(0, 40).Where(i => Info.achievement_IsSucces[i] == 1));
		Assert.Equal(("for safety [3/10]", "I can see it[5/5]"), (Info.achievement_title[3], Info.achievement_title[5]));

		SwitchAchevement.DeleteAchevmentDate();
		SwitchAchevement.LoadAchevementSucess();
		Assert.All(Info.achievement_IsSucces, v => Assert.Equal(0, v));
	}

	// A car level with or just behind the shielded player is rolled 15 degrees away from it, either side.
	[Theory]
	[InlineData(1.5f, 345f)]
	[InlineData(-1.5f, 15f)]
	public void Shield_KnocksTrafficAside_RolledAwayOnEitherSide(float x, float roll)
	{
		PlayerPrefs.SetInt("joynum1", 1);
		StartRun();
		Do("click Button_ItemShield");
		var npc = (GameObject)UnityEngine.Object.Instantiate(produceAICar.m_producedAICar.aiCarPrefabs[0], new Vector3(x, 0, Car.transform.position.z - 1), Quaternion.identity);
		Frames(2);
		Near(roll, npc.transform.eulerAngles.z);
		Assert.Equal(3, Car._CarLife);
	}

	[Fact]
	public void RestartFromPause_ClearsARunningMagnet()
	{
		StartRun();
		UnityEngine.Object.Instantiate(JoyEvent.m_joyevent._Magnet, new Vector3(0, 2.4f, Car.transform.position.z + 5), Quaternion.identity);
		Frames(5);
		Assert.True(Hud._ProgressMagnet.activeSelf);
		Do("click Button_Pause");
		Do("click Button_Restart");
		Frames(5);
		Assert.False(Hud._ProgressMagnet.activeSelf);
		Assert.False(JoyEvent.isadd);
	}

	// The paying service answers "...|1" when paid and "...|0" when not.
	[Theory]
	[InlineData("x|1", true)]
	[InlineData("x|0", false)]
	public void BuyCoins_Callbacks_GrantAndCloseOnlyWhenPaid(string result, bool paid)
	{
		ToMenu();
		Do("click button_shopPackage");
		Do("click button_SelectCar");
		Do("click Button_BuyCoins");
		UIBuyCoins buy = UIBuyCoins._Instance;
		buy.cmCoins1000Callback(result);
		buy.button_PayProps_SDKCallback(result);
		Assert.Equal(!paid, UIEvent.m_UIevent.UI_arr[7].activeSelf);
		Assert.Equal(!paid, UIEvent.m_UIevent.UI_arr[9].activeSelf);
		Assert.All(new[] { 0, 1, 2 }, t => Assert.Equal(paid ? 20 : 0, Info.Load_joynum(t)));
		Assert.Equal(paid ? 1000 : 0, Info.LoadMoney());
	}

	[Fact]
	public void Gameinfo_Saves_AndAFreshStoreLoadsThemBack()
	{
		ToMenu();
		string path = Path.Combine(Path.GetTempPath(), "ruletests-" + Guid.NewGuid() + ".prefs");
		try
		{
			PlayerPrefs.Load(path);
			foreach (var (score, car) in new[] { (300, "Car1"), (100, "Car 2"), (500, "Car3"), (200, "Car4"), (400, "Car5"), (50, "Car6") })
				Info.Save_GameRanks(score, car);
			Info.SaveMoney(3000);
			Info.SaveMoney(500);
			Info.Save_BuyJoy(1, 1200);
			Info.Savedistance(1234.5f);
			Info.Save_SwitchSound(1);

			PlayerPrefs.Load(path);
			Assert.Equal(new[] { "500 Car3", "400 Car5", "300 Car1", "200 Car4", "100 Car 2" },
				Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetInt("rank" + i) + " " + PlayerPrefs.GetString("rankName" + i)));
			Assert.Equal((2300, 1200, 1), (Info.LoadMoney(), Info.LoadExpenseMoneny(), Info.Load_joynum(1)));
			Assert.Equal((1234, 1), (Info.LoadMaxDistance(), Info.Load_SwitchSound()));
		}
		finally
		{
			PlayerPrefs.Load(null);
			File.Delete(path);
		}
	}

	// The engine loops: pause stops what plays and resume restarts only that, each time.
	[Fact]
	public void Sound_PauseAndResume_RestartOnlyWhatWasPlaying()
	{
		StartRun();
		soundControl snd = soundControl.getInstance();
		AudioSource[] all = UnityEngine.Object.FindObjectsOfType<AudioSource>();
		AudioSource[] src = new[] { snd.carSpeedUp, snd.carWait }.Select(c => all.First(a => a.clip == c)).ToArray();
		Func<string> playing = () => string.Concat(src.Select(a => a.isPlaying ? "1" : "0"));
		Do("hold");
		Do("1");
		Assert.Equal("10", playing());
		Do("click Button_Pause");
		Assert.Equal("00", playing());
		Do("click Button_Resume");
		Assert.Equal("10", playing());

		Do("release");
		Do("1");
		Assert.Equal("01", playing());
		Do("click Button_Pause");
		Assert.Equal("00", playing());
		Do("click Button_Resume");
		Assert.Equal("01", playing());

		// The police siren pauses and resumes on its own, whatever the engine loops do.
		AudioSource siren = all.First(a => a.clip == snd.PoliceCarSound1);
		Assert.False(siren.isPlaying);
		snd.myOpenPoliceCarSound();
		Do("hold");
		Do("1");
		Do("click Button_Pause");
		Assert.False(siren.isPlaying);
		Do("click Button_Resume");
		Assert.True(siren.isPlaying);
	}
}
