using UnityEngine;
using System.Collections;

public class LoadObj : MonoBehaviour {

    public static LoadObj SharedInstance = null;
    public Transform[] objs;//右侧25个主干道高翼
    private float lastIndex;
    public UITexture mytex;//需要资源进度时加入此脚本
	
	void Awake()
	{
		lastIndex = objs.Length-1;
        SharedInstance = this;
	}
	// Use this for initialization
	void Start () {
		StartCoroutine (resetsence ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Spawns one piece per frame while the bar fills and the texture fades from black to white.
	/// Divided by the last index, the ratio reaches exactly 1 on the last piece.
	/// </summary>
	IEnumerator resetsence()
	{
	
		int i=0;
		while (i<objs.Length)
		{
           
			UIEvent.m_UIevent._LoadingProgress.value=i/lastIndex;
			mytex.color = Color.Lerp(Color.black,Color.white,i/lastIndex);
			yield return Instantiate(objs[i]);
			i++;
		}

        //banner广告的实现
        iOSSDK.showBannerAD();

        //插页广告的实现
        iOSSDK.requestIntersitialAD();
        iOSSDK.showInterstitrialAD();

        //玩家加载模型资源时，判定玩家游戏状态，使是处于游戏等待界面还是游戏进行时
        GameState.m_currentState = GameState._currentState.Setup;

	}
	
}
