using UnityEngine;

public class print : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float a = Mathf.Atan(0);
		// Atan(0) is 0, so this logs 0 once at start.
		print(a);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
