// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenAlpha): the value moves from `from` to `to` over `duration` in Update, as NGUI does.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public enum Style { Once, Loop, PingPong }
	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	/// NGUI's default: tweens run on unscaled time.
	public bool ignoreTimeScale = true;
	public GameObject eventReceiver;
	public string callWhenFinished;

	bool mStarted;
	float mStartTime, mFactor, mAmountPerDelta = 1f, mDuration;

	float amountPerDelta
	{
		get
		{
			if (mDuration != duration) { mDuration = duration; mAmountPerDelta = System.Math.Abs(duration > 0f ? 1f / duration : 1000f); }
			return mAmountPerDelta;
		}
	}

	void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? Time.unscaledTime : Time.time;
		if (!mStarted) { mStarted = true; mStartTime = time + delay; }
		if (time < mStartTime) return;
		mFactor += amountPerDelta * delta;
		if (style == Style.Loop) { if (mFactor > 1f) mFactor -= (float)System.Math.Floor(mFactor); }
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - (float)System.Math.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= (float)System.Math.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
		}
		if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = System.Math.Clamp(mFactor, 0f, 1f);
			Sample(mFactor);
			NGUITools.Notify(eventReceiver, callWhenFinished, this);
			if ((mFactor == 1f && mAmountPerDelta > 0f) || (mFactor == 0f && mAmountPerDelta < 0f)) enabled = false;
		}
		else Sample(mFactor);
	}

	void Sample(float factor)
	{
		float pi = (float)System.Math.PI, val = factor;
		if (method == Method.EaseIn) val = 1f - (float)System.Math.Sin(0.5f * pi * (1f - val));
		else if (method == Method.EaseOut) val = (float)System.Math.Sin(0.5f * pi * val);
		else if (method == Method.EaseInOut) val = val - (float)System.Math.Sin(val * 2f * pi) / (2f * pi);
		OnUpdate(val);
	}

	protected abstract void OnUpdate(float factor);

	/// Plays forward or in reverse from where the tween stands, enabling it.
	public void Play(bool forward)
	{
		mAmountPerDelta = System.Math.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		enabled = true;
	}

	/// Back to the start (the end when playing in reverse); the start value is applied now.
	public void Reset()
	{
		mStarted = false;
		mFactor = mAmountPerDelta < 0f ? 1f : 0f;
		Sample(mFactor);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float f) { transform.localPosition = from * (1f - f) + to * f; }
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void OnUpdate(float f)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = from * (1f - f) + to * f;
	}
}
