/*
 * When a collider tagged gold enters this trigger, sets its testGold.isMove to JoyEvent.isadd.
 */
using UnityEngine;

public class goldsMove : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
	}
	
	void OnTriggerEnter(Collider other){
		if(other.collider.tag == "gold") {
			other.collider.gameObject.GetComponent<testGold>().isMove = JoyEvent.isadd;
		}
	}
}
