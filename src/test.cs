/*
 * Each frame casts a radius-10 sphere forward up to 10 units and sets JoyEvent.isadd when it hits
 * a gold-tagged collider.
 */
using UnityEngine;

public class test : MonoBehaviour {
	public TweenPosition tp;
	// Update is called once per frame
	void Update () {
	
		RaySphere ();
	}

	void RaySphere()
	{
		RaycastHit hit ;
		if(Physics.SphereCast(transform.position,10,transform.TransformDirection(Vector3.forward),out hit ,10))
		{
			if(hit.collider.tag=="gold")
			{
				JoyEvent.isadd=true;
			}
		}
	}
}
