// Stand-in for NGUI UITable: lays its active children out in one column, sorted by name.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public float cellHeight = 100f;
	public Vector2 padding = Vector2.zero;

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
			rows[i].localPosition = new Vector3(padding.x, -padding.y - i * (cellHeight + 2f * padding.y), 0f);
	}
}
