/*
 * Plays the game's music and sound effects from one component that other scripts reach through the
 * static instance. Start adds one AudioSource per long-running sound to this object, while short
 * effects go through PlayAudioClip, which spawns a temporary object per play; for props and damage
 * the returned source is kept so it can be paused. Most play methods check allSoundOn, and several
 * also require GameState to be GameStart. pauseAllSound records which sources it paused in the
 * is...Pause flags, and resumeAllSound replays exactly those, so the two are meant to be called in
 * that order.
 */
using UnityEngine;

public class soundControl : MonoBehaviour {
	//背景音乐
	public AudioClip menu_background;		//菜单背景音乐
	public AudioClip carWait;				//汽车等待时滴滴滴的声音
	public AudioClip PoliceCarSound1;       //警车报警声音
	public AudioClip carSpeedUp;			//加速滴滴滴的声音
	public AudioClip RacSpeedUp;			//加速滴滴滴的声音
	public AudioClip carHurt;				//车体受损时的声音
	public AudioClip getCoin;               //获得金币的声音

	public AudioClip carDrift;				//汽车漂移声音
    public AudioClip one;
    public AudioClip three;

	//特效
	public AudioClip crossedCar;			//从对面车边经过的声音
	public AudioClip speedUpArea;			//加速区域的声音
	public AudioClip slowDownArea;	        //减速区域的声音
	public AudioClip shieldProps;    		//护盾道具声音
	public AudioClip foglightProps;	    	//雾灯道具声音
	public AudioClip magnetProps;		    //磁铁道具声音

	//控制声音的source
	AudioSource menuBackgroundSource;
	AudioSource carWaitSource;
	AudioSource carSpeedUpSource;
	AudioSource RacSpeedUpSource;
	AudioSource PoliceCarSound;
	AudioSource carHurtSource;
	AudioSource getOilSource;
	AudioSource systemSpeedupSource;

	AudioSource carDriftSource;				//控制汽车漂移音乐

	AudioSource speedUPAreaSource;			//控制汽车进入加速区域音源
	AudioSource slowDownAreaSource;			//减速区域音源

    AudioSource shieldPropsSource;			//护盾道具声音音源
    AudioSource foglightPropsSource;		//雾灯道具声音音源
    AudioSource magnetPropsSource;			//磁铁道具声音音源
    public bool isDriftMusic;

	/// <summary>
	/// Assigned in Start, so getInstance returns null to callers that run before this component has
	/// started.
	/// </summary>
	public static soundControl m_soundCountrol;
	//将控制声源设为静态，其他场景的脚本可以直接访问

	//是否有声音暂停
	bool isCarSpeedUpSourcePause = false;
	bool isRacSpeedUpSourcePause = false;
	bool isCarWaitSourcePause = false;
	bool isCarDriftSourcePause = false;
	bool isSpeedUPAreaSourcePause = false;
	bool isSlowDownAreaSourcePause = false;
	bool isCarHurtSourcePause = false;
    bool isShieldPropsSourcePause =false;
    bool isFoglightPropsSourcePause = false;
    bool isMagnetPropsSourcePause = false;
    bool isPoliceCarSoundPause = false;

    /// <summary>
    /// True means background music is on; it gates playMenuBackgroundSound.
    /// </summary>
    public bool backgroundMusicOn = true;//背景音乐开关
    /// <summary>
    /// True means sound is enabled; every gated play method checks it.
    /// </summary>
    public bool allSoundOn = true;//所有音乐开关



	// Use this for initialization
	void Start () {
		// Every AudioSource created below exists only after Start runs, and most play and stop
		// methods use them without null checks, so they need Start to have run first.
		m_soundCountrol=this;
		//背景音乐
		menuBackgroundSource = gameObject.AddComponent<AudioSource>();
		menuBackgroundSource.clip=menu_background;
		menuBackgroundSource.volume=0.5f;
		menuBackgroundSource.loop=true;

		// Looping sources keep playing until a matching closed method stops them; their play
		// methods only start them when they are not already playing.
		carWaitSource = gameObject.AddComponent<AudioSource>();
		carWaitSource.clip=carWait;
		carWaitSource.volume=0.8f;
		carWaitSource.loop=true;

		PoliceCarSound = gameObject.AddComponent<AudioSource>();
		PoliceCarSound.clip=PoliceCarSound1;
		PoliceCarSound.loop=true;
		PoliceCarSound.volume=0.8f;

		carSpeedUpSource = gameObject.AddComponent<AudioSource>();
		carSpeedUpSource.clip=carSpeedUp;
		carSpeedUpSource.loop=true;
		carSpeedUpSource.volume=0.4f;

		RacSpeedUpSource = gameObject.AddComponent<AudioSource>();
		RacSpeedUpSource.clip=RacSpeedUp;
		RacSpeedUpSource.loop=true;
		RacSpeedUpSource.volume=0.5f;


		// Not set to loop, so the drift sound ends by itself; FixedUpdate watches for that end.
		carDriftSource = gameObject.AddComponent<AudioSource>();
		carDriftSource.clip=carDrift;
		carDriftSource.volume=0.5f;
		

		// The two area sources keep the default volume; they loop so a caller can start one on
		// entering an area and stop it on leaving.
		speedUPAreaSource = gameObject.AddComponent<AudioSource>();
		speedUPAreaSource.clip=speedUpArea;
		speedUPAreaSource.loop=true;				//可重复播放

		slowDownAreaSource = gameObject.AddComponent<AudioSource>();
		slowDownAreaSource.clip=slowDownArea;
		slowDownAreaSource.loop=true;				//可重复播放
	}
	
	//用于更新
	void FixedUpdate () {
		// Clears isDriftMusic on the first physics step after the non-looping drift clip has
		// finished or been stopped.
		if(!carDriftSource.isPlaying)
		{
			isDriftMusic=false;
		}

	}

	//获得该对象
	public static soundControl getInstance(){
		return m_soundCountrol;
	}

	//以下对各种声音的控制

	public void playCrossedCarSound(){
		if(allSoundOn)
		{
			// The returned source is not kept, so pauseAllSound and closedAllSound cannot reach
			// this effect.
			PlayAudioClip(crossedCar,Vector3.zero,0.6f);
		}
	}

	//只要人物还在这个区域，就一直会播放此声音

	//opens.
	public void playSpeedUpArea(){
		if(allSoundOn)
		{
			// The isPlaying check lets this be called every frame while inside the area: the loop
			// starts once instead of restarting each call.
			if(!speedUPAreaSource.isPlaying){
				speedUPAreaSource.Play();
			}
		}

	}
	
	//close
	public void closedSpeedUpArea(){
		if(speedUPAreaSource.isPlaying){
			speedUPAreaSource.Stop();
		}
		
	}

	//如果人物（汽车）不在次区域，将停止发声
	public void playSlowDownArea(){
		if(allSoundOn)
		{
			if(!slowDownAreaSource.isPlaying){
				slowDownAreaSource.Play();
			}
		}

	}
	
	//close
	public void closedSlowDownArea(){
		if(slowDownAreaSource.isPlaying){
			slowDownAreaSource.Stop();
		}
		
	}
    //保护盾道具声音
    public void playShieldProps()
    {
        if(allSoundOn)
        {
            // Each call replaces the stored source with the newest one-shot, so only the most
            // recent shield sound can be paused or stopped; earlier copies play on until their
            // objects are destroyed.
            shieldPropsSource = PlayAudioClip(shieldProps, Vector3.zero,1f);
        }
		
    }

    //雾灯道具声音
    public void playFogLightProps()
    {
        if(allSoundOn)
        {
            foglightPropsSource = PlayAudioClip(foglightProps, Vector3.zero,1f);
        }
		
    }

    //磁铁道具声音
    public void playMagnetProps()
    {
        if(allSoundOn)
        {
            magnetPropsSource = PlayAudioClip(magnetProps, Vector3.zero, 1f);
        }
		
    }
	//播放汽车收到损伤发出的声音
	public void playCarHurtSound(){
		if(allSoundOn)
		{
			// As with the prop sounds, only the latest damage one-shot is kept for pausing.
			carHurtSource = PlayAudioClip(carHurt,Vector3.zero ,1);

		}
	}
	
	//播放汽车漂移音乐
	public void playCarDriftSound(){
		if(allSoundOn)
		{
		if(!carDriftSource.isPlaying){
			carDriftSource.Play();
		}
		}
		
	}


	//播放得到金币的声音
	public void playGetCoinSound(){
		// This is the only effect not gated by allSoundOn, so coin sounds play even with
		// sound off.
		PlayAudioClip(getCoin,Vector3.zero ,1);
	}
	
	//播放菜单背景音乐
	public void playMenuBackgroundSound(){
		// Gated by backgroundMusicOn instead of allSoundOn, so menu music follows its own switch.
		if(!menuBackgroundSource.isPlaying&&backgroundMusicOn){
			menuBackgroundSource.Play();
		}
	}
	
	//汽车上升或者下降时候发出的声音
	void playCarWaitSound(){
		// Private; reached through screenNormal, RacscreenNormal and setAllSoundOn, and it starts
		// only during GameStart.
		if(!carWaitSource.isPlaying&&allSoundOn)
		{
			if(GameState.m_currentState==GameState._currentState.GameStart)
			{
				carWaitSource.Play();
			}
			
		}
	}

	//用于道具整合，将该声音关掉（道具安装在相关特效挂load的函数中）
	public void closedCarWaitSound(){
		if(carWaitSource.isPlaying){
			carWaitSource.Stop();
		}

	}

	public void myOpenPoliceCarSound()
	{
		// This method does not check allSoundOn; only the game state and whether the siren is
		// already looping decide.
		if(GameState.m_currentState==GameState._currentState.GameStart)
		{
			if(PoliceCarSound.isPlaying)
			{
				print("no back");
				print("PoliceCarSoundaaaaaaaaaaaaaaaaa="+PoliceCarSound.isPlaying);
				return;
			}
			else{
				PoliceCarSound.Play();
				print("PoliceCarSound11111="+PoliceCarSound.isPlaying);
			}
		}
	}

	public void myClosePoliceCarSound()
	{
		print("myClosePoliceCarSound1");
		if(PoliceCarSound.isPlaying)
		{
			print("myClosePoliceCarSound2");
			PoliceCarSound.Stop();
		}
	}
	
	//点击屏幕时发出的声音
	void playCarSpeedUpSound(){
		// Private; screenClick is its entry point, and it starts only during GameStart with sound
		// on.
		if(!carSpeedUpSource.isPlaying&&allSoundOn)
		{
			if(GameState.m_currentState==GameState._currentState.GameStart)
			{
				carSpeedUpSource.Play();
			}
			
		}
	}
	
	//用于道具整合，将该声音关掉（道具安装在相关特效挂load的函数中）
	public void closedCarSpeedUpSound(){
		if(carSpeedUpSource.isPlaying){
			carSpeedUpSource.Stop();
		}

	}

	//点击屏幕同时进行
	void playRacSpeedUpSound(){
		// Private; RacscreenClick is its entry point, with the same GameStart and allSoundOn
		// conditions.
		if(!RacSpeedUpSource.isPlaying&&allSoundOn)
		{
			if(GameState.m_currentState==GameState._currentState.GameStart)
			{
				RacSpeedUpSource.Play();
			}
			
		}
	}
	
	//用于道具整合，将该声音关掉（道具安装在相关特效挂load的函数中）
	public void closedRacSpeedUpSound(){
		if(RacSpeedUpSource.isPlaying){
			RacSpeedUpSource.Stop();
		}
	
	}
	
	//暂停所有声音
	public void pauseAllSound()
	{
		// Each paused source sets its flag so resumeAllSound restarts only what was playing; the
		// flags are cleared first, so a source paused in an earlier pause is not restarted again.
		isCarSpeedUpSourcePause = isRacSpeedUpSourcePause = isCarWaitSourcePause = isCarDriftSourcePause = isSpeedUPAreaSourcePause = false;
		isSlowDownAreaSourcePause = isCarHurtSourcePause = isShieldPropsSourcePause = isFoglightPropsSourcePause = isMagnetPropsSourcePause = isPoliceCarSoundPause = false;
		// The implicit bool test skips a source that is null or whose object has been destroyed;
		// carHurtSource and the three prop sources stay null until first played and are destroyed
		// when their clip ends.
		if(carSpeedUpSource&&carSpeedUpSource.isPlaying)
		{
			carSpeedUpSource.Pause();
			isCarSpeedUpSourcePause=true;
		}
		if(RacSpeedUpSource&&RacSpeedUpSource.isPlaying)
		{
			RacSpeedUpSource.Pause();
			isRacSpeedUpSourcePause=true;
		}
		if(carWaitSource&&carWaitSource.isPlaying)
		{
			carWaitSource.Pause();
			isCarWaitSourcePause=true;
		}
		if(PoliceCarSound&&PoliceCarSound.isPlaying)
		{
			PoliceCarSound.Pause();
			isPoliceCarSoundPause=true;
		}
		if(carDriftSource&&carDriftSource.isPlaying)
		{
			carDriftSource.Pause();
			isCarDriftSourcePause=true;
		}
		if(speedUPAreaSource&&speedUPAreaSource.isPlaying)
		{
			speedUPAreaSource.Pause();
			isSpeedUPAreaSourcePause=true;
		}
		if(slowDownAreaSource&&slowDownAreaSource.isPlaying)
		{
			slowDownAreaSource.Pause();
			isSlowDownAreaSourcePause=true;
		}
		if(carHurtSource&&carHurtSource.isPlaying)
		{
			carHurtSource.Pause();
			isCarHurtSourcePause=true;
		}
        if (shieldPropsSource && shieldPropsSource.isPlaying)
        {
            shieldPropsSource.Pause();
            isShieldPropsSourcePause = true;
        }
        if (foglightPropsSource && foglightPropsSource.isPlaying)
        {
            foglightPropsSource.Pause();
            isFoglightPropsSourcePause = true;
        }
        if (magnetPropsSource && magnetPropsSource.isPlaying)
        {
            magnetPropsSource.Pause();
            isMagnetPropsSourcePause = true;
        }
	}
	
	//关闭所有音乐
	public void closedAllSound()
	{
		// These six sources are used without null checks, so this depends on Start having run; the
		// siren is stopped through myClosePoliceCarSound, and the prop sources keep their checks
		// because they may be null or destroyed.
		if(carSpeedUpSource.isPlaying)
		{
			carSpeedUpSource.Stop();
		}
		
		if(RacSpeedUpSource.isPlaying)
		{
			RacSpeedUpSource.Stop();
		}
		if(carWaitSource.isPlaying)
		{
			carWaitSource.Stop();
		}
		if(carDriftSource.isPlaying)
		{
			carDriftSource.Stop();
		}
		if(speedUPAreaSource.isPlaying)
		{
			speedUPAreaSource.Stop();
		}
		if(slowDownAreaSource.isPlaying)
		{
			slowDownAreaSource.Stop();
		}
		myClosePoliceCarSound();
        if (shieldPropsSource && shieldPropsSource.isPlaying)
        {
            shieldPropsSource.Stop();
        }
        if (foglightPropsSource && foglightPropsSource.isPlaying)
        {
            foglightPropsSource.Stop();
        }
        if (magnetPropsSource && magnetPropsSource.isPlaying)
        {
            magnetPropsSource.Stop();
        }
	}
	
	//恢复暂停的声音
	public void resumeAllSound()
	{
		// While allSoundOn is false nothing restarts and the flags stay set, so a resume after
		// sound is turned back on still replays them.
		if(allSoundOn)
		{
			//不能用.Resume(),不然，瞬间大小变化太大
			if(isCarSpeedUpSourcePause)
			{
				carSpeedUpSource.Play();
			}
			
			if(isRacSpeedUpSourcePause)
			{
				RacSpeedUpSource.Play();
			}
			
			if(isCarWaitSourcePause)
			{
				carWaitSource.Play();
			}
			if(isPoliceCarSoundPause)
			{
				PoliceCarSound.Play();
			}
			if(isCarDriftSourcePause)
			{
				carDriftSource.Play();
			}
			if(isSpeedUPAreaSourcePause)
			{
				speedUPAreaSource.Play();
			}
			if(isSlowDownAreaSourcePause)
		{
				slowDownAreaSource.Play();
			}
			if(isCarHurtSourcePause)
			{
				carHurtSource.Play();
			}
            if (isShieldPropsSourcePause)
            {
                shieldPropsSource.Play();
            }
            if (isFoglightPropsSourcePause)
            {
                foglightPropsSource.Play();
            }
            if (isMagnetPropsSourcePause)
            {
                magnetPropsSource.Play();
            }

		}

	}

	/// <summary>
	/// With GameStart and sound on, a click switches from the idle loop to the speed-up loop;
	/// screenNormal does the reverse.
	/// </summary>
	public void screenClick(){
		closedCarWaitSound ();
		playCarSpeedUpSound();
	}
	public void RacscreenClick(){
		// Stopping first and then playing makes each call restart the Rac loop from the beginning;
		// outside GameStart or with sound off it only stops it.
		closedRacSpeedUpSound ();
		playRacSpeedUpSound();
	}

	public void screenNormal(){
		closedCarSpeedUpSound ();
		playCarWaitSound();
	}
	public void RacscreenNormal(){
		// Stops the Rac loop, then resumes the idle loop under the same conditions as
		// screenNormal.
		closedRacSpeedUpSound ();
		playCarWaitSound();
	}

	//将每个独立音效作为一个独立的物体，创建。但是说实话，还是不行，因为独立出来之后就失去了，
	//发出声音物体的坐标了。
	AudioSource PlayAudioClip(AudioClip clip,Vector3 position,float volume)
	{
		// Every caller passes Vector3.zero, so each spawned object sits at the world origin.
		GameObject emptyGameObject=new GameObject("One shot audio");//未命名的游戏物体
		emptyGameObject.transform.position=position;
		AudioSource audioSource=emptyGameObject.AddComponent<AudioSource>();
		audioSource.clip=clip;
		audioSource.volume=volume;
		//优先级设置为ff通道不占用太大优先度
		audioSource.priority=170;
		audioSource.Play();
		// The object and the returned source are destroyed after clip.length seconds, e.g. 1.5 s
		// for a 1.5 s clip; callers that keep the source must test it before use, as pauseAllSound
		// does.
		Destroy(emptyGameObject,clip.length);//音效播放完毕后销毁该物体
		return audioSource;
	}
	
	//关闭背景音乐
	public void setMenuBackgroundSoundOn(bool flag)
	{
		backgroundMusicOn=flag;
		// Unlike playMenuBackgroundSound, this path calls Play without checking whether the music
		// is already playing.
		controlMenubackgroundSound();
	}
	//关闭菜单声音
	public void closedMenuBackgroundSound()
	{
		if(menuBackgroundSource.isPlaying){
			menuBackgroundSource.Stop();
		}
	}
	//关闭所有音乐
	public void setAllSoundOn(bool flag)
	{
		allSoundOn=flag;
		// Turning sound on starts the idle loop at once during GameStart; turning it off stops
		// nothing here, so running loops keep playing until a closed method or closedAllSound
		// stops them.
		playCarWaitSound();
	}
	//关闭和暂停菜单音效
	void controlMenubackgroundSound()
	{
		if(backgroundMusicOn)
		{
			menuBackgroundSource.Play();
		}else{
			// Pause rather than Stop, so the music is paused instead of reset when switched off.
			menuBackgroundSource.Pause();
		}
	}
    //倒计时音效 num==1,2,3 播放同一音效，4单独播放
    public void playOneTwoThree(int num)
    {
        
		if(allSoundOn)
		{
			// Cases 1 to 3 play clip one and case 4 plays clip three; any other number plays
			// nothing.
			switch (num){
	         	case 1:
	         		PlayAudioClip(one, Vector3.zero,1);
		 	        break;
	         	case 2:
		 	        PlayAudioClip(one, Vector3.zero,1);
		 	        break;
	         	case 3:
		 	        PlayAudioClip(one, Vector3.zero,1);
		 	        break;
		 	    case 4:
		 	        PlayAudioClip(three, Vector3.zero,1);
		 	        break;
	         		
        	}
		}
    }

}
