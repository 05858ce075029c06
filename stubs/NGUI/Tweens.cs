// Stand-in for NGUI TweenPosition and SpringPosition: move localPosition over time (tweens ignore the time scale, as paused menus need).
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;

	float mFactor;
	bool mForward = true;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tw = go.GetComponent<TweenPosition>();
		if (tw == null) tw = go.AddComponent<TweenPosition>();
		tw.from = go.transform.localPosition;
		tw.to = pos;
		tw.duration = duration;
		tw.mFactor = 0f;
		tw.Play(true);
		if (duration <= 0f) tw.Sample(1f);
		return tw;
	}

	public void ResetToBeginning()
	{
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor);
	}

	public void Play(bool forward)
	{
		mForward = forward;
		enabled = true;
	}

	void Update()
	{
		// Real time: one frame is 1/60 s whatever Time.timeScale is.
		float step = duration > 0f ? (1f / 60f) / duration : 1f;
		mFactor = Mathf.Clamp01(mFactor + (mForward ? step : -step));
		Sample(mFactor);
		if (mForward ? mFactor >= 1f : mFactor <= 0f) enabled = false;
	}

	void Sample(float f)
	{
		transform.localPosition = Vector3.Lerp(from, to, f);
	}
}

public class SpringPosition : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	void Update()
	{
		Vector3 p = transform.localPosition;
		if ((p - target).sqrMagnitude < 0.0001f) transform.localPosition = target;
		else transform.localPosition = Vector3.Lerp(p, target, 1f - Mathf.Exp(-strength / 60f));
	}
}
