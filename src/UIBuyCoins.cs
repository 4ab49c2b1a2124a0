/*
 * Buttons and payment callbacks for the shop panels kept in UIEvent's UI_arr. Each buy button
 * calls AndroidSDK pay with a product index, and the matching callback credits coins or unlocks
 * content and closes its panel. The cm callbacks get a result split on '|' and act only when its
 * second field is "1"; the other callbacks act whenever they are called. Revival resets the run
 * through the car, prop and joystick singletons and switches GameState to GameRestart.
 */
using UnityEngine;

public class UIBuyCoins : MonoBehaviour {

	public static UIBuyCoins _Instance;
	// Use this for initialization
	void Start () {
		_Instance = this;
	}
	
	void FixedUpdate () {
	
	}

	//--------------关闭界面---------------------

	///<summary>
	///关闭购买金币界面
	/// </summary>
	public void closeBuyCoinsUI(){
		// Panel indexes used in this class: 7 coins, 8 all cars, 9 all props, 10 revival.
		UIEvent.m_UIevent.UI_arr[7].SetActive(false);
	}

	///<summary>
	///关闭购买所有车辆的界面
	/// </summary>
	public void closeBuyAllCarUI(){
		UIEvent.m_UIevent.UI_arr[8].SetActive(false);
	}

	///<summary>
	///关闭购买所有道具的界面
	/// </summary>
	public void closeBuyAllPropsUI(){
		UIEvent.m_UIevent.UI_arr[9].SetActive(false);
	}

	public void closePanel_ResurrectionUI()
	{
		UIEvent.m_UIevent.UI_arr[10].SetActive (false);
	}

	//---------------购买金币---------------------

	/// <summary>
	/// 购买10000金币
	/// 0点击
	/// </summary>
	public void getCoins_10000(){
		//调用SDK购买道具
		AndroidSDK._instance.pay (0);
	}

	public void getCoins_10000_SDKCallback()
	{
		refreshGoldLabel(10000);
		closeBuyCoinsUI();
	}

	/// <summary>
	/// 购买50000金币
	/// 1点击
	/// </summary>
	public void getCoins_50000(){
		//调用SDK购买道具
		AndroidSDK._instance.pay (1);
	}
	
	public void getCoins_50000_SDKCallback()
	{
		refreshGoldLabel(50000);
		closeBuyCoinsUI();
	}

	/// <summary>
	/// 购买100000金币
	/// 2点击
	/// </summary>
	public void getCoins_100000(){
		//调用SDK购买道具
		AndroidSDK._instance.pay (2);
	}

	public void getCoins_100000_SDKCallback()
	{
		refreshGoldLabel(100000);
		closeBuyCoinsUI();
	}

	//***************************************************
	//CM支付点击金币

	public void cmCoins1000(){
		// Pay index 0 is also used by getCoins_10000; whether 1000 or 10000 coins are credited
		// depends on which callback the SDK calls.
		AndroidSDK._instance.pay (0);
	}
	public void cmCoins1000Callback(string result){
		// The result must contain at least one '|'; for "abc|1" field 1 is "1", so 1000 coins are
		// credited.
		string[] string_arr = result.Split (new char[]{ '|' });
		if ("1" == string_arr [1]) {
			refreshGoldLabel(1000);
			closeBuyCoinsUI();

		}
	}

	public void cmCoins10000(){
		AndroidSDK._instance.pay (1);
	}
	
	public void cmCoins10000Callback(string result){
		string[] string_arr = result.Split (new char[]{ '|' });
		if ("1" == string_arr [1]) {
			refreshGoldLabel(10000);
			closeBuyCoinsUI();
		}
	}

	public void cmCoins20000(){
		AndroidSDK._instance.pay (2);
	}
	
	public void cmCoins20000Callback(string result){
		string[] string_arr = result.Split (new char[]{ '|' });
		if ("1" == string_arr [1]) {
			refreshGoldLabel(20000);
			closeBuyCoinsUI();
		}
	}

	public void cmCoins60000(){
		AndroidSDK._instance.pay (3);
	}

	public void cmCoins60000Callback(string result){
		string[] string_arr = result.Split (new char[]{ '|' });
		if ("1" == string_arr [1]) {
			refreshGoldLabel(60000);
			closeBuyCoinsUI();
		}
	}
	
	public void cmCoins80000(){
		AndroidSDK._instance.pay (4);
	}
	
	public void cmCoins80000Callback(string result){
		string[] string_arr = result.Split (new char[]{ '|' });
		if ("1" == string_arr [1]) {
			refreshGoldLabel(80000);
			closeBuyCoinsUI();
		}
	}
	
	public void cmCoins100000(){
		AndroidSDK._instance.pay (5);
	}
	
	public void cmCoins100000Callback(string result){
		string[] string_arr = result.Split (new char[]{ '|' });
		if ("1" == string_arr [1]) {
			refreshGoldLabel(100000);
			closeBuyCoinsUI();
		}
	}
	//**********************************************




	/// <summary>
	/// 更新并显示金币数
	/// </summary>
	private void refreshGoldLabel(int num){
		// Passes the purchased amount to SaveMoney, then redraws the label in UI_arr[2] from
		// LoadMoney, so the shown total is whatever Gameinfo stored.
		Gameinfo.m_gameinfo.SaveMoney (num);
		UILabel label_goldNum = UIEvent.m_UIevent.UI_arr [2].transform.Find ("Sprite_Gold/Label_GoldNum").GetComponent<UILabel>();
		label_goldNum.text = string.Empty+Gameinfo.m_gameinfo.LoadMoney();
	}

	/// <summary>
	/// 看宣传获得金币按钮,机车UI界面
	/// </summary>
	public void button_carBuyCoins(){
		print("右上角 AD按钮 ，点击弹出  激励视频 ，奖励金币->1");
		print("测试的时候所以车能买");
		print("记得删除");
		print("正式版要");
		// Grants props 1 and 41 through Global, refreshing the gold label between them.
		Global.Instance.GetProps(1);
		UIEvent.m_UIevent.refreshGoldLabel();
		print("41");
		Global.Instance.GetProps(41);
	}
	/// <summary>
	/// 复活按钮
	/// </summary>
	public void button_Rebirth(){
	
		UIEvent.m_UIevent.UI_arr [10].SetActive (true);
		
	}

	/// <summary>
	/// 购买20辆车按钮
	/// </summary>
	public void button_carPackage(){
		UIEvent.m_UIevent.UI_arr [8].SetActive (true);
	}

	/// <summary>
	/// 购买20种道具按钮
	/// </summary>
	public void button_shopPackage(){
		UIEvent.m_UIevent.UI_arr [9].SetActive (true);
	}

	//**************************************************************
	//SDK购买车辆所有
	public void button_PayCar()
	{
		AndroidSDK._instance.pay(9);
	}

	public void button_PayCar_SDKCallback()
	{
		//调用UIEvent购买车辆所有按钮，解锁所有车辆
		UIEvent.m_UIevent.button_PayAllCar ();
		closeBuyAllCarUI();
	}

	//SDK购买道具所有
	public void button_PayProps()
	{
		AndroidSDK._instance.pay(10);
	}
	/// <summary>
	/// Uses the same result check as the cm coin callbacks; button_PayCar_SDKCallback has no check.
	/// </summary>
	public void button_PayProps_SDKCallback(string result){
		string[] string_arr = result.Split (new char[]{ '|' });
		if ("1" == string_arr [1]) {
			//调用UIEvent购买道具按钮，解锁所有道具
			UIEvent.m_UIevent.button_PayAllProps ();
			closeBuyAllPropsUI();
		}
	}
	//SDK购买复活按钮
	public void button_Panel_Resurrection_NO()
	{
		closePanel_ResurrectionUI();
	}
	public void button_Panel_Resurrection_YES()
	{
		// Pay index 8 buys the revival; the panel closes only in the callback.
		AndroidSDK._instance.pay (8);
	}
	public void button_Panel_Resurrection_YES_SDKCallback()
	{
		closePanel_ResurrectionUI();
		yes_Callback();
	}
	private void yes_Callback()
	{
		// Mission 7 is attempted only while Gameinfo's loaded flag for it is 0.
		if(Gameinfo.m_gameinfo.achievement_IsSucces[7] == 0){
			SwitchAchevement.achevement(7);
		}
		//删除场景中存在的金圈,和电磁铁,车辆
		produceAICar.getInstance().destroyAll();
		//金圈，电磁铁
		produceProps.getInstance().destroyAll();
		//游戏车辆
		JoyEvent.m_joyevent.DestroyAnything();
		// Turning off gravity and making the car kinematic holds it in place while the state and
		// UI change.
		UIEvent.m_UIevent._TargetCar.GetComponent<Rigidbody>().useGravity = false;
		UIEvent.m_UIevent._TargetCar.GetComponent<Rigidbody>().isKinematic = true;
		// UI_change runs after the state is set, so it sees GameRestart.
		GameState.m_currentState = GameState._currentState.GameRestart;
		UIEvent.m_UIevent.UI_change();
		// 时间等设置
		gameOverData.getInstance().closedGameOverSecond();
		// Gold and magnet spawning restarts from the road's current _bothTimes; obstacle cars are
		// then recreated and JoyEvent is reset last.
		JoyEvent.m_joyevent.InstantiateGoldAndManget(RoadBoth.m_roadboth._bothTimes);
		UIHUD._UIHUD.refreshReviveNum();

		//障碍车辆
		print("yes_Callback创建障碍车");
        produceAICar.getInstance().newCars();
		JoyEvent.m_joyevent.Reset ();
	}

	//购买方法****************************
	public void buyCar3_SDKCallback(){
		// Each car callback passes its car number minus one to useDollars: buyCar3 gives 2, up to
		// buyCar7 giving 6.
		UIEvent.m_UIevent.useDollars(2);
	}
	
	public void buyCar4_SDKCallback(){
		UIEvent.m_UIevent.useDollars(3);
	}
	
	public void buyCar5_SDKCallback(){
		UIEvent.m_UIevent.useDollars(4);
	}
	
	public void buyCar6_SDKCallback(){
		UIEvent.m_UIevent.useDollars(5);
	}
	
	public void buyCar7_SDKCallback(){
		UIEvent.m_UIevent.useDollars(6);
	}
}
