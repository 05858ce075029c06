// Stand-in for the uScript nodes the escalator graph uses: a bool branch and animation actions on the engine's Animation.
using System;
using System.Collections.Generic;
using UnityEngine;

public class uScriptCon_CompareBool : uScriptLogic
{
	public bool True { get; private set; }
	public bool False { get; private set; }

	public void In(bool Bool)
	{
		True = Bool;
		False = !Bool;
	}
}

public class uScriptAct_SetAnimationPosition : uScriptLogic
{
	public delegate void uScriptEventHandler(object sender, EventArgs args);
	public event uScriptEventHandler Out;

	public void In(GameObject target, string animationName, float normalizedPosition)
	{
		if (target != null && target.animation != null && target.animation[animationName] != null)
			target.animation[animationName].normalizedTime = normalizedPosition;
		if (Out != null) Out(this, EventArgs.Empty);
	}
}

public class uScriptAct_GetAnimationState : uScriptLogic
{
	/// <summary>True when the last read found the clip.</summary>
	public bool Out { get; private set; }

	public void In(GameObject target, string animationName, out float weight, out float normalizedPosition, out float animLength, out float speed, out int layer, out WrapMode wrapMode)
	{
		AnimationState s = target != null && target.animation != null ? target.animation[animationName] : null;
		Out = s != null;
		weight = Out ? s.weight : 0f;
		normalizedPosition = Out ? s.normalizedTime : 0f;
		animLength = Out ? s.length : 0f;
		speed = Out ? s.speed : 0f;
		layer = Out ? s.layer : 0;
		wrapMode = Out ? s.wrapMode : default(WrapMode);
	}
}

public class uScriptAct_StopAnimation : uScriptLogic
{
	/// <summary>Stops the named clip on each target, or every clip when the name is empty.</summary>
	public void In(GameObject[] Target, string AnimationName)
	{
		foreach (GameObject go in Target)
		{
			if (go == null || go.animation == null) continue;
			if (string.IsNullOrEmpty(AnimationName)) go.animation.Stop();
			else go.animation.Stop(AnimationName);
		}
	}
}

public class uScriptAct_PlayAnimation : uScriptLogic
{
	public delegate void uScriptEventHandler(object sender, EventArgs args);
	/// <summary>Raised once when the clip started by In has stopped on every target.</summary>
	public event uScriptEventHandler Finished;

	readonly List<Animation> mPlaying = new List<Animation>();
	string mName;

	/// <summary>Plays from the clip's current position (so a position set just before is kept).</summary>
	public void In(GameObject[] Target, string Animation, float SpeedFactor, WrapMode AnimWrapMode, bool StopOtherAnimations)
	{
		mPlaying.Clear();
		mName = Animation;
		foreach (GameObject go in Target)
		{
			if (go == null || go.animation == null || go.animation[Animation] == null) continue;
			Animation anim = go.animation;
			AnimationState s = anim[Animation];
			float time = s.normalizedTime;
			s.speed = SpeedFactor;
			s.wrapMode = AnimWrapMode;
			if (StopOtherAnimations) anim.Play(Animation, true);
			else s.enabled = true;
			s.normalizedTime = time;
			mPlaying.Add(anim);
		}
	}

	public void Update()
	{
		if (mPlaying.Count == 0) return;
		foreach (Animation anim in mPlaying)
			if (anim != null && anim.IsPlaying(mName)) return;
		mPlaying.Clear();
		if (Finished != null) Finished(this, EventArgs.Empty);
	}
}

public class uScriptAct_GetChildrenByName : uScriptLogic
{
	public enum SearchType { Matches }

	public bool Out { get; private set; }

	public void In(GameObject Target, string Name, SearchType SearchMethod, bool recursive, out GameObject FirstChild, out GameObject[] Children, out int ChildrenCount)
	{
		List<GameObject> found = new List<GameObject>();
		if (Target != null) Collect(Target.transform, Name, recursive, found);
		FirstChild = found.Count > 0 ? found[0] : null;
		Children = found.ToArray();
		ChildrenCount = found.Count;
		Out = true;
	}

	static void Collect(Transform parent, string name, bool recursive, List<GameObject> found)
	{
		foreach (Transform t in parent)
		{
			if (t.name == name) found.Add(t.gameObject);
			if (recursive) Collect(t, name, true, found);
		}
	}
}
