/*
 * When isstart is set and gizmos draw, renames up to Objnum objects named Currentstring to
 * WanttochangeString plus an index, stopping once none remain.
 */
using UnityEngine;
using System.Collections;

public class SuperRename : MonoBehaviour {

	public string Currentstring;
	public string WanttochangeString;
	public int Objnum;

	public bool isstart;

	void OnDrawGizmos(){
		if (isstart) {
			isstart = false;
			StartCoroutine(Rename());
		}
	}

	IEnumerator Rename(){
		for (int i=0; i<Objnum; i++) {
			string newname = WanttochangeString+i;
			GameObject GOWaitToRename = GameObject.Find(Currentstring);
			if (GOWaitToRename == null) break;
			GOWaitToRename.name = newname;

			yield return newname;
		}
		isstart = false;
	}
}
