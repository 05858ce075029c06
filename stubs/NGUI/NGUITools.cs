// Stand-in for NGUI's NGUITools helpers: adding a child from a prefab, activating a whole hierarchy, finding a parent's component.
using UnityEngine;

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.name = prefab.name;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		return go;
	}

	/// <summary>Turning on activates every object below go as well; turning off deactivates go only.</summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (go == null) return;
		if (state)
		{
			foreach (Transform child in go.transform) SetActive(child.gameObject, true);
		}
		go.SetActive(state);
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	public static void DestroyImmediate(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.DestroyImmediate(obj);
	}
}
