using UnityEngine;

/// <summary>
/// 玩家车辆控制: holding the screen speeds the car up, the Horizontal axis moves it across the
/// three lanes (x -5..5). It drives only in GameStart once the countdown is over.
/// </summary>
public class CarControl : MonoBehaviour {

	public float _CarVelocity = 60;			// 当前速度
	public float _CurMinSpeed = 60;			// 最低速度
	public float _SpeedDelta = 60;			// 最低速度之上的加速范围
	public float[] _MinSpeedForDisplay = new float[]{120, 150, 180};	// 显示用的最低速度
	public int _CurSpeedLevel = 0;
	public int _CarLife = 3;				// 生命
	public GameObject _sheild;				// 护盾
	public GameObject shadow;				// 影子
	public Transform _CarModel;				// 车身模型
	public string _CarName = "Car1";
	public bool isLight;
	public bool isLeft;
	public bool isRight;

	private bool isSuperAcceleration;		// 在加速带内
	private bool isSuperDeceleration;		// 在减速带内
	private bool isPress;					// 上一步是否按住屏幕

	// 进入/离开加速带
	public void setIsSuperAcceleration(bool flag){
		isSuperAcceleration = flag;
		if (flag) {
			UIHUD._UIHUD.showSpeedUp();
		}
	}

	// 进入/离开减速带
	public void setIsSuperDeceleration(bool flag){
		isSuperDeceleration = flag;
	}

	void FixedUpdate () {
		// Stands still outside a run and during the countdown.
		if (GameState.m_currentState != GameState._currentState.GameStart || UIHUD._UIHUD._TimeCounterNum != -1) {
			rigidbody.velocity = Vector3.zero;
			return;
		}

		// 越过障碍后关掉车道提示
		produceProps props = produceProps.getInstance();
		if (props.isObstacle && (props.target == null || props.target.transform.position.z < transform.position.z)) {
			UIHUD._UIHUD.hideBarAlert();
			props.isObstacle = false;
		}

		float topSpeed = _CurMinSpeed + _SpeedDelta;
		bool press = Input.GetMouseButton(0);
		// 按下/松开时切换引擎声音
		if (press && !isPress) {
			soundControl.getInstance().screenClick();
		} else if (!press && isPress) {
			soundControl.getInstance().screenNormal();
		}
		isPress = press;

		if (isSuperAcceleration) {
			_CarVelocity = topSpeed;
		} else if (isSuperDeceleration) {
			_CarVelocity = _CurMinSpeed;
		} else if (press) {
			_CarVelocity = Mathf.Clamp(_CarVelocity + 20 * Time.deltaTime, _CurMinSpeed, topSpeed);
		} else {
			_CarVelocity = Mathf.Clamp(_CarVelocity - 20 * Time.deltaTime, _CurMinSpeed, topSpeed);
		}

		// 左右移动 10/s，限制在三条车道内
		float x = transform.position.x;
		float side = Mathf.Clamp(Input.GetAxis("Horizontal") * 10, (-5 - x) / Time.deltaTime, (5 - x) / Time.deltaTime);
		isLeft = side < 0;
		isRight = side > 0;
		rigidbody.velocity = new Vector3(side, 0, _CarVelocity);
	}
}
