using UnityEngine;

/// <summary>
/// 撞车: one crash at a time. Costs a life (all of them for a heavy car); at none the run ends.
/// </summary>
public class ImpactEvent : MonoBehaviour {

	public static ImpactEvent m_impactevent;
	public static bool isImpacting = false;		// 撞车动画播放中

	void Awake () {
		m_impactevent = this;
		isImpacting = false;
	}

	public void Triggervent(bool heavy){
		// 只在比赛中，一次一个
		if (isImpacting || GameState.m_currentState != GameState._currentState.GameStart) {
			return;
		}
		isImpacting = true;
		CarControl car = UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>();
		soundControl.getInstance().playCarHurtSound();
		UIHUD._UIHUD.showRedAlert();
		Invoke("hideRedAlert", 1f);
		// 车身后仰，Update里慢慢恢复
		car._CarModel.localPosition = new Vector3(car._CarModel.localPosition.x, car._CarModel.localPosition.y, -0.5f);

		if (heavy) {
			car._CarLife = 0;
		} else {
			car._CarLife--;
		}
		UIHUD._UIHUD.refreshLifeIcon();

		// 没有生命了，游戏结束
		if (car._CarLife <= 0) {
			GameState.m_currentState = GameState._currentState.Dead;
			car.rigidbody.velocity = Vector3.zero;
			car.rigidbody.isKinematic = true;
			car.shadow.SetActive(false);
			soundControl.getInstance().closedAllSound();
			UIEvent.m_UIevent.UI_change();
		}
	}

	void hideRedAlert(){
		UIHUD._UIHUD.hideRedAlert();
	}

	void Update () {
		// The body eases back to 0 in a second; the crash is over then.
		if (isImpacting) {
			Transform model = UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._CarModel;
			float z = model.localPosition.z + 0.5f * Time.deltaTime;
			if (z >= 0) {
				z = 0;
				isImpacting = false;
			}
			model.localPosition = new Vector3(model.localPosition.x, model.localPosition.y, z);
		}
	}
}
