using UnityEngine;

public class SpeedDisplay : MonoBehaviour {

	public UISprite firstNum;

    public static SpeedDisplay SharedInstance = null;

    // Use this for initialization
    void Start () {
        SharedInstance = this;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ChangeSprite(int Speed){
		// Speed must match a sprite named Speed<n> in the atlas, e.g. 3 gives Speed3.
		firstNum.spriteName = "Speed"+Speed;
	}
}
