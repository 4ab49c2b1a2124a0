/*
 * While the state is Normal, shows a red countdown on the Yes button with a zero-size collider so
 * it can't be pressed. After three seconds it shows Yes and sizes the collider to the sprite.
 */
using UnityEngine;

public class QuitEnter : MonoBehaviour {
	//显示退出界面中是
	public static float quitTime=0;
	public UILabel b_yes;
	public UISprite s_yes;
	public BoxCollider bc_yes;
	// Use this for initialization
	void Start () {
	
	}
	
	void Enable () {
	}
	// Update is called once per frame
	void Update () {
		Show ();
	}

	void Show()
	{
		if(GameState.m_currentState==GameState._currentState.Normal)
		{
			if(enabled)
			{
				quitTime+=Time.deltaTime;
				if(quitTime<3.0f)
				{
					// A quitTime of 0.5 gives 3.5, shown as 3; 1.5 shows 2; 2.5 shows 1.
					float a = 4.0f - quitTime;
					a = Mathf.Clamp(a,0.0f,3.0f);
					b_yes.text = ((int)a).ToString();
					s_yes.color = Color.red;
					bc_yes.size = Vector2.zero;
				}
			
				else
				{
					b_yes.text = "Yes";
					s_yes.color = Color.white;
					bc_yes.size = s_yes.localSize;
				}
			}
		}
	}
}
