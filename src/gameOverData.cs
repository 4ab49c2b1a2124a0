/*
 * Drives the end-of-run screen: when the object is active, FixedUpdate runs initGameOverUI once
 * (guarded by isStart), which reports achievements, picks the repair or rebirth button and
 * captures the run's score and coins. The score label then counts up from zero in valueShow on
 * each fixed step until it equals the captured score, after which buttonShow is invoked to reveal
 * the menu buttons. Button handlers restart the run, revive the player (using a stored item or
 * paying coins) or close the screen. closedGameOverUI saves rank, money and distance and clears
 * the rebirth counters and isStart so the next showing reinitialises. Shared state lives in
 * singletons such as Gameinfo, UIEvent and produceAICar.
 */
using UnityEngine;

public class gameOverData : MonoBehaviour 
{
	public UILabel m_Score;
	public UILabel m_BestScore;
	public UILabel m_Coins;
	public UISprite m_newBestScore;
	public GameObject m_Rebirth;
	
	public UILabel m_money;
	public UIButton[] m_buyYes;
	
	public UIButton m_ButtonRepair;
	public UIButton m_NewGame;
	public UIButton Button_Submit;
	public UIButton Button_Continue;
	public UIButton m_MainMenu;
	public UIButton m_Store;
	public UIButton _mRebirth;
	
	private int m_ScoreValue;
	/// <summary>
	/// Seconds since the count-up began, used directly as the Lerp factor in valueShow, so the
	/// count-up lasts one second.
	/// </summary>
	private float startTime;
	private bool isShow;
	
	public bool isStart;
	
	public Transform player;
	
	public GameObject[] select_car_UI;
	
	public GameObject UIGoldNotEnough;
    public int a_RangeSaiche = 9;
	/// <summary>
	/// Set in Start by the first instance only; getInstance returns null until then.
	/// </summary>
	public static gameOverData _gameovedata;
	private float currentTime;
	/// <summary>
	/// Time.time of the previous initGameOverUI call; it starts at 0, so the first interval
	/// reported is Time.time itself.
	/// </summary>
	private float beforeTime;
	public static gameOverData getInstance()
	{
		return _gameovedata;
	}
	
	public UISprite tankuang_background;
	public UISprite scoreBackground;
	public UISprite GetSaiChe;
	
	public bool isShowCar;
	public bool isShowCarStart;
	private Transform ShowCar1;
	private string carName = string.Empty;

	void Awake ()
	{
	}
	
	void Start()
	{
		if(null == _gameovedata)
		{
			_gameovedata = this;
		}
		// The car is read once here; initGameOverUI and closedGameOverUI use its z position as the
		// run distance.
		player = UIEvent.m_UIevent._TargetCar;
	}
	
	void FixedUpdate () 
	{
		// Runs initGameOverUI once per showing: isStart blocks repeats until one of the close
		// methods clears it.
		if(gameObject.activeSelf && !isStart)
		{
			initGameOverUI();
			isStart = true;
		}
		
		if (isShow) 
		{
			startTime += Time.deltaTime;
			valueShow();
			
			// Ends the count-up once the label reaches the target; e.g. a score of 840 shows 420
			// at 0.5 s and 840 from 1 s on, then the buttons appear 0.7 s later.
			if(int.Parse(this.m_Score.text) == m_ScoreValue)
			{
				isShow = false;
				startTime = 0;
				Invoke("buttonShow",0.7f);
			}
		}
		
		if(isShowCar)
		{
			// ShowCar1 stays null until ShowCar creates the display copy.
			if(!ShowCar1)
				return;
			// Spins the display copy at 20 degrees per second around world up.
			ShowCar1.Rotate(Vector3.up * Time.deltaTime * 20,Space.World);
		}
	}
	
	// Init GAME OVER UI
	public void initGameOverUI()
	{
		currentTime = Time.time;
		// Reports the interval since the previous showing, then advances beforeTime for the next
		// one.
		SwitchAchevement.achevement(26,currentTime - beforeTime);
		beforeTime = currentTime;
		
		SwitchAchevement.achevement(0);
		SwitchAchevement.achevement(21,player.transform.position.z);
		
		// rebirthCount is raised by panel_Rebirth_Yes and cleared only in closedGameOverUI, so
		// once a revive has been used this run, the repair button stays hidden.
		if(Gameinfo.m_gameinfo.rebirthCount > 0)
		{
			disableButton();
		}
		else
		{
			showRepairButton();
		}


		isShow = true;
		m_ScoreValue = (int)(UIHUD._UIHUD._Score);
		// valueShow parses this label on each step, so it must hold an integer string.
		m_BestScore.text = Gameinfo.m_gameinfo.LoadScore_onematch().ToString();
		m_Coins.text     = UIHUD._UIHUD._Coins.ToString();
		SwitchAchevement.achevement(14,m_ScoreValue);
	}
	
	// Button Repair Click
	public void button_Repair()
	{
		m_Rebirth.SetActive(true);
		// If the player holds an item of type 2, show the first m_buyYes button; otherwise show
		// the second one together with the price label.
		if(Gameinfo.m_gameinfo.Load_joynum(2) > 0)
		{
			m_buyYes[0].gameObject.SetActive(true);
			m_buyYes[1].gameObject.SetActive(false);
			m_money.gameObject.SetActive(false);
		}
		else
		{
			m_buyYes[0].gameObject.SetActive(false);
			m_buyYes[1].gameObject.SetActive(true);
			m_money.gameObject.SetActive(true);
		}
	}
	
	// Button New Game
	public void button_NewGame()
	{
		print("button_NewGame");
		produceAICar.getInstance().destroyAll();
		produceProps.getInstance().destroyAll();
		produceAICar.getInstance().setModeLevel(1);
		JoyEvent.m_joyevent.DestroyAnything();
		JoyEvent.m_joyevent.Reset();
		
		player.GetComponent<Rigidbody>().useGravity  = false;
		player.GetComponent<Rigidbody>().isKinematic = true;
		
		// The reset routine follows the previous a_Range, which is rerolled just below; integer
		// Random.Range(0,2) gives 0 or 1.
		if(RoadBoth.m_roadboth.a_Range == 0)
		{
			RoadBoth.m_roadboth.ResetCarPos1();
		}
		else
		{
			RoadBoth.m_roadboth.ResetCarPos();
		}
		
		UseSky.SharedInstance.isUseSky = true;
		
		RoadBoth.m_roadboth.a_Range = Random.Range(0,2);
		print("a_Range="+RoadBoth.m_roadboth.a_Range);
		GameState.m_currentState = GameState._currentState.GameStart;
		RoadBoth.m_roadboth.RoadbothEvent();
		UIEvent.m_UIevent.UI_change();
		SwitchAchevement.achevement(24,Gameinfo.m_gameinfo.LoadMaxDistance());
		
		// Closes the panel opened by ShowRandomCarDisPlayFrame and brings back the score
		// background that my_reStart hid.
		tankuang_background.active = false;
		scoreBackground.active = true;
		// The counter is zeroed before newCars spawns the new run's traffic.
		produceAICar.m_producedAICar.CreateNPC7Count = 0;
		UIEvent.m_UIevent.myBool_suijisaiche = true;
		print("创建障碍车");
		produceAICar.getInstance().newCars();
		print("71");
		Global.Instance.GetProps(71);
	}
	
	private void ShowGameOverButton()
	{
        Button_Continue.gameObject.SetActive(true);
        Button_Submit.gameObject.SetActive(true);
		m_NewGame.gameObject.SetActive(true);
		m_MainMenu.gameObject.SetActive(true);
		m_Store.gameObject.SetActive(true);
	}
	
	// Button Main Menu
	public void button_MainMenu()
	{
		SwitchAchevement.achevement(24,Gameinfo.m_gameinfo.LoadMaxDistance());
	}
	
	// Button Store
	public void button_Store()
	{
		produceAICar.getInstance().setModeLevel(1);
		Global.Instance.GetProps(1);
		SwitchAchevement.achevement(24,Gameinfo.m_gameinfo.LoadMaxDistance());
		print("61");
		Global.Instance.GetProps(61);
	}
	
	public void panel_Rebirth_Yes1()
	{
		print("panel_Rebirth_Yes1");
		Global.Instance.GetProps(8);
	}
	
	// Button Repair Yes
	public void panel_Rebirth_Yes()
	{
		print("panel_Rebirth_Yes2");
		// Achievement 7 is granted on the first revive only, while its flag is still 0.
		if(Gameinfo.m_gameinfo.achievement_IsSucces[7] == 0)
		{
			SwitchAchevement.achevement(7);
		}
		
		Gameinfo.m_gameinfo.rebirthCount++;
        Gameinfo.m_gameinfo.ResurrectionCount++;
		
		produceAICar.getInstance().destroyAll();
		produceProps.getInstance().destroyAll();
		JoyEvent.m_joyevent.DestroyAnything();
		
		player.GetComponent<Rigidbody>().useGravity = false;
		player.GetComponent<Rigidbody>().isKinematic = true;
		
		UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>().shadow.SetActive(true);
		GameState.m_currentState = GameState._currentState.GameRestart;
		UIEvent.m_UIevent.UI_change();
		// Hides this screen without saving rank, money or distance and without clearing
		// rebirthCount, unlike closedGameOverUI.
		closedGameOverSecond();
		JoyEvent.m_joyevent.InstantiateGoldAndManget(RoadBoth.m_roadboth._bothTimes);
		
		// On the buy path, panel_Rebirth_Buy calls Save_BuyJoy just before this.
		Gameinfo.m_gameinfo.Save_UseJoy(2);
		
		UIHUD._UIHUD.refreshReviveNum();
        print("复活创建障碍车");
        produceAICar.getInstance().newCars();
		
		JoyEvent.m_joyevent.Reset();
        produceAICar.m_producedAICar.CreateNPC7Count = 0;

	}
	
	private void Button_Store()
	{
		print("Button_Store");
		Global.Instance.GetProps(1);
	}
	
	// Button Repair Buy
	public void panel_Rebirth_Buy()
	{
		// Price 2500: with 3000 coins the item is bought and the revive runs; with 2400 the
		// not-enough-gold panel opens and nothing is charged.
		if(Gameinfo.m_gameinfo.LoadMoney() >= 2500)
		{
			Gameinfo.m_gameinfo.Save_BuyJoy(2,2500);
			panel_Rebirth_Yes();
		}
		else
		{
			UIGoldNotEnough.SetActive(true);
		}
	}
	
	// Button Repair No
	public void panel_Rebirth_closed()
	{
		m_Rebirth.SetActive(false);
	}
	
	private void valueShow()
	{
		// Lerp clamps startTime to 0..1, so the label holds m_ScoreValue after one second;
		// rounding keeps it an integer string for the parses below.
		m_Score.text = Mathf.RoundToInt(Mathf.Lerp(0,m_ScoreValue,startTime)).ToString();
		
		// While the counting label is above the best, the full final score is saved on this step
		// and on each later step as the label keeps climbing; the best label follows the shown
		// count.
		if (int.Parse(m_Score.text) > int.Parse(m_BestScore.text))
		{
			if (!m_newBestScore.gameObject.activeSelf) 
			{
				m_newBestScore.gameObject.SetActive(true);
			}
			Gameinfo.m_gameinfo.SaveScore_onematch(m_ScoreValue);
			m_BestScore.text = m_Score.text;
		}
	}
	
	// Button hide
	private void buttonHide()
	{
        Button_Continue.gameObject.SetActive(false);
        Button_Submit.gameObject.SetActive(false);
        m_NewGame.gameObject.SetActive(false);
		m_MainMenu.gameObject.SetActive(false);
		m_Store.gameObject.SetActive(false);
	}
	
	private void buttonShow()
	{
        Button_Continue.gameObject.SetActive(true);
        Button_Submit.gameObject.SetActive(true);
		m_NewGame.gameObject.SetActive(true);
		m_MainMenu.gameObject.SetActive(true);
		m_Store.gameObject.SetActive(true);
	}
	
	private void disableButton()
	{
		m_ButtonRepair.gameObject.SetActive(false);
	}
	
	private void showRepairButton()
	{
		_mRebirth.gameObject.SetActive(false);
		m_ButtonRepair.gameObject.SetActive(true);
	}
	
	// CLOSED GAME OVER UI
	public void closedGameOverUI()
	{
		print("closedGameOverUI");
		Gameinfo.m_gameinfo.Save_GameRanks(m_ScoreValue,UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._CarName);
		
		// m_Coins must hold an integer string, as set in initGameOverUI.
		Gameinfo.m_gameinfo.SaveMoney(int.Parse(m_Coins.text));
		Gameinfo.m_gameinfo.Savedistance(player.transform.position.z);
		
		showRepairButton();
		
		buttonHide();
		m_Rebirth.gameObject.SetActive(false);
		m_newBestScore.gameObject.SetActive(false);
		// Clearing rebirthCount allows a revive in the next run; clearing isStart lets FixedUpdate
		// reinitialise on the next showing.
		Gameinfo.m_gameinfo.rebirthCount = 0;
        Gameinfo.m_gameinfo.ResurrectionCount = 0;
		isStart = false;
		produceProps.getInstance().isObstacle = false;
		UIHUD._UIHUD.hideBarAlert();
	}
	/// <summary>
	/// Performs the same steps as closedGameOverUI.
	/// </summary>
	public void closedGameOverUI1()
	{
		print("closedGameOverUI");
		Gameinfo.m_gameinfo.Save_GameRanks(m_ScoreValue,UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._CarName);
		
		Gameinfo.m_gameinfo.SaveMoney(int.Parse(m_Coins.text));
		Gameinfo.m_gameinfo.Savedistance(player.transform.position.z);
		
		showRepairButton();
		
		buttonHide();
		m_Rebirth.gameObject.SetActive(false);
		m_newBestScore.gameObject.SetActive(false);
		Gameinfo.m_gameinfo.rebirthCount = 0;
        Gameinfo.m_gameinfo.ResurrectionCount = 0;
		isStart = false;
		produceProps.getInstance().isObstacle = false;
		UIHUD._UIHUD.hideBarAlert();
	}
	/// <summary>
	/// Used by the revive path: it hides and deactivates the screen and clears isStart, but saves
	/// nothing.
	/// </summary>
	public void closedGameOverSecond()
	{
		print("closedGameOverSecond");
		
		buttonHide();
		m_Rebirth.gameObject.SetActive(false);
		m_newBestScore.gameObject.SetActive(false);
		this.gameObject.SetActive(false);
		isStart = false;
		produceProps.getInstance().isObstacle = false;
		UIHUD._UIHUD.hideBarAlert();
	}

	public void Dead_GameMenuFree_Button()
	{
		print("Dead_GameMenuFree_Button->7");
		Global.Instance.GetProps(7);
	}
	
	public void ClickButton_Submit()
	{
		print("ClickButton_Submit");
		Global.Instance.GetProps(11);
	}
	
	/// <summary>
	/// Hides the score background and the buttons, then opens tankuang_background 0.5 s later
	/// through ShowRandomCarDisPlayFrame.
	/// </summary>
	public void my_reStart()
	{
        print("my_reStart");
        isShowCarStart = true;
		scoreBackground.active = false;
		buttonHide();
		Invoke("ShowRandomCarDisPlayFrame",0.5f);
		produceAICar.m_producedAICar.CreateNPC7Count = 0;
		print("62");
		Global.Instance.GetProps(62);
		
	}
    void ShowRandomCarDisPlayFrame()
    {
		tankuang_background.active = true;
	}
	public void my_suijisaiche()
	{
		print("my_suijisaiche");
		Global.Instance.GetProps(10);
	}
	public void my_suijisaiche1()
	{
		// Integer Random.Range(0,10) gives 0 to 9 and replaces the default of 9.
		a_RangeSaiche = Random.Range(0,10);
	    print("a_RangeSaiche="+a_RangeSaiche);
		GameState.m_currentState = GameState._currentState.my_suijisaiche;
		UIEvent.m_UIevent.UI_change();
		tankuang_background.active = false;
		GetSaiChe.active = true;
		ShowCar();
	}
	
	public void my_suijisaiche2()
	{
		print("my_suijisaiche2");
		GetSaiChe.active = false;
	}
	
	public void CliCkReStartGame_Button()
	{
        print("CliCkReStartGame_Button");
	    Invoke("ReStartGame",0.5f);
	}

	/// <summary>
	/// Saves and closes first, so the rank and money use this run's score and coins before
	/// button_NewGame resets the world.
	/// </summary>
	void ReStartGame()
	{
		
		closedGameOverUI();
		button_NewGame();
	}
	
	/// <summary>
	/// Spawns a copy of the current target car at (0, 500, -3), scaled to 0.2, which FixedUpdate
	/// spins while isShowCar is true; each call makes a new copy and replaces ShowCar1.
	/// </summary>
	void ShowCar()
	{
		isShowCar = true;
	    ShowCar1 = Instantiate(UIEvent.m_UIevent._TargetCar,new Vector3(0f,500,-3f),Quaternion.identity) as Transform;
		if(UIEvent.m_UIevent._TargetCar.name == "Car2(Clone)(Clone)"||UIEvent.m_UIevent._TargetCar.name == "Car4(Clone)(Clone)"||UIEvent.m_UIevent._TargetCar.name == "Car6(Clone)(Clone)"||UIEvent.m_UIevent._TargetCar.name == "Car8(Clone)(Clone)"||UIEvent.m_UIevent._TargetCar.name == "Car10(Clone)(Clone)")
		{
		    ShowCar1.localScale = new Vector3(0.2f,0.2f,0.2f);
		}
		else
		{
			ShowCar1.localScale = new Vector3(0.2f,0.2f,0.2f);
		}
	}
}
