// Stand-in for NGUI UITable: lays its active children out in one column, sorted by name.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	float cellHeight = 100f;

	public void Reposition()
	{
		List<Transform> rows = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf) rows.Add(t);
		}
		rows.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < rows.Count; i++)
			rows[i].localPosition = new Vector3(0f, -i * cellHeight, 0f);
	}
}
