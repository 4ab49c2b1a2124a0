/*
 * Shows an achievement popup by tweening a panel in, filling its three labels and tweening it out
 * after three seconds, after first refreshing the coin display for the active screen. A ten-slot
 * queue of ids, where -1 means empty, is filled from the front by pushAchievementToList and
 * shifted by one on each show.
 */
using UnityEngine;

public class UIAchievement : MonoBehaviour {

	public static UIAchievement _UIAchievement;
	public GameObject _Achievement;
	private bool _IsShowingAchievement = false;

	[HideInInspector]
	public int[] _AchievementList = new int[10];
	void Awake () {
		_UIAchievement = this;
		for(int i = 0;i<_AchievementList.Length;i++){
			_AchievementList[i] = -1;
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
	
	}

	public void showAchievement(string title , string info , string gold){
		if (GameState.m_currentState == GameState._currentState.GameStart) {
						UIHUD._UIHUD.refreshCoins (int.Parse (gold));
		}
        if (GameState.m_currentState == GameState._currentState.SelectCar)
        {
                UIEvent.m_UIevent.refreshGoldLabel();       
		}
		_IsShowingAchievement = true;
		refreshAchievementList();
		_Achievement.GetComponent<TweenPosition>().Play ();
		Invoke("hideAchievement",3f);
		_Achievement.transform.FindChild("Label_Title").GetComponent<UILabel>().text = title;
		_Achievement.transform.FindChild("Label_Info").GetComponent<UILabel>().text = info;
		_Achievement.transform.FindChild("Label_Gold").GetComponent<UILabel>().text = gold;
	}

	public void hideAchievement(){
		_Achievement.GetComponent<TweenPosition>().PlayReverse ();
		// _IsShowingAchievement clears 1.5 s after the reverse tween starts, which is 4.5 s after
		// the show.
		Invoke ("hideAchievementStep2",1.5f);
	}

	private void hideAchievementStep2(){
		_IsShowingAchievement = false;
	}

	public void pushAchievementToList(int achID){
		for (int i = 0; i < _AchievementList.Length; i++) {
			if(_AchievementList[i] == -1){
				_AchievementList[i] = achID;
				break;
			}
		}
	}
	private void refreshAchievementList(){
		// Drops slot 0 and moves the rest forward, so [5,8,-1,...] becomes [8,-1,...].
		for (int i = 0; i < _AchievementList.Length-1; i++) {
			_AchievementList[i] = _AchievementList[i+1];
		}
		_AchievementList[_AchievementList.Length-1]=-1;
	}
}
