// Stand-in for uScript's event components: uScript_Triggers turns the engine's trigger messages into events, uScript_Global raises the graph's start events.
using System;
using System.Collections.Generic;
using UnityEngine;

public class uScript_Triggers : MonoBehaviour
{
	public class TriggerEventArgs : EventArgs
	{
		public GameObject GameObject { get; private set; }
		internal TriggerEventArgs(GameObject go) { GameObject = go; }
	}
	public delegate void TriggerEventHandler(object sender, TriggerEventArgs args);

	public event TriggerEventHandler OnEnterTrigger;
	public event TriggerEventHandler OnExitTrigger;
	public event TriggerEventHandler WhileInsideTrigger;

	/// <summary>How many entries are reported; 0 reports every one.</summary>
	public int TimesToTrigger;

	int mTimes;
	readonly List<GameObject> mInside = new List<GameObject>();

	void OnTriggerEnter(Collider other)
	{
		if (TimesToTrigger > 0 && mTimes >= TimesToTrigger) return;
		mTimes++;
		mInside.Add(other.gameObject);
		if (OnEnterTrigger != null) OnEnterTrigger(this, new TriggerEventArgs(other.gameObject));
	}

	void OnTriggerExit(Collider other)
	{
		if (!mInside.Remove(other.gameObject)) return;
		if (OnExitTrigger != null) OnExitTrigger(this, new TriggerEventArgs(other.gameObject));
	}

	void Update()
	{
		mInside.RemoveAll(go => go == null);
		foreach (GameObject go in mInside.ToArray())
			if (WhileInsideTrigger != null) WhileInsideTrigger(this, new TriggerEventArgs(go));
	}
}

public class uScript_Global : MonoBehaviour
{
	public event EventHandler uScriptStart;
	public event EventHandler uScriptLateStart;

	bool mLateStarted;

	void Start()
	{
		if (uScriptStart != null) uScriptStart(this, EventArgs.Empty);
	}

	void LateUpdate()
	{
		if (mLateStarted) return;
		mLateStarted = true;
		if (uScriptLateStart != null) uScriptLateStart(this, EventArgs.Empty);
	}
}
