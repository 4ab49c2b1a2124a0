/*
 * Runs the pickup side of a run: it spawns coins, magnets and shields for each road segment,
 * tracks how long the magnet, shield and fog effects have run, and clears them all at once. Other
 * scripts switch an effect on by setting one of the static flags. RoadBoth.Update then calls the
 * matching timer method each frame during GameStart, and that call adds Time.deltaTime while the
 * flag is set. The shield and fog methods switch themselves off at their duration. The magnet
 * stays on until resetMagnet or Reset is called. All prefabs and timers are reached through the
 * single instance stored in Awake.
 */
using UnityEngine;

/// <summary>
/// 游戏增益效果的类
/// </summary>
public class JoyEvent : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so callers need this component in the scene before they use it; the spawn
	/// methods below also read their prefabs through it.
	/// </summary>
	public static JoyEvent m_joyevent = null;
	private static Transform mytransform;		// 游戏对象transform属性

	/// <summary>
	/// Set to true by the player's trigger handler when a magnet is picked up; it is cleared only
	/// by resetMagnet or Reset.
	/// </summary>
	public static bool isadd = false;			// 是否加载磁铁
	public static bool UseSheild = false;		// 是否使用护盾
	public static bool UseFogLight = false;		// 是否使用迷雾

	public Transform _Magnet;					// 磁铁预设
	public Transform _Sheild;					// 护盾预设
	/// <summary>
	/// Coin-group prefabs; InstGold picks two of them at random per segment, so every slot must be
	/// filled.
	/// </summary>
	public Transform[] goldsarr = new Transform[5];
	private delegate void Allgold(GameObject go);
	private Allgold Alldelegate;

	public float timeforMagnet = 0;				// 磁铁时间
	private float timeforfoglight = 0;			// 灭灯时间
	private float timeforSheild = 0;			// 护盾时间

	private void Awake(){
		m_joyevent = this;
	}

	// 磁铁
	public void GetMagnet(float Duration,bool isStart){
		if (isStart){
			// Nothing here stops the magnet at Duration: the elapsed time keeps growing until
			// resetMagnet or Reset zeroes it.
			timeforMagnet += Time.deltaTime;
		}
	}

	// 磁铁重置
	public void resetMagnet(){
		isadd = false;
		timeforMagnet = 0;
		print ("磁铁方法结束");
	}

	/*
	 * 参数：持续时间（必须）
	 * 返回剩余磁铁时间
	 */
	public float GetMagnet_time (float duration)
	{
		// Example: duration 15 with 4.2 seconds elapsed returns 10.8. Once elapsed passes the
		// duration the result is negative, and nothing here clamps it.
		return duration - timeforMagnet; 
	}
	
	// 记录吃到的金币数
	public void Recordgold(){
		UIHUD._UIHUD.refreshCoins (1);
	}

	// 灭灯
	public void FogLightEvent(float Duration, bool isstart){
		if (isstart) {
			// Called every frame while fog is on, so the fog is re-shown each frame until the
			// elapsed time reaches Duration.
			UIHUD._UIHUD.showFog();
			timeforfoglight += Time.deltaTime;
			if (timeforfoglight >= Duration){
				UIHUD._UIHUD.clearFog();
				resetFoglight();
			}
		}
	}

	// 灭灯重置
	public void resetFoglight(){
		UIHUD._UIHUD.clearFog();
		timeforfoglight = 0;
		UseFogLight = false;
	}

	// 护盾
	public void SheildEvent(float Duration, bool isStart){
		if (isStart) {
			timeforSheild += Time.deltaTime;
			// The car's shield object is switched on again every frame while the effect lasts, and
			// off on the frame the elapsed time reaches Duration.
			UIEvent.m_UIevent._TargetCar.GetComponent<CarControl> ()._sheild.SetActive (true);
			if (timeforSheild >= Duration) {
				UIEvent.m_UIevent._TargetCar.GetComponent<CarControl> ()._sheild.SetActive (false);
				timeforSheild = 0;
				UseSheild = false;
			}
		}
	}

	// 护盾重置
	public void resetSheild(){
		timeforSheild = 0;
		UseSheild = false;
	}

	/// <summary>
	/// 获取护盾剩余时间
	/// </summary>
	/// <returns>The _ shield time.</returns>
	/// <param name="Duration">Duration.</param>
	public float Get_ShieldTime(float Duration) {
		return Duration - timeforSheild;
	}

	// 全部效果重置
	public void Reset(){
		isadd = false;
		UseFogLight = false;
		UseSheild = false;
		timeforfoglight = 0;
		timeforMagnet = 0;
		timeforSheild = 0;

		UIEvent.m_UIevent._TargetCar.GetComponent<CarControl> ()._sheild.SetActive (false);
	}

	// 设置mytransform
	public Transform Setmytransform(){
		// FindWithTag returns null when no object carries the Player tag, and the GetComponent
		// call would then throw.
		mytransform = GameObject.FindWithTag("Player").GetComponent<Transform>();
		return mytransform;
	}

	// 清除mytransform
	public void Clearmytransform(){
		mytransform = null;
	}

	/// <summary>
	/// 生成金币、磁铁、护盾
	/// </summary>
	/// <param name="value">Value.</param>
	public void InstantiateGoldAndManget(int value){
		InstGold (value);
		InstManget (value);
		InstSheild (value);
	}

	// 摧毁预设（),重置
	public void DestroyAnything(){
		GameObject[] gos = GameObject.FindGameObjectsWithTag("goldroot");
		for (int i = 0; i < gos.Length; i++) {
			Destroy(gos[i]);
		}

		GameObject[] magnets = GameObject.FindGameObjectsWithTag ("citie");	// 磁铁
		for (int i = 0; i<magnets.Length; i ++) {
			Destroy(magnets[i]);
		}

		GameObject[] shield = GameObject.FindGameObjectsWithTag ("sheild");	// 护盾
		for (int i = 0; i<shield.Length; i ++) {
			Destroy(shield[i]);
		}

		// Unity names instantiated copies "<name>(Clone)", so this lookup finds the spawned car
		// rather than the template object.
		string _carName = UIEvent.m_UIevent._TargetCar.name + "(Clone)";
		GameObject _car = GameObject.Find(_carName);
		Destroy (_car);	// 车车

		// Destroy is deferred to the end of the frame, so _car is only null here when no clone was
		// found. Only the show-car flags belong to the Dead state; the HUD clear below runs either way.
		if (!_car && GameState.m_currentState == GameState._currentState.Dead) {
			gameOverData._gameovedata.isShowCar = false;
			gameOverData._gameovedata.isShowCarStart = false;
		}

		UIHUD._UIHUD.hideMagNet ();
		UIHUD._UIHUD.clearFog ();
	}

	// 生成金币
	void InstGold(int value){
		// The int overload of Random.Range excludes its upper bound, so each index is in
		// 0..Length-1.
		int index1 = Random.Range (0, m_joyevent.goldsarr.Length);
		int index2 = Random.Range (0, m_joyevent.goldsarr.Length);
		// The value 1 branch gives the same result as the general formula, because 2500*(1-1) is
		// 0. Example: for value 3 the two groups land at z 6150 and 6350.
		if (value == 1) {
			Instantiate (m_joyevent.goldsarr [index1], new Vector3 (0, 0.8f, 1150), Quaternion.identity);
			Instantiate (m_joyevent.goldsarr [index2], new Vector3 (0, 0.8f, 1350), Quaternion.identity);
		} else {
			Instantiate (m_joyevent.goldsarr [index1], new Vector3 (0, 0.8f, 1150 + 2500 * (value - 1)), Quaternion.identity);
			Instantiate (m_joyevent.goldsarr [index2], new Vector3 (0, 0.8f, 1350 + 2500 * (value - 1)), Quaternion.identity);
		}
	}

	// 生成磁铁
	void InstManget(int value){
		// i is in 0..98, so a magnet spawns unless i is 0, which is 98 times in 99.
		int i = Random.Range (0, 99);
		// Xpos is in -4..3, because the upper bound is excluded.
		int Xpos = Random.Range (-4, 4);
		if (i > 0) {
			if (value == 1) {
				Instantiate (m_joyevent._Magnet, new Vector3 (Xpos, 2.4f, 1020), Quaternion.identity);
			} else {
				Instantiate (m_joyevent._Magnet, new Vector3 (Xpos, 2.4f, 1020 + 2500 * (value - 1)), Quaternion.identity);
			}
		}
	}

	/// <summary>
	/// 生成护盾
	/// </summary>
	/// <param name="value">Value.</param>
	public void InstSheild(int value) {
		int i = Random.Range (0, 99);
		int Xpos = Random.Range (-4, 4);
		if (i > 0) {
			if (value == 1) {
				// Shields sit 2202 units into the segment, after the magnet at 1020 and the coins
				// at 1150 and 1350.
				Instantiate (m_joyevent._Sheild, new Vector3 (Xpos, 2.4f, 2202), Quaternion.identity);
			} else {
				Instantiate (m_joyevent._Sheild, new Vector3 (Xpos, 2.4f, 2202 + 2500 * (value - 1)), Quaternion.identity);
			}
		}
	}
}
