// Stand-in for NGUI: tweens (TweenPosition, TweenAlpha) and UI2DSpriteAnimation, run by the frame tick.
using UnityEngine;

/// <summary>
/// Moves a value from "from" to "to" over duration seconds of game time, after delay, shaped by
/// animationCurve, and stops at the end.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	public AnimationCurve animationCurve;

	bool mStarted;
	float mStartTime;

	protected abstract void OnUpdate(float factor);

	void Update()
	{
		if (!mStarted)
		{
			mStarted = true;
			mStartTime = Time.time + delay;
		}
		if (Time.time < mStartTime) return;
		float f = (Time.time - mStartTime) / duration;
		if (f >= 1f)
		{
			f = 1f;
			enabled = false;
		}
		OnUpdate(animationCurve != null ? animationCurve.Evaluate(f) : f);
	}

	/// <summary>Starts the tween over on go (added if missing): from its current value to the given one.</summary>
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.mStarted = false;
		comp.enabled = true;
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = from * (1f - factor) + to * factor;
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		return comp;
	}
}

/// <summary>Fades the alpha of the widget on the same object.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		GetComponent<UIWidget>().alpha = from + (to - from) * factor;
	}
}

/// <summary>
/// A sprite animation of "frames" frames, one a frame tick; it plays from the start (and on Play)
/// and stops after the last frame.
/// </summary>
public class UI2DSpriteAnimation : MonoBehaviour
{
	public int frames = 10;

	int mIndex;

	public bool isPlaying
	{
		get { return enabled; }
	}

	void Update()
	{
		if (++mIndex >= frames) enabled = false;
	}

	public void Play()
	{
		mIndex = 0;
		enabled = true;
	}
}
