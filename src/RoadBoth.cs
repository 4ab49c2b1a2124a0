/*
 * Moves a fixed pool of road pieces forward each time the player crosses a segment marker, so the
 * track seems endless. It also drives the per-frame pickup timers. A trigger sets Isboth, and
 * Update then calls NewRoadSet. NewRoadSet places a main piece, a 500 piece and an assistant piece
 * from one of two pool sets chosen by a_Range, counts the segment and spawns its pickups. After a
 * segment is placed, a coroutine may switch fog on after a random delay. The ResetCarPos methods
 * park the pools and restart the count.
 */
using UnityEngine;
using System.Collections;

public class RoadBoth : MonoBehaviour {

	public static RoadBoth m_roadboth = null;
	public bool Isboth = false;
	public Transform _Road_one;
	public Transform _Road_two;
	public int _road_one_index = 0;//随机产生路型
	public int _road_two_index = 0;//记录路型
	public int _road_500_index = 1;
	public int a_Range = 0;
	/// <summary>
	/// Number of segments placed so far; the next main piece goes to z = 2500 * _bothTimes.
	/// </summary>
	public int _bothTimes = 0;


	void Awake(){
		m_roadboth = this;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (GameState.m_currentState == GameState._currentState.GameStart) {
			// Road placement runs before the effect timers within each GameStart frame.
			NewRoadSet (Isboth);
			// These are the magnet, shield and fog durations in seconds; the HUD remaining-time getters
			// must use the same values.
			JoyEvent.m_joyevent.GetMagnet(15f,JoyEvent.isadd);
			JoyEvent.m_joyevent.SheildEvent(15f,JoyEvent.UseSheild);
			JoyEvent.m_joyevent.FogLightEvent(10f,JoyEvent.UseFogLight);
		}
	}

	// 创建赛道
	public void RoadbothEvent(){
		Isboth = true;
	}

	// 赛道生成
	void NewRoadSet(bool _isboth){
		if (_isboth) {
			if (a_Range == 0) {
				// a_Range 0 uses the pools whose names end in 1; any other value uses the plain
				// pools.
				BothRoadOne1 (_road_one_index, _road_two_index, _road_500_index, _bothTimes);
			} else {
				BothRoadOne (_road_one_index, _road_two_index, _road_500_index, _bothTimes);
			}
			
			// Example: with _bothTimes 2, the main piece goes to z 5000. The count becomes 3, and
			// InstGold puts coins at 1150 + 2500*2 = 6150, which is 1150 into that same segment.
			_bothTimes++;
			JoyEvent.m_joyevent.InstantiateGoldAndManget(_bothTimes);
		}
	}

	//自定义路型
	void BothRoadOne1(int m_PreviousRoadIndex_main, int m_PreviousRoadIndex_assistant, int m_Previous500Index, int times){
		// 开始道路
		if (_bothTimes == 0){
			int index1 = Random.Range(0, 4);
			int index2;
			// The assistant index is one past the main index and wraps to 0 at the last assistant
			// slot.
			if(index1 >= (OBJBuild.m_roadbuild.roadArr_assistant1.Length-1)){index2=0;}else{index2 = index1 + 1;}
			int _500index = index1;
			OBJBuild.m_roadbuild.roadArr_main1[index1].position = new Vector3(0,0,2500 * times);//位移路型
			_Road_one = OBJBuild.m_roadbuild.roadArr_main1[index1];//用于设置道路长度
			// The 500 piece and the assistant piece sit 1000 and 1500 units along the main piece's
			// own forward axis.
			OBJBuild.m_roadbuild.road500M1[_500index].position = _Road_one.position + _Road_one.transform.TransformDirection(Vector3.forward* 1000);	// 设置道路长度
			OBJBuild.m_roadbuild.roadArr_assistant1[index2].position = _Road_one.position + _Road_one.transform.TransformDirection(Vector3.forward* 1500);	// 辅道位置
			_Road_two = OBJBuild.m_roadbuild.roadArr_assistant1[index2];
			_road_one_index = index1;
			_road_two_index = index2;
			_road_500_index = _500index;
			Isboth = false;
		}
		else{
			// Later segments reuse the previous assistant index as the main piece, so consecutive
			// pieces follow in order through the pool.
			int index2 = m_PreviousRoadIndex_assistant;
			int index1;
			if(index2 >= (OBJBuild.m_roadbuild.roadArr_assistant1.Length-1)){index1=0;}else{index1 = index2 + 1;}
			int _500index = index1;
			OBJBuild.m_roadbuild.roadArr_main1[index2].position = new Vector3(0,0,2500 * times);//位移路型
			_Road_one = OBJBuild.m_roadbuild.roadArr_main1[index2];
			OBJBuild.m_roadbuild.road500M1[_500index].position = _Road_one.position + _Road_one.transform.TransformDirection(Vector3.forward* 1000);
			OBJBuild.m_roadbuild.roadArr_assistant1[index1].position = _Road_one.position + _Road_one.transform.TransformDirection(Vector3.forward* 1500);
			_Road_two = OBJBuild.m_roadbuild.roadArr_assistant1[index1];
			
			_road_one_index = index2;
			_road_two_index = index1;
			_road_500_index = _500index;
			
			// Returning here leaves Isboth true, so NewRoadSet runs again on the next frame, and
			// _bothTimes advances and pickups spawn again. Fog is not scheduled on this path.
			if (_road_500_index == m_Previous500Index) {
				return;
			} 
			Isboth = false;
			if(JoyEvent.UseFogLight == false)
			{
				// Fog is scheduled only when it is not already on.
				StartCoroutine(Randontime());
			}
		}
	}

	public void ResetCarPos1(){
		// The loop bound comes from road500M1 but also indexes roadArr_main1 and
		// roadArr_assistant1, so those arrays need at least as many entries. Parking at x 5000
		// moves the pieces off the track.
		for (int i = 0; i < OBJBuild.m_roadbuild.road500M1.Length; i ++) {
			OBJBuild.m_roadbuild.roadArr_main1[i].position = new Vector3(5000,0,0);
			OBJBuild.m_roadbuild.road500M1[i].position = new Vector3(5000,0,0);
			OBJBuild.m_roadbuild.roadArr_assistant1[i].position = new Vector3(5000,0,0);
		}
		_bothTimes = 0;
	}

	//自定义路型
	void BothRoadOne(int m_PreviousRoadIndex_main, int m_PreviousRoadIndex_assistant, int m_Previous500Index, int times){
		// 开始道路
		if (_bothTimes == 0){
			int index1 = Random.Range(0, 4);	// 随机数pianyi 
			int index2;
			if(index1 >= (OBJBuild.m_roadbuild.roadArr_assistant.Length-1)){index2=0;}else{index2 = index1 + 1;}
			int _500index = index1;
			OBJBuild.m_roadbuild.roadArr_main[index1].position = new Vector3(0,0,2500 * times);//位移路型
			_Road_one = OBJBuild.m_roadbuild.roadArr_main[index1];//用于设置道路长度
			OBJBuild.m_roadbuild.road500M[_500index].position = _Road_one.position + _Road_one.transform.TransformDirection(Vector3.forward* 1000);	// 设置道路长度
			OBJBuild.m_roadbuild.roadArr_assistant[index2].position = _Road_one.position + _Road_one.transform.TransformDirection(Vector3.forward* 1500);	// 辅道路
			_Road_two = OBJBuild.m_roadbuild.roadArr_assistant[index2];
			_road_one_index = index1;
			_road_two_index = index2;
			_road_500_index = _500index;
			Isboth = false;
		}
		else{	// 生成长直道路
			int index2 = m_PreviousRoadIndex_assistant;
			int index1;
			if(index2 >= (OBJBuild.m_roadbuild.roadArr_assistant.Length-1)){index1=0;}else{index1 = index2 + 1;}
			int _500index = index1;
			OBJBuild.m_roadbuild.roadArr_main[index2].position = new Vector3(0,0,2500 * times);//位移路型
			_Road_one = OBJBuild.m_roadbuild.roadArr_main[index2];
			OBJBuild.m_roadbuild.road500M[_500index].position = _Road_one.position + _Road_one.transform.TransformDirection(Vector3.forward* 1000);
			OBJBuild.m_roadbuild.roadArr_assistant[index1].position = _Road_one.position + _Road_one.transform.TransformDirection(Vector3.forward* 1500);
			_Road_two = OBJBuild.m_roadbuild.roadArr_assistant[index1];

			_road_one_index = index2;
			_road_two_index = index1;
			_road_500_index = _500index;
			
			if (_road_500_index == m_Previous500Index) {
				return;
			} 
			Isboth = false;
			if(JoyEvent.UseFogLight == false)
			{
			    StartCoroutine(Randontime());
			}
		}
	}

	public void ResetCarPos(){
		for (int i = 0; i < OBJBuild.m_roadbuild.road500M.Length; i ++) {
			OBJBuild.m_roadbuild.roadArr_main[i].position = new Vector3(5000,0,0);
			OBJBuild.m_roadbuild.road500M[i].position = new Vector3(5000,0,0);
			OBJBuild.m_roadbuild.roadArr_assistant[i].position = new Vector3(5000,0,0);
		}
		_bothTimes = 0;
	}

	public void FogBothEvent(){
		JoyEvent.UseFogLight = true;
	}

	public IEnumerator Randontime(){
		
		// The delay is a whole number of seconds from 25 to 39. The state check below stops fog
		// from starting if the run has left GameStart in the meantime.
		int _randomTimes = Random.Range(25, 40);
		yield return new WaitForSeconds (_randomTimes);
		if (GameState.m_currentState == GameState._currentState.GameStart) {	// 如果在游戏开始状态下
			JoyEvent.UseFogLight = true;
		}
	}
}
