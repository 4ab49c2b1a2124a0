/*
 * Drives the pause menu's buttons: restart, resume, the sound toggle and closing the panel. Start
 * stores the instance in a static field that other scripts can reach, and FixedUpdate takes the
 * player car's transform once the state is GameStart. Restart needs that player reference. It
 * restores time scale, clears AI cars and props, resets the player's position, saves the distance
 * and spawns new cars. The sound setting lives both in isOnOff and in Gameinfo, where 1 means off
 * and 0 means on.
 */
using UnityEngine;

public class gamePause : MonoBehaviour {

	public UILabel label_onOff;
	public GameObject gamePauseUI;
	public Transform player;
	
	//实例
	public static gamePause m_gamepause;
	//声音开关状态
	bool isOnOff = true;
	

	// Use this for initialization
	void Start () {
		m_gamepause = this;
	}

	void FixedUpdate () {
		 //排除开始进来的情况
		if( (GameState.m_currentState == GameState._currentState.GameStart)
			&&(player==null)  )
		{
			// Only assigned while player is null, so the car is taken once and then kept.
			player = UIEvent.m_UIevent._TargetCar;
		}

	}
	
	//按下重新开始游戏
	public void Button_Restart()
	{
		print("Button_Restart");
		//恢复游戏时间
		Time.timeScale = 1;
		//删除所有障碍物重新开始
		produceAICar.getInstance().destroyAll();
		produceProps.getInstance().destroyAll();
		produceAICar.getInstance().setModeLevel(1);
		
		//clean joy event
		JoyEvent.m_joyevent.DestroyAnything();
		
		//清除玩家的重力状态
		player.GetComponent<Rigidbody>().useGravity = false;
		// Turning gravity off and making the body kinematic stops physics from moving the car
		// while the reset below places it.
		player.GetComponent<Rigidbody>().isKinematic = true;
		RoadBoth.m_roadboth.RoadbothEvent();
		// An a_Range of zero selects ResetCarPos1, and any other value selects ResetCarPos.
		if (RoadBoth.m_roadboth.a_Range == 0) 
		{
			RoadBoth.m_roadboth.ResetCarPos1();
		} else
		{
			//重置玩家位置
			RoadBoth.m_roadboth.ResetCarPos();
		}
		
		
		//游戏状态
		GameState.m_currentState = GameState._currentState.GameStart;
		
		UIEvent.m_UIevent.UI_change();
		
		JoyEvent.m_joyevent.Reset();
		
		//保存玩家距离
		Gameinfo.m_gameinfo.Savedistance(player.transform.position.z);
		//预防第一次没有记录报错
		SwitchAchevement.achevement(24,Gameinfo.m_gameinfo.LoadMaxDistance());
		
		produceAICar.m_producedAICar.CreateNPC7Count = 0;
		print("创建障碍车");
		produceAICar.getInstance().newCars();
		print("53");
		
		Global.Instance.GetProps(53);
	}
	
			
	//按下继续游戏
	public void Button_Resume()
	{
		//恢复游戏
		Time.timeScale = 1;
		//恢复暂停前的状态
		GameState.m_currentState = GameState._currentState.GameStart;
		//重新播放背景声音
		soundControl.getInstance().resumeAllSound();
		print("52");
		
		//新手引导
		Global.Instance.GetProps(52);
	}
	
	
		
	//按下声音开关
	public void  Button_MusicOffOn()
	{
		// The flag flips before anything else, so the branches see the new state. On becomes off,
		// shown as "close" and saved as 1.
		isOnOff = !isOnOff;
		//切换所有声音
		soundControl.getInstance().setAllSoundOn(isOnOff);
		
		
		if(isOnOff == false)//关闭声音
		{
			label_onOff.text = "close";
			//用0或1标识
			Gameinfo.m_gameinfo.Save_SwitchSound(1);

		}else if(isOnOff == true)//打开声音
		{
			label_onOff.text = "open";
			Gameinfo.m_gameinfo.Save_SwitchSound(0);
		}
		
	}
	
	
	
	/// <summary>
	/// 设置状态标签
	/// </summary>
	public void changeMusicLabel()
	{
		
		// A stored value other than 0 or 1 matches no case and leaves the flag, label and
		// sound-effect setting unchanged.
		switch (Gameinfo.m_gameinfo.Load_SwitchSound ()) {//关闭
		
		case 1:
			isOnOff = false;
			label_onOff.text = "close";
			UIEvent.m_UIevent.isSoundEffect = false;
			break;
		case 0:
			isOnOff = true;
			label_onOff.text = "open";
			UIEvent.m_UIevent.isSoundEffect = true;
			break;
		
		}
	}
	
	
	
	
	
	//暂停界面的结束界面
	public void pause_closedGameOverUI()
	{
		
		//暂停面板不显示
    	gamePauseUI.gameObject.SetActive(false);
    	


		produceProps.getInstance().isObstacle=false;
    	
    	//关闭暂停中的提示语
		UIHUD._UIHUD.hideBarAlert();
		
	}
	
	    /// <summary>
    /// 继续游玩
    /// </summary>
    public void pause_GameMenuFree_Button()
    {
    	print("pause_GameMenuFree_Button->6");
        Global.Instance.GetProps(6);
        
    }
    
	
}
