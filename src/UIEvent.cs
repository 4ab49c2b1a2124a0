/*
 * Switches the UI panels by game state and starts, revives or ends runs of the shared player car.
 * The button handlers set GameState.m_currentState and then call UI_change, which shows one of
 * panels 0-5 and runs that state's side effects. The car Rigidbody's isKinematic flag is shared
 * state: button_StartGame sets it true so that UI_change treats GameStart as a new run, while a
 * resume from pause leaves it false. Countdowns are scheduled with Invoke, so they run in scaled
 * time.
 */
using UnityEngine;

/// <summary>
/// 界面切换和玩家车辆. UI_arr: 0 loading, 1 main menu, 2 car select, 3 HUD, 4 pause, 5 game over,
/// 6 quit dialog, 7 buy coins, 8 buy all cars, 9 buy all props, 10 resurrection.
/// </summary>
public class UIEvent : MonoBehaviour {

	public static UIEvent m_UIevent;
	public Transform _TargetCar;				// 玩家车辆
	public UIProgressBar _LoadingProgress;		// 加载进度条
	public bool isSoundEffect;
	public bool myBool_suijisaiche;
	public GameObject[] UI_arr = new GameObject[11];

	// 每个状态显示的界面 (Normal, Setup, SelectCar, GameStart, GameRestart, Pause, Dead, my_suijisaiche)
	private int[] statePanel = new int[]{1, 0, 2, 3, 3, 4, 5, 5};

	void Awake () {
		m_UIevent = this;
	}

	// 按状态切换界面 0-5，6-10 不动
	public void UI_change(){
		// The enum value indexes statePanel, so its eight entries must follow the enum order; for
		// example, Dead (6) maps to panel 5, the game over screen.
		int panel = statePanel[(int)GameState.m_currentState];
		// Panels 6-10 are dialogs that this loop never touches, so a state change does not close
		// them.
		for (int i = 0; i < 6; i++) {
			UI_arr[i].SetActive(i == panel);
		}

		switch (GameState.m_currentState) {
		case GameState._currentState.Normal:
			soundControl.getInstance().playMenuBackgroundSound();
			// 和暂停界面一样读出保存的声音开关 (0开 1关)
			gamePause.m_gamepause.changeMusicLabel();
			// A saved value of 0 means sound on, so any other value turns all sound off.
			soundControl.getInstance().setAllSoundOn(Gameinfo.m_gameinfo.Load_SwitchSound() == 0);
			SwitchAchevement.LoadAchevementSucess();
			break;
		case GameState._currentState.SelectCar:
			refreshGoldLabel();
			break;
		case GameState._currentState.Pause:
			gamePause.m_gamepause.changeMusicLabel();
			break;
		case GameState._currentState.GameStart:
			soundControl.getInstance().closedMenuBackgroundSound();
			// A kinematic car means a new run; otherwise it is a resume.
			if (_TargetCar.GetComponent<Rigidbody>().isKinematic) {
				newRun();
			}
			break;
		case GameState._currentState.GameRestart:
			reviveRun();
			break;
		}
	}

	// 新的一局：回到起点，3条命，倒计时
	void newRun(){
		CarControl car = _TargetCar.GetComponent<CarControl>();
		// This runs before the reset to z 0 below, so the saved distance is the previous run's
		// position.
		Gameinfo.m_gameinfo.Savedistance(_TargetCar.position.z);
		_TargetCar.position = new Vector3(0, _TargetCar.position.y, 0);
		car._CarLife = 3;
		car._CarVelocity = car._CurMinSpeed;
		car.setIsSuperAcceleration(false);
		car.setIsSuperDeceleration(false);
		car.shadow.SetActive(true);
		// Once the car is unfrozen here, a later GameStart coming from Pause skips newRun.
		_TargetCar.GetComponent<Rigidbody>().isKinematic = false;
		UIHUD._UIHUD.resetHUD();
		timeCounter();
		if (Gameinfo.m_gameinfo.LoadIsTutorialOver() == 0) {
			UIHUD._UIHUD.StartCoroutine("showTutorial");
		}
	}

	// 复活：3条命，倒计时后从原地继续
	void reviveRun(){
		CarControl car = _TargetCar.GetComponent<CarControl>();
		car._CarLife = 3;
		car._CarVelocity = car._CurMinSpeed;
		car.setIsSuperAcceleration(false);
		car.setIsSuperDeceleration(false);
		UIHUD._UIHUD.refreshLifeIcon();
		// CarControl holds the car still until this counter is -1, and produceAICar spawns no wave
		// while it is above 0.
		UIHUD._UIHUD._TimeCounterNum = 3;
		timeCounter();
		// The car waits for the countdown itself (CarControl), so the run goes on at once.
		_TargetCar.GetComponent<Rigidbody>().isKinematic = false;
		// The state is set without calling UI_change because the HUD, panel 3 for both GameRestart
		// and GameStart, is already shown.
		GameState.m_currentState = GameState._currentState.GameStart;
	}

	// 倒计时 3-2-1
	void timeCounter(){
		// These are three delayed calls of the same method at 1, 2 and 3 scaled seconds, so a
		// timeScale of 0 holds them back.
		Invoke("showTimeCounter", 1f);
		Invoke("showTimeCounter", 2f);
		Invoke("showTimeCounter", 3f);
	}

	void showTimeCounter(){
		UIHUD._UIHUD.showTimeCounter();
	}

	// 金币标签
	public void refreshGoldLabel(){
		UI_arr[2].transform.Find("Sprite_Gold/Label_GoldNum").GetComponent<UILabel>().text = Gameinfo.m_gameinfo.LoadMoney().ToString();
	}

	// 用钱买车
	public void useDollars(int car){
		Gameinfo.m_gameinfo.SaveBuycar(car);
		SwitchAchevement.achevement(29);
		SwitchAchevement.achevement(35);
	}

	// 解锁所有车辆
	public void button_PayAllCar(){
		// This saves car indices 0 through 6, seven cars in all.
		for (int i = 0; i <= 6; i++) {
			Gameinfo.m_gameinfo.SaveBuycar(i);
		}
		SwitchAchevement.achevement(29);
		SwitchAchevement.achevement(35);
	}

	// 每种道具加20个
	public void button_PayAllProps(){
		for (int type = 0; type < 3; type++) {
			// Save_BuyJoy is called 20 times for each of types 0-2, which is 60 calls in all.
			for (int i = 0; i < 20; i++) {
				Gameinfo.m_gameinfo.Save_BuyJoy(type, 0);
			}
		}
		SwitchAchevement.achevement(4);
		SwitchAchevement.achevement(6);
	}

	// 主菜单 -> 选车
	public void button_SelectCar(){
		GameState.m_currentState = GameState._currentState.SelectCar;
		UI_change();
	}

	// 选车 -> 开始游戏，清掉上一局留下的东西
	public void button_StartGame(){
		// The last run's leftovers are cleared first, and resetting CreateNPC7Count lets a police
		// car spawn again in the new run.
		produceAICar.getInstance().destroyAll();
		produceAICar.getInstance().setModeLevel(1);
		produceAICar.m_producedAICar.CreateNPC7Count = 0;
		produceProps.getInstance().destroyAll();
		JoyEvent.m_joyevent.DestroyAnything();
		JoyEvent.m_joyevent.Reset();
		if (RoadBoth.m_roadboth.a_Range == 0) {
			RoadBoth.m_roadboth.ResetCarPos1();
		} else {
			RoadBoth.m_roadboth.ResetCarPos();
		}
		// Freezing the car here is what makes UI_change below take the newRun path.
		_TargetCar.GetComponent<Rigidbody>().isKinematic = true;
		RoadBoth.m_roadboth.RoadbothEvent();
		GameState.m_currentState = GameState._currentState.GameStart;
		UI_change();
	}

	// 回到主菜单 (also from pause, so time runs again)
	public void button_MainMenu(){
		// Normal time is restored so that Invoke delays and deltaTime movement advance again after
		// leaving a paused game.
		Time.timeScale = 1;
		GameState.m_currentState = GameState._currentState.Normal;
		UI_change();
	}
}
