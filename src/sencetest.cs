/*
 * Starts loading scene index 1 asynchronously, reads the stored LoadingCount (0 if unset), then
 * saves 1, so later runs read 1.
 */
using UnityEngine;

using System.Collections;
public class sencetest: MonoBehaviour
{
	public GameObject test;
	public int LoadingCount;
	// Use this for initialization
	void Start () {
		StartCoroutine(changesence());
		XLoadingCount ();
		PlayerPrefs.SetInt ("LoadingCount", 1);
		if (LoadingCount>=1)
		{
		}

	}
	public int XLoadingCount()
    {
		LoadingCount = PlayerPrefs.GetInt ("LoadingCount",0);
		return LoadingCount;
}

	IEnumerator changesence()
	{	yield return Application.LoadLevelAsync (1);
	
	}
}
