/*
 * Once the game state is Setup, finds the cloned road pieces by exact name, five per group, for a
 * street set and a highway set, and stores them in the arrays below. It then switches the state to
 * Normal and calls UIEvent's UI_change. That state change stops Update from running the lookup
 * again.
 */
using UnityEngine;

public class OBJBuild : MonoBehaviour {
    public static OBJBuild m_roadbuild;
    [HideInInspector]
    public Transform[] roadArr_main = new Transform[5];//主线的五个随机数
    [HideInInspector]
    public Transform[] roadArr_assistant = new Transform[5];//辅线的五个随机数
    [HideInInspector]
    public Transform[] road500M = new Transform[5];//路径长度变化的随机数
    private bool isRoadsetting;
    public Vector3 showTime_scale = Vector3.one;//客户端上的大小
    public Vector3 playTime_scale = new Vector3(1.2f, 1.2f, 1.2f);//游戏过程中的大小
    #region 高速公路的主线和辅线
    [HideInInspector]
    public Transform[] roadArr_main1 = new Transform[5];//主线的五个随机数
    [HideInInspector]
    public Transform[] roadArr_assistant1 = new Transform[5];//辅线的五个随机数
    [HideInInspector]
    public Transform[] road500M1 = new Transform[5];//路径长度变化的随机数
	#endregion

    void Start()
    {
        m_roadbuild = this;
    }

    void Update()
    {
        if (GameState.m_currentState == GameState._currentState.Setup)
        {
            if (isRoadsetting == false)
            {
                SelcetOBJ();
            }
        }
    }

    void SelcetOBJ()
    {
        // The last slot acts as the done marker: if it is filled, the street lookups are skipped.
        // For i = 3 the names are GP_MOTO2_saidao_03(Clone), GP_MOTO2_saidao_03_1(Clone) and
        // GP_MOTO2_suidao_03(Clone).
        if (roadArr_assistant[4] == null)
        {
            for (int i = 0; i < roadArr_main.Length; i++)
            {
                //街道城市
                roadArr_main[i] = GameObject.Find("GP_MOTO2_saidao_0" + i.ToString() + "(Clone)").transform;
                // GameObject.Find sees only active objects and returns null otherwise. Reading
                // transform then throws, the state change is not reached, and the lookup repeats
                // next frame.
                roadArr_assistant[i] = GameObject.Find("GP_MOTO2_saidao_0" + i.ToString() + "_1(Clone)").transform;
                road500M[i] = GameObject.Find("GP_MOTO2_suidao_0" + i.ToString() + "(Clone)").transform;

            }
        }

        if (roadArr_assistant1[4] == null)
        {
            for (int i = 0; i < roadArr_main1.Length; i++)
            {
                //高速公路
                roadArr_main1[i] = GameObject.Find("1GP_MOTO2_saidao_0" + i.ToString() + "(Clone)").transform;
                roadArr_assistant1[i] = GameObject.Find("1GP_MOTO2_saidao_0" + i.ToString() + "_1(Clone)").transform;
                road500M1[i] = GameObject.Find("1GP_MOTO2_suidao_0" + i.ToString() + "(Clone)").transform;
            }
        }
        


        GameState.m_currentState = GameState._currentState.Normal;
        UIEvent.m_UIevent.UI_change();
    }
}
