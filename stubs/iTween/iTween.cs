// Stand-in for iTween: MoveTo slides an object's position to x/y/z over "time" seconds (ease-out); Stop ends the moves on an object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 mFrom, mTo;
	float mTime, mElapsed;
	bool mStopped;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	/// <summary>
	/// Only the keys x, y, z and time are read here, while iTween also reads keys such as delay,
	/// easetype and oncomplete.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 p = target.transform.position;
		iTween tw = target.AddComponent<iTween>();
		tw.mFrom = p;
		tw.mTo = new Vector3(Get(args, "x", p.x), Get(args, "y", p.y), Get(args, "z", p.z));
		tw.mTime = Get(args, "time", 1f);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tw in target.GetComponents<iTween>())
		{
			tw.mStopped = true;
			Destroy(tw);
		}
	}

	static float Get(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	void Update()
	{
		if (mStopped) return;
		mElapsed += Time.deltaTime;
		float t = mTime > 0f ? Mathf.Clamp01(mElapsed / mTime) : 1f;
		transform.position = Vector3.Lerp(mFrom, mTo, 1f - (1f - t) * (1f - t));
		if (t >= 1f)
		{
			mStopped = true;
			Destroy(this);
		}
	}
}
