using UnityEngine;

public class testTRI : MonoBehaviour {
	delegate void goldmove(Transform mytransform );
	private bool ismove;
	goldmove myDelegate;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void LateUpdate () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.collider.tag=="npc")
		{
			// Only logs when an npc enters; the isadd branch is empty.
			print ("kkk-----------------");
			if(JoyEvent.isadd)
			{  
			}
		}
	}
}
