// Stand-in for NGUI UIToggle: a checkbox whose value its own click flips; startsActive is applied when it starts.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool startsActive;
	/// <summary>Show the new state without the switch animation (no animation here: always instant).</summary>
	public bool instantTween;

	bool mStarted;
	bool mValue;

	/// <summary>Before Start a set value becomes the starting state, as startsActive does.</summary>
	public bool value
	{
		get { return mStarted ? mValue : startsActive; }
		set { if (mStarted) mValue = value; else startsActive = value; }
	}

	void Start()
	{
		mValue = startsActive;
		mStarted = true;
	}

	void OnClick()
	{
		if (enabled) value = !value;
	}
}
