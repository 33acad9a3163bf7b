// Stand-in for NGUI: tweens (TweenPosition, TweenAlpha) and UI2DSpriteAnimation, run by the frame tick.
using UnityEngine;

/// <summary>
/// Moves a value from "from" to "to" over duration seconds of game time, after delay, shaped by
/// animationCurve; Once stops at the end, Loop starts over, PingPong goes back and forth.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style;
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
		float f = duration > 0f ? (Time.time - mStartTime) / duration : 1f;
		if (style == Style.Loop) f -= (int)f;
		else if (style == Style.PingPong)
		{
			f %= 2f;
			if (f > 1f) f = 2f - f;
		}
		else if (f >= 1f)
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
		comp.style = Style.Once;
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
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = from + (to - from) * factor;
	}
}

/// <summary>
/// A sprite animation of "frames" frames, one a frame tick; it plays from Start (or Play) and
/// stops after the last frame.
/// </summary>
public class UI2DSpriteAnimation : MonoBehaviour
{
	public int frames = 10;

	int mIndex;

	public bool isPlaying
	{
		get { return enabled; }
	}

	void Start()
	{
		Play();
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
