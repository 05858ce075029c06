// Stand-in for NGUI TweenPosition and SpringPosition: a tween moves localPosition over time (ignoring the time scale, as paused menus need);
// a spring holds the target the game sets (no scene has one in motion).
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	Vector3 from;
	Vector3 to;
	float duration = 1f;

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
}
