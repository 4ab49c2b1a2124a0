using UnityEngine;

public class texiao : MonoBehaviour {

	private float frameRate;
	private float myTime;
	//表单
	public int index ;
	private int Myindex ;

	//总帧数
	public int frameNumber=5;
	//播放速度
	public float speed=1;
	// Use this for initialization
	void Start () {
	//每帧显示时间
		frameRate=1.0f/frameNumber;
	}
	
	// Update is called once per frame
	void Update () {
		myTime += speed*Time.deltaTime;//在固定时间帧数

		// With frameNumber 5 and speed 1, myTime 1.3 gives Myindex 6 and index 1, so the whole
		// strip loops once per second.
		Myindex=(int)(myTime*frameNumber);
		//阻塞器，防止溢出
		index=Myindex %frameNumber;


		//设置这个平面的偏移量和大小  只显示一行
		renderer.material.mainTextureScale = new Vector2 (frameRate, 1);
		renderer.material.mainTextureOffset = new Vector2 (index * frameRate, 0);
	}
}
