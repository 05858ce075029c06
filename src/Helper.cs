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
	/// Shows or hides go with everything below it; descendants keep their own state, so what the
	/// game hid inside go stays hidden when go is shown again.
	/// </summary>
	public static void SetActiveRecursively(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	public static void CheckNull(Object o, string name)
	{
		if(o == null)
			DebugX.Error("[Helper] CheckNull : " + name + " is null");
	}
}
