// Stands in for NGUI (a paid Unity plug-in): tweens that move scale, rotation and position over game time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>
	/// Only Once here. NGUI's tweener also offers Loop and PingPong.
	/// </summary>
	public enum Style { Once }

	public Style style;
	public float duration = 1f;
	public float delay;
	public AnimationCurve animationCurve = Linear();
	float elapsed;

	static AnimationCurve Linear()
	{
		var curve = new AnimationCurve();
		curve.AddKey(0, 0);
		curve.AddKey(1, 1);
		return curve;
	}

	// Back at from, the delay started again.
	public void ResetToBeginning()
	{
		elapsed = 0;
		Sample(0);
	}

	void Update()
	{
		// This stub tweens on game time. NGUI tweens by default ignore the time scale.
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float factor = duration > 0 ? System.Math.Min((elapsed - delay) / duration, 1f) : 1f;
		Sample(animationCurve.Evaluate(factor));
		// The stub just stops here, and it has no onFinished delegates to run, unlike NGUI.
		if (factor >= 1f) enabled = false;
	}

	protected abstract void Sample(float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float factor) { transform.localScale = from + (to - from) * factor; }
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor) { transform.localEulerAngles = from + (to - from) * factor; }
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor) { transform.localPosition = from + (to - from) * factor; }
}
