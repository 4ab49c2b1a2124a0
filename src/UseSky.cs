/*
 * When isUseSky is set, swaps which sky object is active based on RoadBoth.m_roadboth.a_Range,
 * then clears the flag so each request swaps once.
 */
using UnityEngine;

public class UseSky : MonoBehaviour {

	public GameObject skybox_whimsywoods;
	public GameObject sky_01;
	public GameObject sky_02;
	public bool isUseSky;

	public static UseSky SharedInstance=null;
	// Use this for initialization
	void Start () 
	{
		// Assigned in Start, so SharedInstance stays null until this object starts.
		SharedInstance = this;
		// If any reference is unassigned, all three are re-fetched by tag, replacing inspector
		// values.
		if(!skybox_whimsywoods||!sky_01||!sky_02)
		{
			skybox_whimsywoods = GameObject.FindGameObjectWithTag("skybox_whimsywoods");
			sky_01 = GameObject.FindGameObjectWithTag("sky_01");
			sky_02 = GameObject.FindGameObjectWithTag("sky_02");
			
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Range 0 shows sky_02, range 1 shows skybox_whimsywoods; other values keep the flag set
		// and retry every frame.
		if(isUseSky&&RoadBoth.m_roadboth.a_Range==0)
		{
			
			sky_02.SetActive(true);
			skybox_whimsywoods.SetActive(false);
			isUseSky = false;
		}
		else if(isUseSky&&RoadBoth.m_roadboth.a_Range==1)
		{
			skybox_whimsywoods.SetActive(true);
			sky_02.SetActive(false);
			isUseSky = false;
		}
	}
}
