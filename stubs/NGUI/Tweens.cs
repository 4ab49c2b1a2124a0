// Stand-in for the NGUI UI library's tweens (UITweener, TweenPosition, TweenAlpha, TweenScale); written from what this project's scripts call.
using AnimationOrTween;
using UnityEngine;

// The factor runs 0..1 (forward) or 1..0 (reverse) over `duration` seconds of Time.deltaTime, then stops.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float factor;
	Direction direction = Direction.Forward;
	bool playing;

	public void Play() { direction = Direction.Forward; playing = true; }
	public void PlayReverse() { direction = Direction.Reverse; playing = true; }
	public void ResetToBeginning() { factor = direction == Direction.Forward ? 0f : 1f; Apply(factor); }

	void Update()
	{
		if (!playing) return;
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		float end = direction == Direction.Forward ? 1f : 0f;
		factor = System.Math.Clamp(factor + (int)direction * step, 0f, 1f);
		if (System.Math.Abs(end - factor) < 1e-4f) { factor = end; playing = false; } // float steps: snap to the end
		Apply(factor);
	}

	protected abstract void Apply(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float f) { transform.localPosition = from + (to - from) * f; }
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void Apply(float f)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w == null) return;
		Color c = w.color;
		c.a = from + (to - from) * f;
		w.color = c;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Apply(float f) { transform.localScale = from + (to - from) * f; }
}
