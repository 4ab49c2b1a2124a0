/*
 * Spawns speed-up, slow-down and obstacle props ahead of the player car as it crosses preset z
 * distances. Start registers the static instance, and startGame picks one of four checkpoint
 * tables. While the state is GameStart, FixedUpdate calls detectCondition, which fires newProps
 * once per checkpoint using seven one-shot flags. newProps places a random prop 486 units ahead if
 * enough room remains before a computed tunnel distance, and tells produceAICar which lane it
 * used. destroyAll clears the flags and removes tagged props.
 */
using UnityEngine;

public class produceProps : MonoBehaviour {
	public GameObject[] speedUpPrefabs;
	public GameObject[] slowDownPrefabs;
	public GameObject [] obstaclePrefabs;
	private  int[] program1;  
	private  int[] program2;  
	private  int[] program3;  
	private  int[] program4;  
	private  int[] _program ;
	private int programIndex;
	public Transform player;
	public int roadNumber;
	private int propsLength;
	private int tunnels;
	public bool isObstacle = false;
	public GameObject target;

	private bool isFirst = false;
	private bool isSecond = false;
	private bool isThird = false;
	private bool isFourth = false;
	private bool isFifth = false;
	private bool isSixth = false;
	private bool isSeventh = false;
	
	/// <summary>
	/// Static handle set in Start; getInstance returns it, so it is null until Start has run.
	/// </summary>
	public  static produceProps _mproduceProps = null;


	void Start () {
		_mproduceProps = this;
		_program = new int[8];
		program1 = new int[]{800, 3200, 5600, 8000, 10400, 12800, 15200};
		program2 = new int[]{1500, 4500, 7500, 10500, 13500, 16500, 19500};
		program3 = new int[]{2000, 4600, 7200, 9800, 12400, 15000, 17600};
		program4 = new int[]{2500, 5000, 7500, 10000, 12500, 15000, 17500};
		startGame ();
	}
	void FixedUpdate () {
		if (GameState.m_currentState == GameState._currentState.GameStart) {
			detectCondition ();
				}
	}
	public void startGame(){
		// Integer Random.Range excludes the upper bound, so the index is 0 to 3 and every case
		// below is reachable.
		programIndex =Random.Range(0, 4);
		switch (programIndex) {
		case 0:
			_program = program1;
			break;
		case 1:
			_program = program2;
			break;
		case 2:
			_program = program3;
			break;
		case 3:
			_program = program4;
			break;
		}
	}
	void detectCondition(){
		// Reads the current target car from UIEvent every step instead of keeping the inspector
		// value.
		player = UIEvent.m_UIevent._TargetCar;
		// The else-if chain spawns at most one prop per fixed step; if the player passes several
		// thresholds at once, the rest fire on following steps, earliest first.
		if (player.position.z >= _program [0] && !isFirst) {
			isFirst = true;
			newProps (_program [0]);
		} else if (player.position.z >= _program [1] && !isSecond){
			isSecond= true;		
			newProps (_program [1]);
		} else if (player.position.z >= _program [2] && !isThird){
			isThird = true;
			newProps (_program [2]);
		} else if (player.position.z >= _program [3] && !isFourth){
			isFourth = true;
			newProps (_program [3]);
			} else if (player.position.z >= _program [4] && !isFifth){
			isFifth= true;
			newProps (_program [4]);
		} else if (player.position.z >= _program [5] && !isSixth){
			isSixth = true;
			newProps (_program [5]);
		} else if (player.position.z >= _program [6] && !isSeventh){
			isSeventh = true;
			newProps (_program [6]);
				}
	}
	void newProps (int num)
	{
		// Tunnel z-limit from the road count, e.g. _bothTimes 2 gives 2500 + 1000 = 3500.
		tunnels = (RoadBoth.m_roadboth. _bothTimes- 1) * 2500 + 1000;
		// propKind: 0 speed-up, 1 slow-down, 2 obstacle. prefabIndex indexes the prefab arrays, so
		// those need four entries.
		int propKind = Random.Range (0, 3);
		int prefabIndex = Random.Range (0, 4);
		switch (propKind) {
		case 0:		
			switch (prefabIndex) {
			case 0:
				propsLength = 75;
				break;
			case 1:
				propsLength = 100;
				break;
			case 2:
				propsLength = 125;
				break;
			case 3:
				propsLength = 150;
				break;
			}
			// Spawns only if enough road remains before the tunnel: with propsLength 75 the gap
			// must exceed 561, and the prop goes 80 + 356 + 50 = 486 ahead of the player.
			if (tunnels - player.position.z > (436 + propsLength) + 50) {
				roadNumber = Random.Range (1, 4);
				produceAICar.getInstance ().specailLocation = roadNumber;
				// x = roadNumber * 5 - 10 maps lanes 1, 2, 3 to -5, 0, 5.
				Instantiate (speedUpPrefabs [prefabIndex], new Vector3 (roadNumber * 5 - 10, 0.1f, player.position.z + 80 + 356 + 50), Quaternion.identity);
			}
			break;
		case 1:
			switch (prefabIndex) {
			case 0:
				propsLength =70;
				break;
			case 1:
				propsLength = 80;
				break;
			case 2:
				propsLength = 90;
				break;
			case 3:
				propsLength = 100;
				break;
			}
			if (tunnels - player.position.z > (436 + propsLength) + 50) {
				roadNumber = Random.Range (1, 4);
				produceAICar.getInstance ().specailLocation = roadNumber;
				Instantiate (slowDownPrefabs [prefabIndex], new Vector3 (roadNumber * 5 - 10, 0.1f, player.position.z + 80 + 356 + 50), Quaternion.identity);
			}
			break;
		case 2:
			if (tunnels - player.position.z > 336 + 100 + 125) {
				// Range(1, 3) yields 1 or 2: lane 1 puts obstacle 0 at x -5, while lane 2 puts
				// obstacle 1 at x 5 and reports lane 3, matching that x above.
				roadNumber = Random.Range (1, 3);
				if (roadNumber == 1) {
					produceAICar.getInstance ().specailLocation = roadNumber;
					UIHUD._UIHUD.showBarAlert (0);
					isObstacle = true;
					target = Instantiate (obstaclePrefabs [0], new Vector3 (-5, 0.1f, player.position.z + 80 + 356 + 50), Quaternion.identity) as GameObject;	
				} else {
					produceAICar.getInstance ().specailLocation = roadNumber + 1;
					UIHUD._UIHUD.showBarAlert (2);
						isObstacle = true;
						target = Instantiate (obstaclePrefabs [1], new Vector3 (5, 0.1f, player.position.z + 80 + 356 + 50), Quaternion.identity) as GameObject;				
				}
			}
			break;
		}
	}
	/// <summary>
	/// Re-arms all seven checkpoints; the table chosen in _program is left unchanged.
	/// </summary>
	public void InitializationData()
	{
		isFirst = false;
		isSecond = false;
		isThird = false;
		isFourth = false;
		isFifth = false;
		isSixth = false;
		isSeventh = false;
	}
	public static produceProps getInstance()
	{return _mproduceProps;}
	/// <summary>
	/// Resets the checkpoint flags, then destroys every object tagged as a speed-up, slow-down or
	/// obstacle area.
	/// </summary>
	public void destroyAll()
	{
		InitializationData ();
		GameObject[] speedUps = GameObject.FindGameObjectsWithTag("speedUPArea");
		GameObject[] slowDowns = GameObject.FindGameObjectsWithTag("slowDownArea");
		GameObject[] obstacles = GameObject.FindGameObjectsWithTag("obstacleArea");
			for (int i = 0; i < speedUps.Length; i++) {
				Destroy (speedUps [i]);
			}
			for (int i = 0; i < slowDowns.Length; i++) {
				Destroy (slowDowns [i]);
			}	
			for (int i = 0; i < obstacles.Length; i++) {
				Destroy (obstacles [i]);
			}	
}
}
