using UnityEngine;

public class huolun : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns 10 degrees per frame, so the spin speed follows the frame rate.
		this.transform.Rotate(Vector3.right*10,Space.World);
	}
}
