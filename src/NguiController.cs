using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The stack of NGUI screens; the last entry is the screen on top.
/// </summary>
public class NguiController : MonoBehaviour
{
	private List<GameObject> _stack = new List<GameObject>();

	void Awake()
	{
		Global.nguiController = this;
	}

	/// <summary>
	/// Shows go on top. A screen already on the stack moves to the top, so it is never listed twice.
	/// With bPreDeactive the old top is hidden; otherwise it stays visible under go.
	/// </summary>
	public void Push(GameObject go, bool bPreDeactive)
	{
		DebugX.Log("[NguiController] Push() " + go.name);

		_stack.Remove(go);
		if(bPreDeactive && _stack.Count > 0)
			_stack[_stack.Count - 1].SetActive(false);

		_stack.Add(go);
		go.SetActive(true);
	}

	/// <summary>
	/// Hides the top and shows the screen under it again, which is returned. The bottom screen is
	/// never popped, so Back cannot leave an empty screen.
	/// </summary>
	public GameObject Pop()
	{
		if(_stack.Count == 0)
			return null;

		if(_stack.Count > 1)
		{
			GameObject top = _stack[_stack.Count - 1];
			_stack.RemoveAt(_stack.Count - 1);
			top.SetActive(false);
			DebugX.Log("[NguiController] Pop() " + top.name);
		}

		GameObject cur = _stack[_stack.Count - 1];
		cur.SetActive(true);
		return cur;
	}

	public void Clear()
	{
		foreach(GameObject go in _stack)
			go.SetActive(false);
		_stack.Clear();
	}
}
