using UnityEngine;
using System.Collections;

/// <summary>
/// A star pickup: once taken it flies to its HUD slot and is then removed from the track.
/// </summary>
public class Item : MonoBehaviour
{
	void OnSpawned()
	{
		// A reused star shows its back and can be taken again.
		GameObject itemBack = Helper.FindChild(gameObject, "Item_Back");
		if(itemBack)
			Helper.SetActiveRecursively(itemBack, true);
		collider.enabled = true;
	}

	public void MoveToHud(Vector3 pos)
	{
		collider.enabled = false;
		StartCoroutine(Wait_MoveToHud(pos));
	}

	IEnumerator Wait_MoveToHud(Vector3 pos)
	{
		Vector3 from = transform.position;
		// 0.5 s flight
		for(float t = 0f; t < 1f; t += Time.deltaTime * 2f)
		{
			transform.position = Vector3.Lerp(from, pos, t);
			yield return null;
		}
		transform.position = pos;

		Global.levelMaker.Remove_PlaformObject(gameObject);
	}
}
