/*
 * Removes this prop area once the target car is more than m_distance plus 10 units past it along
 * z, resets produceAICar's specailLocation, and reports Player collisions as achievement 12.
 */
using UnityEngine;

public class propsAreaDestroy : MonoBehaviour {
	public Transform player;
	public float m_distance;
	// Use this for initialization
	void Start () {
	
	}
	
	//用于更新
	void FixedUpdate () {
		if(GameState.m_currentState==GameState._currentState.GameStart)
		{
			player = UIEvent.m_UIevent._TargetCar;
			// Example: with m_distance 20 and this object at z=100, removal happens once the car
			// reaches z=130.
			if((player.transform.position.z - this.transform.position.z-10)>=m_distance)
			{
				produceAICar.getInstance().specailLocation =0;
				Destroy(this.gameObject);
			}
			
		}
	
	}

	//检测碰撞
	void OnCollisionEnter(Collision other){
		if (other.collider.tag == "Player") {
			//成就系统：
			SwitchAchevement.achevement(12);
		}
	}
}
