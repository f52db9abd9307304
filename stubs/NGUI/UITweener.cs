// Replacement for the NGUI widget library (UITweener and TweenAlpha); not the real library.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;
	public float delay = 0f;
	public int tweenGroup = 0;

	float factor;
	float direction = 1f;
	bool started;
	float startTime;

	// Like NGUI's (ignoreTimeScale), tweens run on real time, so a paused game still shows its dialogs.
	void Update()
	{
		if (!started)
		{
			started = true;
			startTime = Time.realtimeSinceStartup + delay;
		}
		if (Time.realtimeSinceStartup < startTime) return;
		factor += (duration > 0f ? 1f / duration : 1000f) * direction * Time.realDelta;
		if (style == Style.Loop)
		{
			if (factor > 1f || factor < 0f) factor -= Mathf.FloorToInt(factor);
		}
		else if (style == Style.PingPong)
		{
			if (factor > 1f) { factor = 2f - factor; direction = -direction; }
			else if (factor < 0f) { factor = -factor; direction = -direction; }
		}
		if (style == Style.Once && (factor >= 1f || factor <= 0f))
		{
			factor = Mathf.Clamp(factor, 0f, 1f);
			Sample(factor, true);
			started = false;
			enabled = false;
		}
		else Sample(factor, false);
	}

	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp(factor, 0f, 1f), isFinished);
	}

	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		enabled = true;
	}

	public void PlayForward() { Play(true); }

	// Back to the start of the current direction, shown at once.
	public void ResetToBeginning()
	{
		Reset();
		Sample(factor, false);
	}

	// Back to the start of the current direction, delay included, without sampling.
	public void Reset()
	{
		started = false;
		factor = direction < 0f ? 1f : 0f;
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}

// Fades the UIWidget or UIPanel on the same object.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		float value = from + (to - from) * factor;
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = value;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.alpha = value;
	}
}
