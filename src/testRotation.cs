/*
 * While the game state is GameStart, forces this object onto y = 0 with zero rotation every frame
 * and logs the result.
 */
using UnityEngine;

public class testRotation : MonoBehaviour {

	void Start () {
	
	}
	void Update () {
		if (GameState.m_currentState == GameState._currentState.GameStart) {
			_carPositionY();

		}
	}
	//车初始化Y角度调整！
	void _carPositionY ()
	{
		// The flag is set true just before it is tested, so the reset below always runs.
		JoyEvent .UseSheild = true;
		
		if (JoyEvent.UseSheild) {
			print ("_carPositionY");
			
			transform.position = new Vector3 (transform .position.x,0,transform.position.z);
			transform.eulerAngles = Vector3.zero;
			transform.rotation = Quaternion.identity;
			transform .localRotation =Quaternion.identity; 
			transform .localEulerAngles = Vector3 . zero;
			print ("x2"+ transform .rotation .x+";y2="+transform .rotation .y+";y2="+transform .rotation .z);
			print ("X1="+transform .eulerAngles .x +";" + "y1=" +transform .eulerAngles .y+";"+"Z1="+transform .eulerAngles .z );
		}
	}
}
