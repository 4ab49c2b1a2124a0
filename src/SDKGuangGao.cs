using UnityEngine;

public class SDKGuangGao : MonoBehaviour
{
    /// <summary>
    /// 第一次进入游戏
    /// </summary>
    public int LoadingCount;
    void Awake()
    {

        // This reads the stored value before it is written below, so only the very first launch
        // sees zero and gets props 0.
        XLoadingCount();
        PlayerPrefs.SetInt("LoadingCount",1);

        if(LoadingCount == 0)
        {
            Global.Instance.GetProps(0);
        }
    }
    // Use this for initialization
    void Start()
    {
    }

    //计算游戏加载次数
    public int XLoadingCount()
    {
        LoadingCount = PlayerPrefs.GetInt("LoadingCount", 0);
        return LoadingCount;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
