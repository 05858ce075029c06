using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Platform block that records its neighbouring blocks and the objects placed on it, and returns
/// those objects to the PoolManager when it is despawned.
/// </summary>
public class Platform : MonoBehaviour
{
	public enum BlockType
	{
		BT_RANDOM,
		BT_EMPTY,
		BT_COIN,
		BT_OBSTACLE,
		BT_NORMAL,
		BT_BOTH_TURN,
		BT_LEFT_TURN,
		BT_RIGHT_TURN,
		BT_WARP,
		BT_TUTOR_JUMP,
		BT_TUTOR_TURN_LEFT,
		BT_TUTOR_TURN_RIGHT,
		BT_TUTOR_TURN_BOTH,
		BT_TUTOR_TILT_LEFT,
		BT_TUTOR_TILT_RIGHT,
		BT_TUTOR_COLLECT_STAR,
		BT_TUTOR_START,
		BT_TUTOR_END
	}

	public bool isUsed;
	private PoolManager poolManager;
	public BlockType _blockType = BlockType.BT_NORMAL;
	public int _blockDirection;
	public GameObject _preBlock;
	public GameObject _nextBlock;
	/// <summary>
	/// Starts at -1 and OnSpawned adds one per spawn, so the first spawn leaves it at 0.
	/// </summary>
	private int _usedCount = -1;
	private ArrayList _object_list = new ArrayList();
	private List<GameObject> toRemove_list = new List<GameObject>();

	private void Awake()
	{
		GameObject goPoolManager = GameObject.Find("PoolManager");
		if (goPoolManager)
		{
			this.poolManager = goPoolManager.GetComponent<PoolManager>();
		}
	}

	private void OnSpawned()
	{
		// Repeats the PoolManager lookup when Awake found none, then resets the type, direction
		// and neighbour links so a reused block starts with its defaults.
		if (this.poolManager == null)
		{
			GameObject goPoolManager = GameObject.Find("PoolManager");
			this.poolManager = goPoolManager.GetComponent<PoolManager>();
		}
		this.isUsed = false;
		this._blockType = BlockType.BT_NORMAL;
		this._blockDirection = 0;
		this._preBlock = null;
		this._nextBlock = null;
		this._usedCount++;
	}

	/// <summary>
	/// Linear scan of toRemove_list, so a coin near two obstacles is queued only once.
	/// </summary>
	private bool IsFindCoin(GameObject o)
	{
		for (int i = 0; i < this.toRemove_list.Count; i++)
		{
			if (this.toRemove_list[i] == o)
			{
				return true;
			}
		}
		return false;
	}

	private void OnDespawned()
	{
		this.Empty_ObjectList();
	}

	public void AddObject(GameObject o)
	{
		this._object_list.Add(o);
	}

	public void RemoveObject(GameObject o)
	{
		this._object_list.Remove(o);
	}

	public int GetObjectCount()
	{
		return this._object_list.Count;
	}

	/// <summary>
	/// Despawns every tracked object through the pool, then clears the list.
	/// </summary>
	private void Empty_ObjectList()
	{
		for (int i = 0; i < this._object_list.Count; i++)
		{
			GameObject o = (GameObject)this._object_list[i];
			this.poolManager.Despawn(o);
		}
		this._object_list.Clear();
	}

	/// <summary>
	/// Despawns coins lying within 4 units of any object tagged "Obstacle". Coins are found by
	/// name, not by tag.
	/// </summary>
	public void Remove_CloseCoin()
	{
		GameObject o = null;
		GameObject[] obstacles = new GameObject[5];
		int obstacleCount = 0;
		for (int i = 0; i < this._object_list.Count; i++)
		{
			o = (GameObject)this._object_list[i];
			if (o.tag == "Obstacle")
			{
				obstacles[obstacleCount] = o;
				obstacleCount++;
			}
		}
		// With no obstacles there is nothing to compare against, so the method ends early.
		if (obstacleCount == 0)
		{
			return;
		}
		GameObject obstacle = null;
		for (int j = 0; j < obstacleCount; j++)
		{
			obstacle = obstacles[j];
			for (int k = 0; k < this._object_list.Count; k++)
			{
				o = (GameObject)this._object_list[k];
				if (o.name.Contains("Coin"))
				{
					float distance = Vector3.Distance(obstacle.transform.position, o.transform.position);
					if (distance <= 4f && !this.IsFindCoin(o))
					{
						this.toRemove_list.Add(o);
					}
				}
			}
		}
		// Removal runs after both scans, so _object_list is not changed while it is being indexed.
		for (int l = 0; l < this.toRemove_list.Count; l++)
		{
			o = this.toRemove_list[l];
			if (o)
			{
				if (o.activeSelf)
				{
					this.poolManager.Despawn(o);
					this.RemoveObject(o);
				}
				else
				{
					DebugX.Error("o.activeSelf == false", null);
				}
			}
			else
			{
				DebugX.Error("o = null", null);
			}
		}
		// Cleared so the next call starts from an empty queue.
		this.toRemove_list.Clear();
	}
}
