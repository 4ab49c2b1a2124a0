/*
 * Moves a coin toward the player's car and counts it once it gets close. While isMove is set
 * during GameStart, each physics step eases the coin toward a point 7 units ahead of the car at
 * height 0.7, shifted one unit sideways when the car's CarControl reports isLeft or isRight. A
 * coin within 3 units ahead of the car is destroyed and recorded through JoyEvent. Outside
 * GameStart, GameRestart and Dead the coin removes itself.
 */
using UnityEngine;

public class testGold : MonoBehaviour {
	Transform pos ;
	public AnimationCurve ac;
	public GameObject player;
	public bool isMove;
	/// <summary>
	/// SmoothDamp velocities carried between steps; they must persist in fields for the easing to
	/// stay smooth.
	/// </summary>
	private float velocityx;
	private float velocityz;
	private int speed=10;
	/// <summary>
	/// Smooth times: x settles in about 0.2 s and z in about 1 s, so the coin lines up sideways
	/// before it closes in.
	/// </summary>
	float snapTimex=0.2f;
	float snapTimez=1f;


    private Transform	damageEffectTransform;	//爆炸位置
    public GameObject	explorPrefab;	//物理引擎，爆炸块
    private ParticleEmitter	explorEffect;	//硬件引擎，粒子效果

	// Use this for initialization
	void Start () {
		player = UIEvent.m_UIevent._TargetCar.gameObject;
		pos = this.transform;

	}
	
	void FixedUpdate(){
		if(GameState.m_currentState==GameState._currentState.GameStart)//此时符合游戏进行的条件
		{
			Transform cartransform= UIEvent.m_UIevent._TargetCar;
			
			if(isMove)
			{	
				if(cartransform.GetComponent<CarControl>().isLeft)
				{
					float goldmovez=Mathf.SmoothDamp(gameObject.transform.position.z,cartransform.position.z+7,ref velocityz , snapTimez);
					float goldmovex=Mathf.SmoothDamp(gameObject.transform.position.x,cartransform.position.x-1,ref velocityx , snapTimex);
					gameObject.transform.position = new Vector3(goldmovex,0.7f,goldmovez);}
				else if(cartransform.GetComponent<CarControl>().isRight)
				{
					float goldmovez=Mathf.SmoothDamp(gameObject.transform.position.z,cartransform.position.z+7,ref velocityz , snapTimez);
					float goldmovex=Mathf.SmoothDamp(gameObject.transform.position.x,cartransform.position.x+1,ref velocityx , snapTimex);
					gameObject.transform.position = new Vector3(goldmovex,0.7f,goldmovez);}
				else
				{
					float goldmovez=Mathf.SmoothDamp(gameObject.transform.position.z,cartransform.position.z+7,ref velocityz , snapTimez);
					float goldmovex=Mathf.SmoothDamp(gameObject.transform.position.x,cartransform.position.x,ref velocityx , snapTimex);
					gameObject.transform.position = new Vector3(goldmovex,0.7f,goldmovez);}
				
				// Example: with the car at z=50, collection happens once the coin's z drops below
				// 53.
				if(gameObject.transform.position.z<cartransform.position.z+3)
				{
					DestroyObject(gameObject);
					JoyEvent.m_joyevent.Recordgold();//gold is recored
				}
			}
		}
		if(GameState.m_currentState!=GameState._currentState.GameStart&&GameState.m_currentState!=GameState._currentState.GameRestart
		   &&GameState.m_currentState!=GameState._currentState.Dead){
			DestroyObject(gameObject);}
	}
	//基于摄像机的回调函数
	void OnWillRenderObject()
	{
		// Runs for each camera that renders the coin, so the spin rate depends on frame rate and
		// camera count.
		pos.Rotate (Vector3.forward*5,Space.World);
	}
	void OnBecameInvisible()
	{
		// Destroyed 10 seconds after no camera sees it.
		DestroyObject(gameObject,10);
	}


		
	//爆炸效果,是基于物理引擎生成的特效
	void explosion(){
		if(damageEffectTransform == null)
		{
			damageEffectTransform = transform;
		}
		GameObject obj = Instantiate(explorPrefab,Vector3.zero,Quaternion.identity) as GameObject;

		//将爆炸效果的父物体赋予对象
		obj.transform.parent = damageEffectTransform;
		//设置爆炸特效的localPosition
		obj.transform.localPosition = Vector3.zero;
		explorEffect = obj.GetComponent<ParticleEmitter>();
		
		//如果存在有
		if(explorEffect)
		{
			print ("如果爆炸特效存在");
			//设置坐标
			explorEffect.transform.position = transform.position;
			//显示粒子
			explorEffect.Emit();
		}else
		{
			print("爆炸特效不存在");
		}
		//0.25秒后删除特效，或者只显示0.25秒
		Destroy(gameObject,0.25f);
	}


}
