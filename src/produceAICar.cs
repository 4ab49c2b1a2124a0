using UnityEngine;

/// <summary>
/// 障碍车: places waves of traffic ahead of the player, each with an area trigger in front of it
/// that asks for the next wave.
/// </summary>
public class produceAICar : MonoBehaviour {

	public static produceAICar m_producedAICar;
	public GameObject[] aiCarPrefabs;		// 障碍车 (tag AI)
	public GameObject policeCarPrefab;		// 警车 GP_MOTO2_npc7 (tag AI)
	public GameObject areaPrefab;			// 触发下一波的区域 (tag area)
	public Transform player;
	public int specailLocation = 0;			// 加减速带/障碍所在车道 1-3，0为没有
	public int CreateNPC7Count = 0;			// 本局警车数量

	private int modeLevel = 1;				// 每波车辆数
	private int waveCount = 0;

	void Awake () {
		m_producedAICar = this;
	}

	public static produceAICar getInstance(){
		return m_producedAICar;
	}

	public void setModeLevel(int level){
		modeLevel = level;
		waveCount = 0;
	}

	// 生成一波障碍车；倒计时中不生成，倒计时结束时才来第一波
	public void newCars(){
		if (UIHUD._UIHUD._TimeCounterNum > 0) {
			return;
		}
		// 上一波留下的区域先删掉，只留这一波的
		GameObject[] areas = GameObject.FindGameObjectsWithTag("area");
		for (int i = 0; i < areas.Length; i++) {
			Destroy(areas[i]);
		}
		if (player == null) {
			player = UIEvent.m_UIevent._TargetCar;
		}
		bool[] used = new bool[4];			// 车道1-3是否被占，0号位放"没有特殊车道"
		used[specailLocation] = true;
		int freeLanes = (specailLocation == 0 ? 3 : 2) - modeLevel;
		for (int i = 0; i < modeLevel; i++) {
			Instantiate(aiCarPrefabs[Random.Range(0, aiCarPrefabs.Length)], new Vector3(freeLane(used) * 5 - 10, 0, player.position.z + Random.Range(150, 250)), Quaternion.identity);
		}
		// 警车每局一次，且要留出一条空车道
		if (CreateNPC7Count == 0 && freeLanes > 1) {
			CreateNPC7Count++;
			Instantiate(policeCarPrefab, new Vector3(freeLane(used) * 5 - 10, 0, player.position.z + Random.Range(150, 250)), Quaternion.identity);
		}
		Instantiate(areaPrefab, new Vector3(0, 0, player.position.z + 100), Quaternion.identity);

		// 每五波加一辆，最多两辆
		waveCount++;
		if (waveCount % 5 == 0 && modeLevel < 2) {
			modeLevel++;
		}
	}

	// 随机取一条空车道
	int freeLane(bool[] used){
		int lane = Random.Range(1, 4);
		while (used[lane]) {
			lane = Random.Range(1, 4);
		}
		used[lane] = true;
		return lane;
	}

	// 只删车：撞到障碍后下一波照常来，区域由 newCars 换掉
	public void destroyAll(){
		GameObject[] cars = GameObject.FindGameObjectsWithTag("AI");
		for (int i = 0; i < cars.Length; i++) {
			Destroy(cars[i]);
		}
	}
}
