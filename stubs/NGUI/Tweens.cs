// Stand-in for NGUI: tweens (TweenPosition, TweenAlpha; not stepped) and UI2DSpriteAnimation.
using UnityEngine;

/// <summary>
/// A tween's settings. Nothing here steps a tween: no code reads a tweened value.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public AnimationCurve animationCurve;
}

public class TweenPosition : UITweener
{
	/// <summary>The tween on go (added if missing), started over towards pos.</summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = NGUITools.AddMissingComponent<TweenPosition>(go);
		comp.enabled = true;
		return comp;
	}
}

/// <summary>Fades the widget on the same object (BattleHUD switches it on and off).</summary>
public class TweenAlpha : UITweener
{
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
