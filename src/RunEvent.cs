/*
 * Starts this rigidbody moving forward two seconds after the game-start state is seen, and stops
 * giving it speed once it hits an object tagged AI.
 */
using UnityEngine;

public class RunEvent : MonoBehaviour {

	public Transform Carbody;
    public Transform mass;


	public float _enginePower = 50;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void FixedUpdate(){
		if (GameState.m_currentState == GameState._currentState.GameStart) {
			Invoke ("Carrun", 2.0f);
		}
	}

	void Carrun(){
		rigidbody.useGravity = true;
		rigidbody.velocity = Vector3.forward * _enginePower;
	}

    //被撞到后,速度为0
    void OnCollisionEnter(Collision other) {
        print("Aaaa");
        if (other.collider.tag == "AI") {
            // Carrun calls that fire after this set the velocity to zero.
            _enginePower = 0;
        }
    }
}
