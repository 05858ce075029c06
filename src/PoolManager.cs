using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reuses instances per prefab: Spawn hands out an inactive one (or a new clone) and sends it
/// OnSpawned; Despawn sends OnDespawned and deactivates it.
/// </summary>
public class PoolManager : MonoBehaviour
{
	private Dictionary<Transform, List<Transform>> _pools = new Dictionary<Transform, List<Transform>>();

	public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
	{
		List<Transform> pool;
		if(!_pools.TryGetValue(prefab, out pool))
		{
			pool = new List<Transform>();
			_pools[prefab] = pool;
		}

		Transform t = null;
		foreach(Transform o in pool)
		{
			if(!o.gameObject.activeSelf)
			{
				t = o;
				break;
			}
		}

		if(t == null)
		{
			GameObject clone = (GameObject)Instantiate(prefab.gameObject, pos, rot);
			t = clone.transform;
			pool.Add(t);
		}

		t.position = pos;
		t.rotation = rot;
		t.gameObject.SetActive(true);
		t.gameObject.SendMessage("OnSpawned", null, SendMessageOptions.DontRequireReceiver);

		return t;
	}

	public void Despawn(Transform t)
	{
		t.gameObject.SendMessage("OnDespawned", null, SendMessageOptions.DontRequireReceiver);
		t.gameObject.SetActive(false);
	}

	public void Despawn(GameObject o)
	{
		Despawn(o.transform);
	}
}
