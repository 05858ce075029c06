using UnityEngine;

/// <summary>
/// A track hazard that a dash or the dragon knocks away: Blow throws it forward and up, spinning,
/// and removes it from the track after a second.
/// </summary>
public class Enemy : MonoBehaviour
{
	public enum eState { Idle, Blow }

	public eState _state = eState.Idle;

	private Vector3 _blowVelocity;
	private float _blowTime;

	void OnSpawned()
	{
		_state = eState.Idle;
		collider.enabled = true;
	}

	public void changeState(eState state)
	{
		if(_state == state)
			return;

		DebugX.Log("[" + GetType().Name + "] changeState() " + state);
		_state = state;

		if(_state == eState.Blow)
		{
			// Knocked along the heading of whoever hit it (the player or the dragon).
			Transform hitter = Global.player.GetControlPlayer().transform;
			_blowVelocity = hitter.TransformDirection(new Vector3(0f, 12f, 24f));
			_blowTime = 0f;
			collider.enabled = false;
		}
	}

	void Update()
	{
		if(_state != eState.Blow)
			return;

		_blowVelocity.y -= 20f * Time.deltaTime;
		transform.position += _blowVelocity * Time.deltaTime;
		transform.Rotate(new Vector3(720f * Time.deltaTime, 0f, 0f));

		_blowTime += Time.deltaTime;
		if(_blowTime >= 1f)
		{
			_state = eState.Idle;
			Global.levelMaker.Remove_PlaformObject(gameObject);
		}
	}
}
