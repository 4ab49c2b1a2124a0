/*
 * Plays and stops sounds by name: each inspector entry pairs an AudioSource with a name, and
 * FindSound finds the first entry with that name by a linear scan.
 */
using UnityEngine;
using System.Collections.Generic;


public class SoundManager : MonoBehaviour {
	//单例模式
	public static SoundManager instance = null;
	
	[System.Serializable]
	public class SoundGroup{

		public AudioSource AudioSource;
		public string SoundName;
		
	}
	public List<SoundGroup> Sound_List = new List<SoundGroup>();

	
	void Start () 
	{
		// Set in Start, so other scripts can reach the instance only after this component has
		// started.
		instance = this;
	}
	//播放声音
	public void PlayingSound(string _soundName)
	{
		if(Sound_List[FindSound(_soundName)].AudioSource.isPlaying)
		{
			return;
		}
		Sound_List[FindSound(_soundName)].AudioSource.Play ();	
	}
	//关闭声音
	public void CloseingSound(string _soundName)
	{
		if(Sound_List[FindSound(_soundName)].AudioSource.isPlaying)
		{
		Sound_List[FindSound(_soundName)].AudioSource.Stop ();	
		}
	}
	//查找声音
	int FindSound (string _soundName)
	{	
		int index = 0;
		for(index = 0;index < Sound_List.Count;index++)
		{
			if(Sound_List[index].SoundName == _soundName)
			{
				break;
			}
		}
		return index;
	}
}
