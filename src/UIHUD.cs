/*
 * Runs the in-race heads-up display for a car game. Each physics step in GameStart it turns the
 * car's velocity and position into a speed bar, a multiplier tier, a shown speed, a running score
 * and a kilometre pop-up, and drains the shield and magnet bars from timers read from JoyEvent. A
 * static reference set in Awake gives other code the instance. resetHUD restores counters and item
 * labels before a run, and each showTimeCounter call shows one countdown step; the last step
 * spawns AI cars and sets _TimeCounterNum to -1, which both item buttons require. Pop-ups are
 * shown with tweens and hidden later through Invoke.
 */
using UnityEngine;
using System.Collections;
public class UIHUD : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so it holds whichever instance woke last.
	/// </summary>
	public static UIHUD _UIHUD;
	public CarControl _Car;
	public UIProgressBar _ProgressSpeed;
	public UISprite _ProgressSpeedSprite;

	public UIProgressBar Speed_Background;
	/// <summary>
	/// Sound number set by refreshMultiplier from the tier: tiers 1 to 3 map to themselves, while
	/// tiers 4 and 5 both give 5.
	/// </summary>
	public  int my_Speed_Sound;
	public UILabel _LabelSpeed;
	public UILabel _LabelMultiplier;
	public UILabel _LabelScore;
	/// <summary>
	/// Countdown state: 3, 2 and 1 while digits remain, 0 just after the last digit, and -1 once
	/// timeCounterOver has run.
	/// </summary>
	public int _TimeCounterNum = 3;
	public GameObject _TimeCounter;
	public GameObject _RedAlert;

	public GameObject _Fog;

	public GameObject _SpeedUp;
	/// <summary>
	/// Sprite frame number for speedUpAnimation, cycling 1, 2, 3.
	/// </summary>
	int _SpeedUpID = 1;

	public GameObject[] _LabelAddScore;
	/// <summary>
	/// Rotating slot (0 to 2) per lane; showAddScore reads _LabelAddScore[slot*3 + lane], so that
	/// array needs at least nine entries.
	/// </summary>
	int[] _LabelAddScoreID = new int[3];

	public GameObject[] _BarAlert = new GameObject[3];

	public GameObject _LabelKM;

	[HideInInspector]
	public float _Score;
	[HideInInspector]
	public int _Coins;

	//Shield
	public UIProgressBar _ProgressShield;
	
	//Magnet
	public GameObject _ProgressMagnet;
	
	/// <summary>
	/// Last multiplier drawn; reset to 0 so the next refreshMultiplier always redraws, because
	/// _MultiplierNum is never below 1.
	/// </summary>
	int _PrevMultiplier;

	public GameObject Sprite_SpeedAlert;

	/// <summary>
	/// Latch so the kilometre pop-up fires once per boundary window; hideDistance clears it.
	/// </summary>
	private bool _IsShowingDistance;

	private int _MultiplierNum = 1;
	public float carSpeed= 100.0f;
	
	void Awake ()
	{
		_UIHUD = this;
		
		// The shield bar is looked up by child path here, replacing any value set in the
		// Inspector.
		_ProgressShield = transform.Find("Panel_Item/Button_ItemShield/Progress_ItemShield").GetComponent<UIProgressBar>();
	
		for(int j = 0; j < _LabelAddScoreID.Length; j++)
		{
			_LabelAddScoreID[j] = 0;
		}
	}
	void Start ()
	{
	}

	/// <summary>
	/// Runs on the physics timestep, so score gained per second follows the fixed step rate rather
	/// than the frame rate.
	/// </summary>
	private void FixedUpdate()
	{
		if(GameState.m_currentState == GameState._currentState.GameStart)
		{
			refreshSpeedLabel();
			refreshMagnet();
			refreshShield();
			
			// Example: velocity 100 at multiplier 3 gives 100/10/5*3*2 = 12 points this step.
			float _Add = _Car._CarVelocity/10f/5f * _MultiplierNum * 2f ;
			refreshScore(_Add);
			
			if(_Car.transform.position.z > 1000f)
			{
				
				// True while z is in [n*1000, n*1000+10) for n of 1 or more; the first kilometre
				// never shows.
				if(_Car.transform.position.z % 1000f < 10f && !_IsShowingDistance)
				{
					_IsShowingDistance = true;
					showDistance();
				}
			}
			
			
		}
		
		// The speed alert sprite is visible only in GameStart and is set again every step.
		if(GameState.m_currentState == GameState._currentState.GameStart)
		{
			
			Sprite_SpeedAlert.SetActive(true);
		}
		else
		{
			Sprite_SpeedAlert.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Starts the shield without spending stock or checking the countdown, unlike Button_Shield.
	/// </summary>
	public  void TriggerShield()
	{
		
		print("TriggerShield");
		SwitchAchevement.achevement(2);
		SwitchAchevement.achevement(3);
		JoyEvent.UseSheild = true;	
		
		_ProgressShield.value = 1f;
	}
	
	/// <summary>
	/// Hides the tutorial labels, zeroes score, coins and multiplier, and redraws the item counts
	/// from saved stock (0 fog light, 1 shield, 2 repair).
	/// </summary>
	public void resetHUD()
	{
		transform.Find("Panel_Tutorial/Label_Tutorial1").gameObject.SetActive(false);
		transform.Find("Panel_Tutorial/Label_Tutorial2").gameObject.SetActive(false);
		transform.Find("Panel_Tutorial/Label_Tutorial3").gameObject.SetActive(false);
		
		_TimeCounterNum = 3;
		_Score = 0f;
		_Coins = 0;
		
		_PrevMultiplier = 0;
		_MultiplierNum = 1;
		
		_IsShowingDistance = false;

		transform.Find("Panel_Item/Button_ItemLight/Label_ItemLight").GetComponent<UILabel>().text =  Gameinfo.m_gameinfo.Load_joynum(0).ToString();
		transform.Find("Panel_Item/Button_ItemShield/Label_ItemShield").GetComponent<UILabel>().text =  Gameinfo.m_gameinfo.Load_joynum(1).ToString();
		transform.Find("Sprite_Life/Label_RepairNum").GetComponent<UILabel>().text =  Gameinfo.m_gameinfo.Load_joynum(2).ToString();
		refreshLifeIcon();
		// Adding 0 only redraws the coin label, though it also runs the coin achievement checks.
		refreshCoins(_Coins);
		leftOrRightHand();
		hideFog();
	}
	/// <summary>
	/// One heart per life up to three; a life count outside 0 to 3 leaves the hearts as they were.
	/// </summary>
	public  void refreshLifeIcon()
	{
	
		switch(_Car._CarLife) {
			
		case 0:
			transform.Find("Sprite_Life/Sprite_Heart1").gameObject.SetActive(false);
			transform.Find("Sprite_Life/Sprite_Heart2").gameObject.SetActive(false);
			transform.Find("Sprite_Life/Sprite_Heart3").gameObject.SetActive(false);		
			break;
		case 1:
			transform.Find("Sprite_Life/Sprite_Heart1").gameObject.SetActive(true);
			transform.Find("Sprite_Life/Sprite_Heart2").gameObject.SetActive(false);
			transform.Find("Sprite_Life/Sprite_Heart3").gameObject.SetActive(false);		
			break;	
		case 2:
			transform.Find("Sprite_Life/Sprite_Heart1").gameObject.SetActive(true);
			transform.Find("Sprite_Life/Sprite_Heart2").gameObject.SetActive(true);
			transform.Find("Sprite_Life/Sprite_Heart3").gameObject.SetActive(false);	
			break;
		case 3:		
			transform.Find("Sprite_Life/Sprite_Heart1").gameObject.SetActive(true);
			transform.Find("Sprite_Life/Sprite_Heart2").gameObject.SetActive(true);
			transform.Find("Sprite_Life/Sprite_Heart3").gameObject.SetActive(true);	
			break;
			
		default:
			break;
	
			
			
		}
		
		 
	}
	//refresh revive joy num 
	public  void  refreshReviveNum()
	{
		   transform.Find("Sprite_Life/Label_RepairNum").GetComponent<UILabel>().text =  Gameinfo.m_gameinfo.Load_joynum(2).ToString();
		
	}
	
	/// <summary>
	/// Score keeps fractions but shows the floor, so 12.9 displays as 12.
	/// </summary>
	public  void refreshScore(float score)
	{
		_Score += score;
		_LabelScore.text = Mathf.FloorToInt(_Score).ToString();
	}
	
	/// <summary>
	/// Adds a delta rather than setting a total, and runs the achievement checks on every call.
	/// </summary>
	public void refreshCoins(int coins)
	{
		_Coins += coins;
	
		SwitchAchevement.achevement(9);
		SwitchAchevement.achevement(36);
		SwitchAchevement.achevement(37);
		transform.Find("Sprite_Coins/Label_CoinsNum").GetComponent<UILabel>().text = _Coins.ToString();
	}
	
	//Button event start
	
	public void Button_FogLight()
	{
		// Fog light needs stock, the finished countdown, the car model not pulled back past -0.2
		// on z, and ImpactEvent.isImpacting to be false.
		if( Gameinfo.m_gameinfo.Load_joynum(0) >0 && _TimeCounterNum ==-1)
		{
			if(UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._CarModel.localPosition.z > -0.2f && !ImpactEvent.isImpacting)
			{
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>().isLight = true;
				SwitchAchevement.achevement(2);
				SwitchAchevement.achevement(5);
				// Stock is spent first, so the label re-read shows the count after use.
				Gameinfo.m_gameinfo.Save_UseJoy(0);
				transform.Find("Panel_Item/Button_ItemLight/Label_ItemLight").GetComponent<UILabel>().text =  Gameinfo.m_gameinfo.Load_joynum(0).ToString();
				JoyEvent.m_joyevent.resetFoglight();
			}
			
		}
	}
	
	public void  Button_Shield()
	{
		// Also refuses while a shield is already running, so a second press spends no stock.
		if( Gameinfo.m_gameinfo.Load_joynum(1) >0 && JoyEvent.UseSheild == false&& _TimeCounterNum ==-1)
		{
			if(UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._CarModel.localPosition.z > -0.2f && !ImpactEvent.isImpacting)
			{
				
				SwitchAchevement.achevement(2);
				SwitchAchevement.achevement(3);
				
				Gameinfo.m_gameinfo.Save_UseJoy(1);
				transform.Find("Panel_Item/Button_ItemShield/Label_ItemShield").GetComponent<UILabel>().text =  Gameinfo.m_gameinfo.Load_joynum(1).ToString();
				JoyEvent.UseSheild = true;
				// A full bar here is soon overwritten by refreshShield from the shield timer.
				_ProgressShield.value = 1f;
			}
		}
	}
	//Button event end
	
	public void refreshMultiplier()
	{
		// Label text, pop tween and colour change only when the tier changes; the sprite and sound
		// number below are set on every call.
		if(_PrevMultiplier != _MultiplierNum)
		{
			_PrevMultiplier = _MultiplierNum;
			_LabelMultiplier.text = "x" + _MultiplierNum.ToString();
			_LabelMultiplier.GetComponent<TweenScale>().ResetToBeginning();
			_LabelMultiplier.GetComponent<TweenScale>().Play();
			
			// Same thresholds as refreshSpeedLabel, so the colour matches the tier taken from the
			// same bar value.
			if(_ProgressSpeed.value <= 0.4f)
                {
				_LabelMultiplier.color = new Color( 0.25f,0.8f,1f);
				
			}
			else if(_ProgressSpeed.value <= 0.6f)
                {
				_LabelMultiplier.color = new Color(0.5f,0.9f,0.3f);
				
			}
			else if(_ProgressSpeed.value <= 0.8f)
                {
				_LabelMultiplier.color = new Color(1f,0.9f,0.3f);
				
			}
			else if(_ProgressSpeed.value <= 0.99f)
                {
				_LabelMultiplier.color = new Color(1f,0.3f,0.2f);
				
			}
			else if(_ProgressSpeed.value >= 0.99f)
                {
				_LabelMultiplier.color = new Color( 0.9f,0.15f,0.35f);
				
			}
			
		}
		
		if(_MultiplierNum == 1)
		{
			SpeedDisplay.SharedInstance.ChangeSprite(_MultiplierNum);
			my_Speed_Sound=1;
			
		}
		if(_MultiplierNum == 2)
		{
			SpeedDisplay.SharedInstance.ChangeSprite(_MultiplierNum);
			my_Speed_Sound=2;
		}
		if(_MultiplierNum == 3)
		{
			SpeedDisplay.SharedInstance.ChangeSprite(_MultiplierNum);
			my_Speed_Sound=3;
			
		}
		if(_MultiplierNum == 4)
		{
			SpeedDisplay.SharedInstance.ChangeSprite(_MultiplierNum);
			my_Speed_Sound = 5;
		}
		if(_MultiplierNum == 5)
		{
			SpeedDisplay.SharedInstance.ChangeSprite(_MultiplierNum);
			my_Speed_Sound = 5;
		}
	}
	
	/// <summary>
	/// Derives the tier and the shown speed from the car's velocity, then calls refreshMultiplier.
	/// </summary>
	public  void refreshSpeedLabel()
	{
		if(GameState.m_currentState == GameState._currentState.GameStart)
		{
			
			// The velocity floor of 56 is written back to the car, not just to the display.
			if ( _Car._CarVelocity < 56f)
			{
				_Car._CarVelocity = 56f;
			}
			
			// The upper clamp bound is the value itself, so only the floor of 0 acts: speeds below
			// _CurMinSpeed give an empty bar.
			float _SpeedDelta = 	Mathf.Clamp(_Car._CarVelocity - _Car._CurMinSpeed, 0f, _Car._CarVelocity - _Car._CurMinSpeed);
			_ProgressSpeed.value = _SpeedDelta/ _Car._SpeedDelta;
		
			// Tiers: up to 0.4 gives 1, 0.6 gives 2, 0.8 gives 3, 0.99 gives 4, and above that 5.
			// Speed_Background shows the position inside the band; for example 0.7 is tier 3 with
			// (0.7-0.6)/0.2 = 0.5.
			if(_ProgressSpeed.value <= 0.4f)
			{
				_MultiplierNum = 1;
				Speed_Background.value = _ProgressSpeed.value / 0.4f;
			}
			else if(_ProgressSpeed.value <= 0.6f)
			{
				_MultiplierNum = 2;
				Speed_Background.value =(_ProgressSpeed.value - 0.4f) / 0.2f;
			}
			else if(_ProgressSpeed.value <= 0.8f)
			{
				_MultiplierNum = 3;
				Speed_Background.value =(_ProgressSpeed.value - 0.6f) / 0.2f;
			}
			else if(_ProgressSpeed.value <= 0.99f)
			{
				_MultiplierNum = 4;
                Speed_Background.value = (_ProgressSpeed.value - 0.8f) / 0.2f;
			}  
			else if(_ProgressSpeed.value >= 0.99f)
			{
				_MultiplierNum = 5;
				// Tier 5 has no band to rescale, so the raw bar value is used.
				Speed_Background.value = _ProgressSpeed.value;
			}  
			
			refreshMultiplier();
			
			float carSpeedtemp;
			
			// Below the minimum the shown speed is velocity*3.6/2.8, so 56 shows 72. Otherwise it
			// is the level's table entry plus up to 50: a table entry of 120 with the bar at 0.5
			// shows 145.
			if ( _Car._CarVelocity <  _Car._CurMinSpeed)
			{
			carSpeedtemp =(_Car._CarVelocity*3.6f /2.8f );
			}
			else { 
			         carSpeedtemp = _Car._MinSpeedForDisplay[_Car._CurSpeedLevel] + 50.0f * _ProgressSpeed.value; 
			     }
			 _LabelSpeed.text = string.Empty + Mathf.Round(carSpeedtemp) ;
			 carSpeed =Mathf.Round(carSpeedtemp);
		}
	}
	
	//Count Timer Start
	public  void showTimeCounter()
	{
		// Trace from 3: calls show 3, 2, then 1. On the third call the count is 1, so
		// timeCounterOver is queued, and the count drops to 0 before that runs and sets -1.
		if(_TimeCounterNum == 1)
		{
			// Invoke with zero delay defers the call until after this method returns, so the digit
			// 1 is still drawn.
			Invoke("timeCounterOver",0f);
			
		}
		if(_TimeCounterNum > 0)
		{
			_TimeCounter.SetActive(true);
			// The sprite name comes from the count, such as "game_6_3".
			_TimeCounter.GetComponent<UISprite>().spriteName = "game_6_" + _TimeCounterNum.ToString();
			_TimeCounter.GetComponent<TweenAlpha>().ResetToBeginning();
			_TimeCounter.GetComponent<TweenAlpha>().Play();
			_TimeCounter.GetComponent<TweenScale>().ResetToBeginning();
			_TimeCounter.GetComponent<TweenScale>().Play();
			soundControl.getInstance().playOneTwoThree(_TimeCounterNum);
			_TimeCounterNum -=1;	
		}
	}
	
	private void 	timeCounterOver()
	{
		// The spawner gets the player car before any AI cars are made.
		produceAICar.getInstance().player = UIEvent.m_UIevent._TargetCar;
		produceAICar.getInstance().newCars();
	     _TimeCounterNum = -1;
	}
	
	/// <summary>
	/// Each label fades in, holds 3 s and fades out over 1 s; label1 is shown twice with new text.
	/// The whole sequence takes about 16.2 s, and the finished flag is saved only if the coroutine
	/// reaches its end.
	/// </summary>
	IEnumerator showTutorial()
	{
		//Tutorial 1
		UILabel label1 = transform.Find("Panel_Tutorial/Label_Tutorial1").GetComponent<UILabel>();
		UILabel label2 = transform.Find("Panel_Tutorial/Label_Tutorial2").GetComponent<UILabel>();
		UILabel label3 = transform.Find("Panel_Tutorial/Label_Tutorial3").GetComponent<UILabel>();
		label1.gameObject.SetActive(true);
		label1.GetComponent<TweenAlpha>().ResetToBeginning();
		label1.GetComponent<TweenAlpha>().Play();
		yield return new WaitForSeconds(3f);
		label1.GetComponent<TweenAlpha>().PlayReverse();
		yield return new WaitForSeconds(1f);
		// The new text stays on the label; resetHUD only hides it.
		label1.text = "Tap to accelerate";
		yield return new WaitForSeconds(0.2f);
		label1.GetComponent<TweenAlpha>().ResetToBeginning();
		label1.GetComponent<TweenAlpha>().Play();
		yield return new WaitForSeconds(3f);
		label1.GetComponent<TweenAlpha>().PlayReverse();
		yield return new WaitForSeconds(1f);
		label1.gameObject.SetActive(false);
		
		//Tutoral 2
		label2.gameObject.SetActive(true);
		label2.GetComponent<TweenAlpha>().ResetToBeginning();
		label2.GetComponent<TweenAlpha>().Play();
		yield return new WaitForSeconds(3f);
		label2.GetComponent<TweenAlpha>().PlayReverse();
		yield return new WaitForSeconds(1f);
		label2.gameObject.SetActive(false);
		
		//Tutorial 3
		label3.gameObject.SetActive(true);
		label3.GetComponent<TweenAlpha>().ResetToBeginning();
		label3.GetComponent<TweenAlpha>().Play();
		yield return new WaitForSeconds(3f);
		label3.GetComponent<TweenAlpha>().PlayReverse();
		yield return new WaitForSeconds(1f);
		label3.gameObject.SetActive(false);
		
		Gameinfo.m_gameinfo.SaveIsTutorialOver(1);
	}
	//Count Timer End
	
	public void showRedAlert()
	{
		_RedAlert.SetActive(true);
	}
	public void hideRedAlert()
	{
		_RedAlert.SetActive(false);
	}
	public void showBarAlert(int lineID)
	{
		// lineID indexes _BarAlert directly, so it must be 0 to 2.
		_BarAlert[lineID].SetActive(true);
	}
	public void hideBarAlert()
	{
		for(int i=0; i < _BarAlert.Length; i++)
		{
			_BarAlert[i].SetActive(false);
		}
	}
	public void showAddScore(int lineID)
	{
		// Example: lane 1 at slot 2 uses label 7. Rotating three labels per lane lets quick
		// repeats play side by side instead of restarting one tween.
		int id = _LabelAddScoreID[lineID]*3 + lineID;
		_LabelAddScore[id].SetActive(true);
		_LabelAddScore[id].GetComponent<TweenAlpha>().ResetToBeginning();
		_LabelAddScore[id].GetComponent<TweenAlpha>().Play();
		_LabelAddScore[id].GetComponent<TweenPosition>().ResetToBeginning();
		_LabelAddScore[id].GetComponent<TweenPosition>().Play();		
		_LabelAddScoreID[lineID]++;
		if ( _LabelAddScoreID[lineID]> 2)
		{
			_LabelAddScoreID[lineID] = 0;
		}
		
		// Each pop-up also adds a flat 10 points.
		refreshScore(10f);
		
	}
	public  void showFog()
	{
		_Fog.SetActive(true);
		
		_Fog.GetComponent<TweenAlpha>().Play();
	}
	/// <summary>
	/// Fades the fog out but leaves it active; hideFog deactivates it at once.
	/// </summary>
	public void   clearFog()
	{
		_Fog.GetComponent<TweenAlpha>().PlayReverse();
	}
	public void hideFog()
	{
		_Fog.SetActive(false);
	}
	
	public void speedUpAnimation()
	{
		_SpeedUp.GetComponent<UISprite>().spriteName = "game_15_" + _SpeedUpID.ToString();
		_SpeedUp.GetComponent<TweenPosition>().ResetToBeginning();
		_SpeedUp.GetComponent<TweenPosition>().Play();
		_SpeedUpID++;
		if( _SpeedUpID >3)
		{
			_SpeedUpID = 1;
		}
	}
	
	/// <summary>
	/// Timeline: fade in now, fade out after 1 s, deactivate 1.5 s after that, 2.5 s in all.
	/// </summary>
	public  void showSpeedUp()
	{
		_SpeedUp.SetActive(true);
		_SpeedUp.GetComponent<TweenAlpha>().Play();
		speedUpAnimation();
		Invoke("hideSpeedUp",1.0f);
	}
	public  void hideSpeedUp()
	{
		_SpeedUp.GetComponent<TweenAlpha>().PlayReverse();
		Invoke("hideSpeedUpStep2",1.5f);
	}
	public void hideSpeedUpStep2()
	{
		_SpeedUp.SetActive(false);
	}
	
	
	
	public  void showDistance()
	{
		_LabelKM.GetComponent<TweenAlpha>().Play();
		_LabelKM.GetComponent<TweenPosition>().Play();
		
		// Rounds z in kilometres; a pop-up at z = 2005 shows 2.
		_LabelKM.transform.Find("Label_KMNum").GetComponent<UILabel>().text = Mathf.RoundToInt(_Car.transform.position.z/1000f).ToString();
		Invoke("hideDistance",2.0f);
		
	}
	
	public  void hideDistance()
	{
		// Clearing the latch lets the next boundary window fire again.
		_IsShowingDistance = false;
		_LabelKM.GetComponent<TweenAlpha>().PlayReverse();
		_LabelKM.GetComponent<TweenPosition>().PlayReverse();
	}
	
	public void showMagnet()
	{
		_ProgressMagnet.SetActive(true);
		_ProgressMagnet.GetComponent<UIProgressBar>().value = 1f;
	}
	
	public  void hideMagNet()
	{
		_ProgressMagnet.SetActive(false);
		_ProgressMagnet.GetComponent<UIProgressBar>().value = 0f;
	}

	public void refreshMagnet()
	{	
		// A bar value above 0 marks the magnet as active: showMagnet sets it to 1 and hideMagNet
		// to 0.
		if(_ProgressMagnet.GetComponent<UIProgressBar>().value > 0f)
		{
			// Remaining time over a 15 s span; 7.5 s left gives 0.5. At 0 the bar hides and
			// JoyEvent resets the magnet.
			_ProgressMagnet.GetComponent<UIProgressBar>().value = JoyEvent.m_joyevent.GetMagnet_time(15f) / 15f;
			if(_ProgressMagnet.GetComponent<UIProgressBar>().value <= 0f)
			{
				_ProgressMagnet.SetActive(false);
				JoyEvent.m_joyevent.resetMagnet();
			}
		}
	
	}
	
	public void refreshShield()
	{
		// The bar follows JoyEvent.UseSheild, dropping to 0 while no shield runs.
		if(JoyEvent.UseSheild)
		{
			_ProgressShield.value = JoyEvent.m_joyevent.Get_ShieldTime(15f) / 15f;
		}else
		{
			_ProgressShield.value = 0f;
		}
	}
	public void gamePause()
	{
		// Time freezes with timeScale 0 and the state becomes Pause unless the player is dead;
		// GetProps(51) runs in either case.
		if(GameState.m_currentState != GameState._currentState.Dead)
		{
			Time.timeScale = 0f;
			GameState.m_currentState = GameState._currentState.Pause;
			UIEvent.m_UIevent.UI_change();
			soundControl.getInstance().pauseAllSound();
		}
		print("51");
		Global.Instance.GetProps(51);
	}
	
	//left or right hand left = 0 right =1
	public void leftOrRightHand()
	{
		UISprite ItemLightObj = transform.Find("Panel_Item/Button_ItemLight").GetComponent<UISprite>();
		UISprite ItemShieldObj = transform.Find("Panel_Item/Button_ItemShield").GetComponent<UISprite>();
		UISprite PauseObj = transform.Find("Panel_Item/Button_Pause").GetComponent<UISprite>();


		UISprite ItemLightObj0 = transform.Find("Panel_Item/Button_ItemLightPos1").GetComponent<UISprite>();
		UISprite ItemShieldObj0 = transform.Find("Panel_Item/Button_ItemShieldPos1").GetComponent<UISprite>();
		UISprite PauseObj0 = transform.Find("Panel_Item/Button_PausePos1").GetComponent<UISprite>();
		
		UISprite ItemLightObj1 = transform.Find("Panel_Item/Button_ItemLightPos2").GetComponent<UISprite>();
		UISprite ItemShieldObj1 = transform.Find("Panel_Item/Button_ItemShieldPos2").GetComponent<UISprite>();
		UISprite PauseObj1 = transform.Find("Panel_Item/Button_PausePos2").GetComponent<UISprite>();
		
		// A saved 0 copies the anchors of the Pos1 placeholders onto the three buttons; any other
		// value uses the Pos2 set.
		if(Gameinfo.m_gameinfo.Load_LefthandOrRightHand()==0)
		{
		ItemLightObj.leftAnchor = ItemLightObj0.leftAnchor;
		ItemLightObj.rightAnchor = ItemLightObj0.rightAnchor;
		 ItemShieldObj.leftAnchor = ItemShieldObj0.leftAnchor;
		ItemShieldObj.rightAnchor = ItemShieldObj0.rightAnchor;
			PauseObj.leftAnchor = PauseObj0.leftAnchor;
		PauseObj.rightAnchor = PauseObj0.rightAnchor;
		}else
		{
			ItemLightObj.leftAnchor = ItemLightObj1.leftAnchor;
		ItemLightObj.rightAnchor = ItemLightObj1.rightAnchor;
		 ItemShieldObj.leftAnchor = ItemShieldObj1.leftAnchor;
		ItemShieldObj.rightAnchor = ItemShieldObj1.rightAnchor;
			PauseObj.leftAnchor = PauseObj1.leftAnchor;
		PauseObj.rightAnchor = PauseObj1.rightAnchor;
		}
		
		
		
	}
}
