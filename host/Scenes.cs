// The host stands in for the engine's player program and its scene files: the scenes are built in code
// with blank placeholders (empty objects with box colliders, labels and sprites without art, silent clips
// with a length) carrying the objects, prefabs and inspector values the game's scripts look up.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Race and Splash are handed to EngineHost as builders. Each builder first clears the shared
/// lists, then builds everything under inactive roots, and wakes the roots once every inspector
/// value is set.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Race reads this once, into httptest's URL. Program sets it from the environment before the
	/// scene is built, so a later change does not reach a scene that is already built.
	/// </summary>
	public static int GameCenterPort = 8080;
	// The UI labels and the panels (UIEvent.UI_arr order) of the scene last built, in hierarchy order.
	public static readonly List<UILabel> Labels = new List<UILabel>();
	public static readonly List<GameObject> Panels = new List<GameObject>();
	/// <summary>
	/// Every parentless object made during a build, in creation order. Children inherit the
	/// inactivity of these roots until WakeAll activates them.
	/// </summary>
	static readonly List<GameObject> roots = new List<GameObject>();

	public static void Register()
	{
		// Program loads index 0 first; the splash then moves on to index 1.
		EngineHost.RegisterScene(0, Splash);
		EngineHost.RegisterScene(1, Race);
	}

	// --- helpers: a scene is built inactive (so inspector values are set before Awake) and woken at the end ---
	static GameObject Make(string name, Transform parent, Vector3 pos = default, string tag = null)
	{
		var go = new GameObject(name);
		// Only roots are switched off and recorded. A child keeps its own active flag, which takes
		// effect once its root wakes.
		if (parent == null) { go.SetActive(false); roots.Add(go); } else go.transform.parent = parent;
		// Set after parenting, so pos is relative to the parent.
		go.transform.localPosition = pos;
		if (tag != null) go.tag = tag;
		return go;
	}
	static T Make<T>(string name, Transform parent, Vector3 pos = default, string tag = null) where T : Component { return Add<T>(Make(name, parent, pos, tag)); }
	static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }
	static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }
	static GameObject Off(GameObject go) { go.SetActive(false); return go; }

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		var b = Add<BoxCollider>(go);
		b.center = center; b.size = size; b.isTrigger = trigger;
		return b;
	}
	static Rigidbody Body(GameObject go, bool kinematic, float mass = 1)
	{
		var r = Add<Rigidbody>(go);
		// Gravity is off for every body built here; mass defaults to 1.
		r.isKinematic = kinematic; r.useGravity = false; r.mass = mass;
		return r;
	}
	static UILabel Label(Transform parent, string name, string text)
	{
		var l = Make<UILabel>(name, parent);
		l.text = text;
		// Labels are recorded in creation order, which is the order Commands.Screen prints them
		// in. Screen skips those that are inactive, empty or faded.
		Labels.Add(l);
		return l;
	}
	static UISprite Sprite(Transform parent, string name, bool active = true, float alpha = 1)
	{
		var s = Make<UISprite>(name, parent);
		// The alpha is the value Commands.Visible checks. A sprite at alpha 0 hides every label
		// beneath it, even while the sprite is active.
		s.spriteName = name; s.color = new Color(1, 1, 1, alpha);
		// A child made inactive here stays off when its root wakes.
		s.gameObject.SetActive(active);
		return s;
	}
	static T Tween<T>(GameObject go, float from, float to) where T : UITweener
	{
		var t = Add<T>(go);
		if (t is TweenAlpha a) { a.from = from; a.to = to; }
		// The move runs up the y axis by (to - from) from the object's current local position, so
		// the object must already be placed. For example, (0, 60) raises it 60 units.
		if (t is TweenPosition p) { p.from = go.transform.localPosition; p.to = p.from + V(0, to - from, 0); }
		// Only x and y scale; z stays 1. Any other tweener type gets no values set.
		if (t is TweenScale s) { s.from = V(from, from, 1); s.to = V(to, to, 1); }
		return t;
	}
	// A button named after its handler, wired to each (target, method) in order, with a caption label.
	static UIButton Button(Transform parent, string name, string caption, params (MonoBehaviour target, string method)[] handlers)
	{
		var go = Make<UISprite>(name, parent).gameObject;
		var b = Add<UIButton>(go);
		// Handlers run in the order given. Button names repeat across panels (button_MainMenu is
		// on three), and Commands' click takes the first active button it finds with that name.
		foreach (var h in handlers) b.onClick.Add(new EventDelegate(h.target, h.method));
		// The caption label is named Label_ plus the button's name, so it prints under that name.
		if (caption != null) Label(go.transform, "Label_" + name, caption);
		return b;
	}
	static void Activate(UIButton button, Transform target, bool state)
	{
		// A button built with no handlers and this component sets target's active flag to state
		// when clicked.
		var a = Add<UIButtonActivate>(button.gameObject);
		a.target = target.gameObject; a.state = state;
	}
	static GameObject Panel(Transform root, string name, bool active)
	{
		var p = Make(name, root);
		// The order of Panel calls becomes the order of UI_arr, so each panel's index follows from
		// when it is made.
		Panels.Add(p);
		p.SetActive(active);
		return p;
	}
	static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, seconds); }

	/// <summary>
	/// Clearing here keeps a rebuilt scene from listing labels, panels or roots left over from the
	/// previous build.
	/// </summary>
	static void Begin() { Labels.Clear(); Panels.Clear(); roots.Clear(); }
	/// <summary>
	/// Roots wake in the order they were made. keepAsleep stays inactive, and the list is emptied
	/// so the next build starts fresh.
	/// </summary>
	static void WakeAll(GameObject keepAsleep) { foreach (GameObject r in roots) if (r != keepAsleep) r.SetActive(true); roots.Clear(); }

	// --- scene 0: the splash; sencetest loads scene 1 by itself ---
	static void Splash()
	{
		Begin();
		// Both scripts share one root object.
		Add<SDKGuangGao>(Make<sencetest>("Splash", null).gameObject);
		WakeAll(null);
	}

	// --- scene 1: the race ---
	static void Race()
	{
		Begin();
		Transform pre = Make("Prefabs", null).transform; // inactive: prefabs never wake

		// Road pieces, named as OBJBuild looks them up, parked at x 5000; each main piece has a BothRoad trigger at its far
		// end, where the segment's tunnel begins (1005..1015: the car, 4 long, enters it once its centre is past 1000, so a
		// prop check up to the tunnel's mouth still sees that tunnel).
		var roads = new List<Transform>();
		// Two towns times five segments times three kinds gives 30 pieces. Names look like
		// GP_MOTO2_saidao_00 and 1GP_MOTO2_suidao_04.
		foreach (string town in new[] { "", "1" })
			for (int i = 0; i < 5; i++)
				foreach (string kind in new[] { "saidao_0" + i, "saidao_0" + i + "_1", "suidao_0" + i })
				{
					GameObject road = Make(town + "GP_MOTO2_" + kind, pre, V(5000, 0, 0));
					// The trigger is 30 wide, so it spans x -15..15 and covers all three lanes.
					if (kind == "saidao_0" + i) Box(Make("BothRoad", road.transform, default, "BothRoad"), V(0, 1, 1010), V(30, 4, 10), true);
					roads.Add(road.transform);
				}

		// Traffic: light cars and one heavy (mass 100), the police car, the area trigger asking for the next wave.
		var traffic = new List<GameObject>();
		// Each traffic car carries the same 2 by 1.5 by 4 trigger box as the player's car, a
		// non-kinematic body and areaMove at speed 20. Only npc5 gets mass 100.
		foreach (var (n, mass) in new[] { ("GP_MOTO2_npc1", 1f), ("GP_MOTO2_npc2", 1f), ("GP_MOTO2_npc3", 1f), ("GP_MOTO2_npc5", 100f) })
		{
			GameObject npc = Make<InvincibleCollision>(n, pre, default, "AI").gameObject;
			var ai = Add<areaMove>(npc);
			ai.speed = 20; ai._area = Body(npc, false, mass);
			Box(npc, V(0, 0.75f, 0), V(2, 1.5f, 4), true);
			traffic.Add(npc);
		}
		// The police car uses the same box, with RunEvent and PoliceCarCollider in place of
		// areaMove, and a looping 3-second siren. Its Police_car_sound points at its own object.
		GameObject police = Make<RunEvent>("GP_MOTO2_npc7", pre, default, "AI").gameObject;
		Add<PoliceCarCollider>(police);
		Body(police, false);
		Box(police, V(0, 0.75f, 0), V(2, 1.5f, 4), true);
		var siren = Add<AudioSource>(police);
		siren.clip = Clip("siren", 3); siren.loop = true;
		Add<Police_car_sound>(police).NPC = police;
		GameObject area = Make("area", pre, default, "area");
		// A trigger 30 wide and 2 deep spanning the road, tagged area.
		Box(area, V(0, 2, 0), V(30, 4, 2), true);

		// Strips (trigger boxes starting at their position) and obstacles, each removed once passed.
		GameObject Strip(string tag, int len, bool anim)
		{
			// Named tag plus length, e.g. slowDownArea70.
			GameObject s = Make(tag + len, pre, default, tag);
			// Centred at len/2 and len deep, so the box runs from z 0 to len. For example,
			// speedUPArea100 covers z 0..100, and propsAreaDestroy gets the same 100.
			Box(s, V(0, 0.5f, len / 2f), V(4, 1, len), true);
			Add<propsAreaDestroy>(s).m_distance = len;
			// Only animated strips get a Renderer and texiao.
			if (anim) { Add<Renderer>(s).material.mainTextureScale = new Vector2(1, 1); Add<texiao>(s); }
			return s;
		}
		GameObject Obstacle(string name)
		{
			GameObject o = Make(name, pre, default, "obstacleArea");
			// A solid box (not a trigger) covering z 0..2, removed at distance 5.
			Box(o, V(0, 1, 1), V(4, 2, 2), false);
			Add<propsAreaDestroy>(o).m_distance = 5;
			return o;
		}

		// Pickups: five coin patterns (root goldroot, coins gold), the magnet (citie) and the shield (sheild).
		var golds = new Transform[5];
		// Five patterns of five coins. Coin c sits at x lanes[p][c] and z c*12 (0, 12, 24, 36,
		// 48). Pattern 3 zigzags -5, 0, 5, 0, -5.
		float[][] lanes = { new float[] { 0, 0, 0, 0, 0 }, new float[] { -5, -5, -5, -5, -5 }, new float[] { 5, 5, 5, 5, 5 },
			new float[] { -5, 0, 5, 0, -5 }, new float[] { -5, 5, -5, 5, -5 } };
		for (int p = 0; p < 5; p++)
		{
			golds[p] = Make("Golds" + p, pre, default, "goldroot").transform;
			for (int c = 0; c < 5; c++)
				Box(Make<testGold>("Gold", golds[p], V(lanes[p][c], 0, c * 12), "gold").gameObject, default, V(1.5f, 1, 1.5f), true);
		}
		GameObject magnet = Make("Prop_Magnet", pre, default, "citie"), shield = Make("Prop_Sheild", pre, default, "sheild");
		// Both pickups are triggers 5 wide, wide enough to be met from a lane's full width.
		Box(magnet, default, V(5, 4, 2), true);
		Box(shield, default, V(5, 4, 2), true);

		// The player's car.
		GameObject carGo = Make<ObjColliderEvent>("Car1(Clone)", null, default, "Player").gameObject;
		Body(carGo, true);
		Box(carGo, V(0, 0.75f, 0), V(2, 1.5f, 4), false);
		var car = Add<CarControl>(carGo);
		// Minimum 60 plus range 60 gives CarControl a top speed of 120, and the run starts at the
		// minimum.
		car._CurMinSpeed = 60; car._CarVelocity = 60; car._SpeedDelta = 60;
		car._MinSpeedForDisplay = new float[] { 120, 150, 180 }; car._CurSpeedLevel = 0; car._CarName = "Car1";
		// The shield object starts off.
		car._sheild = Off(Make("Sheild", carGo.transform));
		car._CarModel = Make("Body", carGo.transform).transform;
		// The wheels hang under _CarModel, so they move with the body when ImpactEvent shifts it.
		foreach (float z in new[] { 1.3f, -1.3f }) Make<huolun>("Wheel", car._CarModel, V(0, 0.4f, z));
		car.shadow = Make("Shadow", carGo.transform);
		Make("CameraCenter(Clone)", carGo.transform, V(0, 1.5f, 0));
		// The magnet area is centred 8 ahead and 20 deep, so it reaches z -2..18 from the car, and
		// is 16 wide (x -8..8) across every lane.
		Box(Make<goldsMove>("Magnet", carGo.transform).gameObject, V(0, 1, 8), V(16, 4, 20), true);

		var cam = Make<SmoothFollow>("Main Camera", null, V(0, 4, -8), "MainCamera");
		cam.distance = 8; cam.height = 3; cam.lookAtHeight = 1; cam.heightDamping = 2; cam.rotationSnapTime = 0.3f;
		// Three separate roots, so each sky can be switched on its own.
		GameObject[] skies = { Make("Sky_whimsywoods", null, default, "skybox_whimsywoods"), Make("Sky_01", null, default, "sky_01"), Make("Sky_02", null, default, "sky_02") };

		// The managers.
		GameObject gm = Make("GameManager", null);
		Add<Gameinfo>(gm);
		var ui = Add<UIEvent>(gm);
		ui._TargetCar = carGo.transform;
		var joy = Add<JoyEvent>(gm);
		joy.goldsarr = golds; joy._Magnet = magnet.transform; joy._Sheild = shield.transform;
		Add<RoadBoth>(gm); Add<OBJBuild>(gm);
		var load = Add<LoadObj>(gm);
		// All 30 road pieces, in the order built above.
		load.objs = roads.ToArray();
		var props = Add<produceProps>(gm);
		// Four speed-up strips of 75..150 and four slow-down strips of 70..100, all parked under
		// the inactive Prefabs root.
		props.speedUpPrefabs = new[] { Strip("speedUPArea", 75, true), Strip("speedUPArea", 100, true), Strip("speedUPArea", 125, true), Strip("speedUPArea", 150, true) };
		props.slowDownPrefabs = new[] { Strip("slowDownArea", 70, false), Strip("slowDownArea", 80, false), Strip("slowDownArea", 90, false), Strip("slowDownArea", 100, false) };
		props.obstaclePrefabs = new[] { Obstacle("Obstacle_Left"), Obstacle("Obstacle_Right") };
		var ais = Add<produceAICar>(gm);
		// The police car and the area trigger are passed separately from the four traffic prefabs.
		ais.aiCarPrefabs = traffic.ToArray(); ais.policeCarPrefab = police; ais.areaPrefab = area;
		Add<ImpactEvent>(gm);
		var snd = Add<soundControl>(gm);
		snd.menu_background = Clip("menu_background", 60); snd.carWait = Clip("carWait", 4); snd.PoliceCarSound1 = Clip("police", 3);
		snd.carSpeedUp = Clip("carSpeedUp", 4); snd.RacSpeedUp = Clip("RacSpeedUp", 4); snd.carHurt = Clip("carHurt", 1);
		snd.getCoin = Clip("getCoin", 0.5f); snd.carDrift = Clip("carDrift", 1); snd.one = Clip("one", 1); snd.three = Clip("three", 1);
		snd.crossedCar = Clip("crossedCar", 1); snd.speedUpArea = Clip("speedUpArea", 3); snd.slowDownArea = Clip("slowDownArea", 3);
		snd.shieldProps = Clip("shieldProps", 1); snd.foglightProps = Clip("foglightProps", 1); snd.magnetProps = Clip("magnetProps", 1);
		var sm = Add<SoundManager>(gm);
		// A 60-second background source and a 0.5-second coin source, each a child of the
		// managers' object.
		foreach (string n in new[] { "background", "coin" })
		{
			var src = Make<AudioSource>("Sound_" + n, gm.transform);
			src.clip = Clip(n, n == "coin" ? 0.5f : 60);
			sm.Sound_List.Add(new SoundManager.SoundGroup { AudioSource = src, SoundName = n });
		}
		var sky = Add<UseSky>(gm);
		sky.skybox_whimsywoods = skies[0]; sky.sky_01 = skies[1]; sky.sky_02 = skies[2];
		var pause = Add<gamePause>(gm);
		var buy = Add<UIBuyCoins>(gm);
		var ach = Add<UIAchievement>(gm);
		var speed = Add<SpeedDisplay>(gm);
		var http = Add<httptest>(gm);
		// Built from the port as it stands at build time, pointing at the local machine.
		http.myurl = $"http://127.0.0.1:{GameCenterPort}/GameCenter/checkVersion?gameId=10101&channelName=default";

		// The UI, panels in UIEvent.UI_arr order.
		Transform root = Make("UI Root", null, V(0, -10000, 0)).transform; // far below the road: no physics with the cars
		// Panel order fixes UI_arr indices: Loading 0, MainMenu 1, SelectCar 2, HUD 3, Pause 4,
		// GameOver 5, Quit 6, BuyCoins 7, BuyAllCars 8, BuyAllProps 9, Resurrection 10. Inserting
		// a panel shifts every later index. Loading is the only panel left showing.
		Transform p0 = Panel(root, "Panel_Loading", true).transform;
		Label(p0, "Label_Loading", "Loading...");
		ui._LoadingProgress = Make<UIProgressBar>("Progress_Loading", p0);
		load.mytex = Make<UITexture>("Texture_Loading", p0);

		Transform p1 = Panel(root, "Panel_MainMenu", false).transform;
		Label(p1, "Label_MainMenu", "Main menu");
		// Empty at first, so Screen leaves it out until httptest writes text into it.
		http.txt = Label(p1, "Label_Version", "");
		Button(p1, "button_SelectCar", "Play", (ui, "button_SelectCar"));
		Button(p1, "button_shopPackage", "All props pack", (buy, "button_shopPackage"));
		Button(p1, "SwitchVesion", "Download the new version", (http, "SwitchVesion"));

		Transform p2 = Panel(root, "Panel_SelectCar", false).transform;
		Label(p2, "Label_SelectCar", "Choose your car");
		// The gold count is a child of its sprite.
		Label(Sprite(p2, "Sprite_Gold").transform, "Label_GoldNum", "0");
		Button(p2, "button_StartGame", "Start", (ui, "button_StartGame"));
		Button(p2, "button_carBuyCoins", "Free coins (ad)", (buy, "button_carBuyCoins"));
		Button(p2, "button_carPackage", "All cars pack", (buy, "button_carPackage"));
		Button(p2, "button_MainMenu", "Back", (ui, "button_MainMenu"));

		// The HUD is built active so UIHUD wakes with the scene; it is hidden at the end of the build.
		Transform p3 = Panel(root, "Panel_HUD", true).transform;
		var hud = Add<UIHUD>(p3.gameObject);
		hud._Car = car;
		// Made with Make rather than Panel, so it stays out of Panels and UI_arr.
		Transform item = Make("Panel_Item", p3).transform;
		Transform light = Button(item, "Button_ItemLight", "Fog light", (hud, "Button_FogLight")).transform;
		Label(light, "Label_ItemLight", "0");
		Transform shieldBtn = Button(item, "Button_ItemShield", "Shield", (hud, "Button_Shield")).transform;
		Label(shieldBtn, "Label_ItemShield", "0");
		Make<UIProgressBar>("Progress_ItemShield", shieldBtn);
		Button(item, "Button_Pause", "Pause", (hud, "gamePause"));
		// Six hidden placeholder sprites, each 100 wide. Set 1 anchors to the left edge (10..110)
		// and set 2 to the right edge (-110..-10). Names look like Button_PausePos2.
		for (int k = 1; k <= 2; k++)
			foreach (string b in new[] { "Button_ItemLightPos", "Button_ItemShieldPos", "Button_PausePos" })
			{
				UISprite s = Sprite(item, b + k, false);
				s.leftAnchor.relative = s.rightAnchor.relative = k == 1 ? 0 : 1;
				s.leftAnchor.absolute = k == 1 ? 10 : -110; s.rightAnchor.absolute = k == 1 ? 110 : -10;
			}
		Transform tut = Make("Panel_Tutorial", p3).transform;
		string[] tips = { "Steer left and right to change lanes", "Pick up coins, magnets and shields", "Keep clear of the traffic" };
		// The tips start off, so Screen skips them until they are shown, and each fades in from 0
		// to 1.
		for (int k = 0; k < 3; k++) Tween<TweenAlpha>(Off(Label(tut, "Label_Tutorial" + (k + 1), tips[k]).gameObject), 0, 1);
		Transform life = Sprite(p3, "Sprite_Life").transform;
		Label(life, "Label_RepairNum", "0");
		// Three hearts, each with a label named Life.
		for (int k = 1; k <= 3; k++) Label(Sprite(life, "Sprite_Heart" + k).transform, "Life", "♥");
		Label(Sprite(p3, "Sprite_Coins").transform, "Label_CoinsNum", "0");
		hud._ProgressSpeed = Make<UIProgressBar>("Progress_Speed", p3);
		hud._ProgressSpeedSprite = Sprite(p3, "Sprite_ProgressSpeed");
		hud.Speed_Background = Make<UIProgressBar>("Progress_SpeedBackground", p3);
		speed.firstNum = Sprite(p3, "Sprite_Speed");
		hud._LabelSpeed = Label(p3, "Label_Speed", "0");
		hud._LabelMultiplier = Label(p3, "Label_Multiplier", "x1");
		// The multiplier shrinks from 1.5 to 1 when its tween plays.
		Tween<TweenScale>(hud._LabelMultiplier.gameObject, 1.5f, 1);
		hud._LabelScore = Label(p3, "Label_Score", "0");
		hud._TimeCounter = Sprite(p3, "Sprite_TimeCounter", false).gameObject;
		// The countdown sprite starts hidden, fading from 1 to 0 while shrinking from 2 to 1.
		Tween<TweenAlpha>(hud._TimeCounter, 1, 0); Tween<TweenScale>(hud._TimeCounter, 2, 1);
		hud._RedAlert = Sprite(p3, "Sprite_RedAlert", false).gameObject;
		Label(hud._RedAlert.transform, "Label_RedAlert", "Crash!");
		// Alpha 0 keeps Label_Fog out of Screen even once the sprite is active, until its tween
		// lifts the alpha above 0.01.
		hud._Fog = Sprite(p3, "Sprite_Fog", false, 0).gameObject;
		Tween<TweenAlpha>(hud._Fog, 0, 1);
		Label(hud._Fog.transform, "Label_Fog", "Fog");
		hud._SpeedUp = Sprite(p3, "Sprite_SpeedUp", false, 0).gameObject;
		Tween<TweenPosition>(hud._SpeedUp, 0, 40); Tween<TweenAlpha>(hud._SpeedUp, 0, 1);
		Label(hud._SpeedUp.transform, "Label_SpeedUp", "Speed up!");
		// Nine hidden +10 labels, each fading out while rising 60 units.
		hud._LabelAddScore = new GameObject[9];
		for (int k = 0; k < 9; k++)
		{
			GameObject a = Off(Label(p3, "Label_AddScore" + k, "+10").gameObject);
			Tween<TweenAlpha>(a, 1, 0); Tween<TweenPosition>(a, 0, 60);
			hud._LabelAddScore[k] = a;
		}
		for (int k = 0; k < 3; k++)
		{
			// Index 0 warns of the left lane, 1 of ahead and 2 of the right lane, matching the
			// label texts.
			hud._BarAlert[k] = Sprite(p3, "Sprite_BarAlert" + k, false).gameObject;
			Label(hud._BarAlert[k].transform, "Label_BarAlert", new[] { "Obstacle in the left lane", "Obstacle ahead", "Obstacle in the right lane" }[k]);
		}
		// Active but at alpha 0, so Label_KMNum prints only after the fade-in.
		hud._LabelKM = Sprite(p3, "Sprite_KM", true, 0).gameObject;
		Tween<TweenAlpha>(hud._LabelKM, 0, 1); Tween<TweenPosition>(hud._LabelKM, 0, 40);
		Label(hud._LabelKM.transform, "Label_KMNum", "0");
		hud._ProgressMagnet = Off(Make<UIProgressBar>("Progress_Magnet", p3).gameObject);
		Label(hud._ProgressMagnet.transform, "Label_Magnet", "Magnet");
		hud.Sprite_SpeedAlert = Sprite(p3, "Sprite_SpeedAlert").gameObject;

		Transform p4 = Panel(root, "Panel_Pause", false).transform;
		pause.gamePauseUI = p4.gameObject;
		Label(p4, "Label_Pause", "Paused");
		// gamePause handles Resume first, then UIEvent.UI_change runs.
		Button(p4, "Button_Resume", "Resume", (pause, "Button_Resume"), (ui, "UI_change"));
		Button(p4, "Button_Restart", "Restart", (pause, "Button_Restart"));
		// The music button's caption label is replaced as a field target by Label_OnOff, starting
		// at open.
		pause.label_onOff = Label(Button(p4, "Button_MusicOffOn", "Music", (pause, "Button_MusicOffOn")).transform, "Label_OnOff", "open");
		Button(p4, "pause_GameMenuFree_Button", "Free game (ad)", (pause, "pause_GameMenuFree_Button"));
		// Closes through gamePause, then UIEvent returns to the main menu.
		Button(p4, "button_MainMenu", "End", (pause, "pause_closedGameOverUI"), (ui, "button_MainMenu"));

		Transform p5 = Panel(root, "Panel_GameOver", false).transform;
		var over = Add<gameOverData>(p5.gameObject);
		Label(p5, "Label_GameOver", "Game over");
		over.scoreBackground = Sprite(p5, "Sprite_ScoreBackground");
		Transform sb = over.scoreBackground.transform;
		over.m_Score = Label(sb, "Label_Score", "0");
		over.m_BestScore = Label(sb, "Label_BestScore", "0");
		over.m_Coins = Label(sb, "Label_Coins", "0");
		over.m_newBestScore = Sprite(sb, "Sprite_NewBestScore", false);
		Label(over.m_newBestScore.transform, "Label_NewBestScore", "New best score!");
		// Repair, Revive and the free-game button start visible. The five buttons switched off
		// below wait for the game-over script to show them.
		over.m_ButtonRepair = Button(p5, "button_Repair", "Repair", (over, "button_Repair"));
		// Revive's click goes to UIBuyCoins, not to gameOverData.
		over._mRebirth = Button(p5, "button_Rebirth", "Revive", (buy, "button_Rebirth"));
		over.m_NewGame = Button(p5, "button_NewGame", "New game", (over, "closedGameOverUI"), (over, "button_NewGame"));
		over.Button_Continue = Button(p5, "my_reStart", "Random car", (over, "my_reStart"));
		// Three handlers in order: close the game-over UI, gameOverData's main-menu step, then
		// UIEvent's.
		over.m_MainMenu = Button(p5, "button_MainMenu", "Main menu", (over, "closedGameOverUI"), (over, "button_MainMenu"), (ui, "button_MainMenu"));
		over.m_Store = Button(p5, "button_Store", "Store", (over, "button_Store"));
		over.Button_Submit = Button(p5, "ClickButton_Submit", "Submit", (over, "ClickButton_Submit"));
		foreach (UIButton b in new[] { over.m_NewGame, over.Button_Continue, over.m_MainMenu, over.m_Store, over.Button_Submit }) Off(b.gameObject);
		Button(p5, "Dead_GameMenuFree_Button", "Free game (ad)", (over, "Dead_GameMenuFree_Button"));
		// The revive dialog is a plain child of the game-over panel, not a Panel, and starts
		// hidden.
		over.m_Rebirth = Off(Make("Panel_Rebirth", p5));
		Transform rb = over.m_Rebirth.transform;
		Label(rb, "Label_Rebirth", "Repair the car and drive on?");
		over.m_money = Label(rb, "Label_Money", "2500");
		// Two choices, using a kit or buying one, stored together in m_buyYes.
		over.m_buyYes = new[] { Button(rb, "panel_Rebirth_Yes", "Use a repair kit", (over, "panel_Rebirth_Yes")),
			Button(rb, "panel_Rebirth_Buy", "Buy a repair kit", (over, "panel_Rebirth_Buy")) };
		Button(rb, "panel_Rebirth_Yes1", "Repair (ad)", (over, "panel_Rebirth_Yes1"));
		Button(rb, "panel_Rebirth_closed", "Close", (over, "panel_Rebirth_closed"));
		over.UIGoldNotEnough = Off(Make("Panel_GoldNotEnough", rb));
		Label(over.UIGoldNotEnough.transform, "Label_GoldNotEnough", "Not enough coins");
		// The random-car dialog and the got-a-car notice both start hidden.
		over.tankuang_background = Sprite(p5, "Sprite_RandomCar", false);
		Button(over.tankuang_background.transform, "my_suijisaiche1", "Draw a car", (over, "my_suijisaiche1"));
		Button(over.tankuang_background.transform, "my_suijisaiche", "Draw a car (ad)", (over, "my_suijisaiche"));
		over.GetSaiChe = Sprite(p5, "Sprite_GetCar", false);
		Label(over.GetSaiChe.transform, "Label_GetCar", "You got a car!");
		Button(over.GetSaiChe.transform, "CliCkReStartGame_Button", "Play", (over, "my_suijisaiche2"), (over, "CliCkReStartGame_Button"));

		Transform p6 = Panel(root, "Panel_Quit", false).transform;
		var quit = Add<QuitEnter>(p6.gameObject);
		Label(p6, "Label_Quit", "Quit the game?");
		quit.s_yes = Sprite(p6, "Button_Yes");
		// The Yes control is a sprite with a box collider, not a UIButton, so the click command
		// does not find it.
		quit.bc_yes = Box(quit.s_yes.gameObject, default, V(100, 100, 0), false);
		quit.b_yes = Label(quit.s_yes.transform, "Label_Yes", "Yes");

		Transform p7 = Panel(root, "Panel_BuyCoins", false).transform;
		Label(p7, "Label_BuyCoins", "Buy coins");
		foreach (string n in new[] { "getCoins_10000", "getCoins_50000", "getCoins_100000", "cmCoins1000", "cmCoins10000", "cmCoins20000", "cmCoins60000", "cmCoins80000", "cmCoins100000" })
			Button(p7, n, n.Substring(n.IndexOf('C') + 5).TrimStart('_') + " coins", (buy, n));
		Button(p7, "closeBuyCoinsUI", "Close", (buy, "closeBuyCoinsUI"));
		// Opened and closed by the scene's own buttons, as NGUI scenes do: Quit on the main menu, No on the dialog, the
		// coins button beside the gold on the car select panel.
		Activate(Button(p1, "Button_Quit", "Quit"), p6, true);
		Activate(Button(p6, "Button_No", "No"), p6, false);
		// The plus button beside the gold opens the coin shop.
		Activate(Button(p2, "Button_BuyCoins", "+"), p7, true);
		Transform p8 = Panel(root, "Panel_BuyAllCars", false).transform;
		Label(p8, "Label_BuyAllCars", "Unlock every car");
		Button(p8, "button_PayCar", "Buy", (buy, "button_PayCar"));
		Button(p8, "closeBuyAllCarUI", "Close", (buy, "closeBuyAllCarUI"));
		Transform p9 = Panel(root, "Panel_BuyAllProps", false).transform;
		Label(p9, "Label_BuyAllProps", "20 of each item");
		Button(p9, "button_PayProps", "Buy", (buy, "button_PayProps"));
		Button(p9, "closeBuyAllPropsUI", "Close", (buy, "closeBuyAllPropsUI"));
		Transform p10 = Panel(root, "Panel_Resurrection", false).transform;
		Label(p10, "Label_Resurrection", "Revive and drive on?");
		Button(p10, "button_Panel_Resurrection_YES", "Yes", (buy, "button_Panel_Resurrection_YES"));
		Button(p10, "button_Panel_Resurrection_NO", "No", (buy, "button_Panel_Resurrection_NO"));
		// Taken after the last Panel call, so all eleven panels are included.
		ui.UI_arr = Panels.ToArray();
		over.select_car_UI = new[] { p2.gameObject };

		// Starts 300 up. The tween's to is 300 + (-100 - 0), so it slides to y 200.
		ach._Achievement = Make("Achievement", root, V(0, 300, 0));
		Tween<TweenPosition>(ach._Achievement, 0, -100);
		// The three achievement labels start empty, so Screen skips them until text is set.
		foreach (string n in new[] { "Label_Title", "Label_Info", "Label_Gold" }) Label(ach._Achievement.transform, n, "");

		// Prefabs stay inactive; every other root wakes.
		WakeAll(pre.gameObject);
		skies[0].SetActive(false); // a_Range 0 at first: UseSky shows sky_02
		p3.gameObject.SetActive(false); // UIHUD has woken (UIHUD._UIHUD is set); the HUD shows when a run starts
	}
}
