// Stand-in for the NGUI UI library's widgets (UIWidget, UILabel, UISprite, UITexture, UIProgressBar); written from what this project's scripts call.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public class AnchorPoint { public float relative; public int absolute; }

	public Color color = Color.white;
	public AnchorPoint leftAnchor = new AnchorPoint(), rightAnchor = new AnchorPoint();
	Vector2 size = new Vector2(100f, 100f);
	public Vector2 localSize { get { return size; } set { size = value; } }
}

public class UILabel : UIWidget { public string text = ""; }

public class UISprite : UIWidget { public string spriteName = ""; }

public class UITexture : UIWidget { }

public class UIProgressBar : MonoBehaviour
{
	float v;
	public float value { get { return v; } set { v = System.Math.Clamp(value, 0f, 1f); } }
}
