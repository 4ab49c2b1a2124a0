using UnityEngine;

public class testimpact : MonoBehaviour {
	public bool istest;
	// Use this for initialization
	void Start () {
	
	}
	
	void Update () {
		// istest currently triggers nothing.
		if(istest)
		{
			
		}
	}
}
