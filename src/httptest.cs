/*
 * On Start, requests myurl, splits the response text on double quotes and shows field 11 in
 * brackets on txt; SwitchVesion opens field 19 of that split, so it needs a successful response
 * first.
 */
using UnityEngine;
using System.Collections;


public class httptest : MonoBehaviour {

	public string myurl = "http://203.0.113.10:8080/GameCenter/checkVersion?gameId=10101&channelName=default";
	private WWW mywww;
	public string[] mystring;
	public static httptest m_httptest;
	void Awake ()
	{
		m_httptest = this;
	}
	
	void Start()
	{
		StartCoroutine(ConnectSever());
	}
	
	// Update is called once per frame
	void Update () {
	}

	public UILabel txt;
	private IEnumerator ConnectSever()
	{
		mywww = new WWW(myurl);
		while(!mywww.isDone)
		{
			yield return mywww;
		}
		if(mywww.error != null)
		{
			Debug.Log("error");
		}
		else
		{
			// Splitting on quotes puts each quoted value at an odd index, e.g. {"a":"b"} gives
			// "{", "a", ":", "b", "}".
			mystring = mywww.text.Split('\"','\"');
			txt.text = "("+mystring[11]+")";
		}
	}
	
	private IEnumerator DownDATe()
	{
		WWW newwww = new WWW(mystring[19]);
		while(!newwww.isDone)
		{	
			Debug.Log(newwww.progress);	
			yield return newwww;
		}
	}
	
	public void SwitchVesion()
	{
		Application.OpenURL(mystring[19]);
	}
}
