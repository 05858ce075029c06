/*
 * Drives the player's Animation component from a state value that other code sets through SetState
 * or State. Each frame Update plays the clip for that state, and a coroutine every few seconds
 * layers turn_run or turn_run_left over the run. Start must run first, since it sets clip speeds,
 * layers and the bones the turn clips may affect. Reset stops the pending turn coroutine and
 * rearms it.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnimation : MonoBehaviour {

	public enum eState { IDLE, IDLE2, RUN, RUN2, JUMP, SLIDE, RIDE_DRAGON, DEAD };

	eState _state;
	Player _player;

	/// <summary>
	/// True means no turn coroutine is pending; UpdateAnimation clears it when starting
	/// Wait_TurnRun and the coroutine sets it back, so at most one runs at a time.
	/// </summary>
	bool _isTurnRun = true;

	void Start () {
		_player = GetComponent<Player>();

		animation["run"].speed = 1f;
		animation["jump"].speed = 0.5f;
		animation["slide"].wrapMode = WrapMode.ClampForever;

		animation["run"].layer = 0;

		// Layer 1 sits above run on layer 0, and the mixing transforms below limit the turn clips
		// to the bone subtree found for the selected player id, so the legs keep running while
		// that part turns.
		animation["turn_run"].layer = 1;
		animation["turn_run_left"].layer = 1;

		int myPlayerId = GameRecord.Instance.SelectPlayer;

		if( myPlayerId == 4 || myPlayerId == 5 ){
			animation["turn_run"].AddMixingTransform( transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1") );
			animation["turn_run_left"].AddMixingTransform( transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1") );
		}
		else if( myPlayerId == 0 || myPlayerId == 1 ){
			animation["turn_run"].AddMixingTransform( transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck") );
			animation["turn_run_left"].AddMixingTransform( transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck") );
		}
		else if( myPlayerId == 2 ){
			animation["turn_run"].AddMixingTransform( transform.Find("Browni_Pelvis/Browni_Spine1/Browni_Spine2/Browni_Spine3/Browni_Chest/Browni_Neck1") );
			animation["turn_run_left"].AddMixingTransform( transform.Find("Browni_Pelvis/Browni_Spine1/Browni_Spine2/Browni_Spine3/Browni_Chest/Browni_Neck1") );
		}
		else if( myPlayerId == 3 ){
			animation["turn_run"].AddMixingTransform( transform.Find("Browni_Pelvis/Browni_Spine1/Browni_Spine2/Browni_Spine3/Browni_Chest/Browni_Neck1") );
			animation["turn_run_left"].AddMixingTransform( transform.Find("Browni_Pelvis/Browni_Spine1/Browni_Spine2/Browni_Spine3/Browni_Chest/Browni_Neck1") );
		}
		else{
			DebugX.Warning("[ERROR] no turn run animation!!!",null);
		}
	}

	public void Reset()
	{
		StopCoroutine("Wait_TurnRun");
		_isTurnRun = true;
		_state = eState.IDLE;
	}

	public void SetState(eState state)
	{
		_state = state;
	}

	public eState State
	{
		get{return _state;}
		set{_state = value;}
	}

	void Update () 
	{
		UpdateAnimation();
	}

	void UpdateAnimation()
	{
		// While dead no new turn coroutine starts, and the flag is cleared again each frame.
		if( _player.IsDead() ){
			_isTurnRun = false;
			return;
		}

		if( _isTurnRun ){
			_isTurnRun = false;

			StartCoroutine("Wait_TurnRun");
		}

		// stand, wiat...
		if( _state == eState.IDLE ){
			animation.Play("idle");
		}
		else if( _state == eState.SLIDE ){	// slide
			animation.Play("slide");
		}
		else if( _state == eState.RUN ){	// run
			animation.Play("run");
		}
		else if( _state == eState.RIDE_DRAGON ){	// ride the dragon...
			animation.Play("idle");
		}
		else if( _state == eState.DEAD ){	// dead..
			animation.Play("idle");
		}
		else if( _state == eState.JUMP ){	// jump
			animation.Play("jump");
		}


		// Stopping these outside RUN keeps a turn overlay from playing during idle, jump or slide.
		if( _state != eState.RUN ){
			animation.Stop("run");
			animation.Stop("turn_run");
			animation.Stop("turn_run_left");
		}
	}

	IEnumerator Wait_TurnRun()
	{
		// Random.Range on ints excludes the upper bound, so the wait is 3, 4 or 5 seconds; the
		// roll below gives turn_run on 0 to 4, and on 5 to 9 turn_run_left unless
		// Global.selectPlayer is 2.
		int randNum = Random.Range(3,6);	// 3 ~ 5 sec
		yield return new WaitForSeconds(randNum);

		randNum = Random.Range(0,10);
		if( randNum >= 0 && randNum < 5 ){
			animation.Play("turn_run");
		}
		else if( Global.selectPlayer == 2 ){
			animation.Play("turn_run");
		}
		else{
			animation.Play("turn_run_left");
		}

		_isTurnRun = true;
	}
}
