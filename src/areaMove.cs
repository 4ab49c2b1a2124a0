/*
 * Pushes a rigidbody forward at constant speed every physics step.
 */
using UnityEngine;

public class areaMove : MonoBehaviour {

	public float speed;
	public Rigidbody _area;

	void Start()
	{
		
	}


	void FixedUpdate() 
	{
		_area.velocity=Vector3.forward*speed;
	}
}
