using UnityEngine;

public static class Helper
{
	/// <summary>
	/// Depth-first search below go (go itself excluded), inactive children included; null when no
	/// descendant has the name.
	/// </summary>
	public static GameObject FindChild(GameObject go, string name)
	{
		foreach(Transform child in go.transform)
		{
			if(child.name == name)
				return child.gameObject;

			GameObject found = FindChild(child.gameObject, name);
			if(found)
				return found;
		}
		return null;
	}

	/// <summary>
	/// Sets go and every descendant to the same active state.
	/// </summary>
	public static void SetActiveRecursively(GameObject go, bool state)
	{
		go.SetActive(state);
		foreach(Transform child in go.transform)
			SetActiveRecursively(child.gameObject, state);
	}

	public static void CheckNull(Object o, string name)
	{
		if(o == null)
			DebugX.Error("[Helper] CheckNull : " + name + " is null");
	}
}
