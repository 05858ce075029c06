/*
 * Drives the scripted tutorial as a step counter advanced by the player's run distance.
 * Tutorial_Update compares Global.player's run distance with the threshold for the current step.
 * When that threshold is reached, it queues fixed tutorial blocks in Global.levelMaker, advances
 * the step, resets the run distance and starts a timed message. Reset, run at Start, rebuilds the
 * thresholds and steps back one stage. Everything runs only while _isTutorialStart is set, which
 * follows the saved tutorial flags.
 */
using UnityEngine;
using System.Collections;

public class TutorialController : MonoBehaviour {
	
	/// <summary>
	/// Message objects indexed by the coroutines below, which use indices up to 9, so the array
	/// needs at least ten entries.
	/// </summary>
	public GameObject[] 	gui_Tutorials;
	
	private bool			_isTutorialStart = false;
	private int				_tutorialCount = 0;
	private int				_meter = 0;

	/// <summary>
	/// Run distance needed to trigger each step, indexed by _tutorialCount; Reset fills only slots
	/// 0–6.
	/// </summary>
	private int[]			_tutorial_meters = new int[10];

	private void Awake()
	{
		// Registers in Awake so Global.tutorialController is set before any Start runs.
		Global.tutorialController = this;
	}

	private void Start()
	{
		Reset();
	}

	public void Reset()
	{
		DebugX.Log("[TutorialController] Reset()");

		// Steps back one stage so the most recently triggered stage fires again after a restart;
		// for example, a count of 3 becomes 2. The count is clamped at 0.
		_tutorialCount--;
		if(_tutorialCount < 0)	_tutorialCount = 0;
		
		_meter = 0;
		
		// Rebuilt on every Reset so that a threshold shortened by an earlier Reset returns to its
		// full value.
		_tutorial_meters[0] = 30;
		_tutorial_meters[1] = 112;
		_tutorial_meters[2] = 136;
		_tutorial_meters[3] = 136;
		_tutorial_meters[4] = 136;
		_tutorial_meters[5] = 328;		
		_tutorial_meters[6] = 30;

		// Lets the replayed stage trigger after only 30; for example, a count of 2 lowers slot 2
		// from 136 to 30.
		_tutorial_meters[_tutorialCount] = 30;

		_isTutorialStart = false;
		// The tutorial runs if it was never completed or if the start flag is 1.
		if(GameRecord.Instance.IsTutorialComplete == 0 || GameRecord.Instance.IsTutorialStart == 1)
			_isTutorialStart = true;
	}

	public void TutorialComplete()
	{
		DebugX.Log("[TutorialController] TutorialComplete ()");

		// Saves start as 0 and complete as 1, so a later Reset leaves the tutorial off unless the
		// start flag is set again.
		_tutorialCount = 0;
		_isTutorialStart = false;
		Global.player.ResetRunDistance();
		Global.player.ResetScore();
		GameRecord.Instance.IsTutorialStart = 0;
		GameRecord.Instance.IsTutorialComplete = 1;
	}

	public bool IsTutorialStart()
	{
		return _isTutorialStart;
	}

	//튜토리얼을 다음단계로 넘어간다
	public void NextTutorial()
	{
		// Ignored while the tutorial is not running; the same guard applies to SetTutorialCount.
		if(!_isTutorialStart) return;

		_tutorialCount++;
		Global.player.ResetRunDistance();
	}

	//튜토리얼을 특정 단계로 넘어간다
	public void SetTutorialCount( int x )
	{
		if(!_isTutorialStart) return;
		
		_tutorialCount = x;
		Global.player.ResetRunDistance();

		DebugX.Log("[TutorialController] SetTutorialCount () = " + x);
	}

	//모든 튜토리얼 메세지 끄기
	private void Hide_AllTutorialMessage()
	{
		foreach(GameObject tut_msg in gui_Tutorials)
			NGUITools.SetActive(tut_msg, false);
	}

	//업데이트
	public void Tutorial_Update()
	{
		if(!_isTutorialStart) return;

		_meter = Global.player.GetRunDistance();

		//TUTORIAL 1
		if(_meter >= _tutorial_meters[0] && _tutorialCount == 0) {
			//점프 아이템
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_TUTOR_JUMP );
			// The first stage queues three jump blocks in a row.
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_TUTOR_JUMP );
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_TUTOR_JUMP );
			
			// Each stage resets the run distance, so the next threshold counts from here; for
			// example, stage 2 fires 112 further on.
			_tutorialCount ++;
			Global.player.ResetRunDistance();
			// Coroutines are started by name, so renaming a Wait_ method breaks the call at run
			// time rather than at compile time.
			StartCoroutine("Wait_JumpMessage");
		}
		//TUTORIAL 2
		else if(_meter >= _tutorial_meters[1] && _tutorialCount == 1) {
			//좌회전 아이템
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_TUTOR_TURN_LEFT );
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_EMPTY );
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_EMPTY );
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_TUTOR_TURN_LEFT );
			
			_tutorialCount ++;
			Global.player.ResetRunDistance();
			StartCoroutine("Wait_TurnLeftMessage");
		}
		//TUTORIAL 3
		else if(_meter >= _tutorial_meters[2] && _tutorialCount == 2) {
			//우회전 아이템
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_TUTOR_TURN_RIGHT );
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_EMPTY );
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_EMPTY );
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_TUTOR_TURN_RIGHT );
			
			_tutorialCount ++;
			Global.player.ResetRunDistance();
			StartCoroutine("Wait_TurnRightMessage");
		}
		//TUTORIAL 4
		else if(_meter >= _tutorial_meters[3] && _tutorialCount == 3) {
			//틸트 아이템
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_TUTOR_TILT_LEFT );
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_EMPTY );
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_TUTOR_TILT_RIGHT );
			Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_EMPTY );
			
			_tutorialCount ++;
			Global.player.ResetRunDistance();
			StartCoroutine("Wait_TiltMessage");
		}
		//TUTORIAL 5
		else if(_meter >= _tutorial_meters[4] && _tutorialCount == 4) {
			//스타 아이템
			for(int i = 0; i < 16; i++) {
				// Queues sixteen star blocks in a row.
				Global.levelMaker.Add_FixedBlock( Platform.BlockType.BT_TUTOR_COLLECT_STAR );
			}
			
			_tutorialCount ++;
			Global.player.ResetRunDistance();
			StartCoroutine("Wait_CollectStarMessage");
		}
		else if(_meter >= _tutorial_meters[5] && _tutorialCount == 5) {
			// Jumps past step 6, whose branch does nothing, so the next update completes the
			// tutorial.
			_tutorialCount = 7;
			Global.player.ResetRunDistance();
		}
		else if(_tutorialCount == 6) {
		}
		else if(_tutorialCount == 7) {
			// TutorialComplete clears _isTutorialStart, so later updates return at the top and
			// this branch runs once.
			TutorialComplete();
			StartCoroutine("Wait_GameStartMessage");
		}
	}

	//------------------------------------------------------------------------------

	private IEnumerator Wait_JumpMessage()
	{
		// Hides every message first so only this one shows. An earlier coroutine still hides its
		// own object when its wait ends.
		Hide_AllTutorialMessage();

		NGUITools.SetActive(gui_Tutorials[0], true);
		yield return new WaitForSeconds(3f);
		NGUITools.SetActive(gui_Tutorials[0], false);
	}

	private IEnumerator Wait_TurnLeftMessage()
	{
		Hide_AllTutorialMessage();
		
		NGUITools.SetActive(gui_Tutorials[2], true);
		yield return new WaitForSeconds(3f);
		NGUITools.SetActive(gui_Tutorials[2], false);
	}

	/// <summary>
	/// Shows a shorter one-second hint, started through the public TurnLeftInput_Message.
	/// </summary>
	private IEnumerator Wait_TurnLeftInput_Message()
	{
		Hide_AllTutorialMessage();
		NGUITools.SetActive(gui_Tutorials[3], true);
		yield return new WaitForSeconds(1f);
		NGUITools.SetActive(gui_Tutorials[3], false);
	}
	
	public void TurnLeftInput_Message()
	{
		StartCoroutine("Wait_TurnLeftInput_Message");
	}

	private IEnumerator Wait_TurnRightMessage()
	{
		Hide_AllTutorialMessage();
		
		NGUITools.SetActive(gui_Tutorials[4], true);
		yield return new WaitForSeconds(3f);
		NGUITools.SetActive(gui_Tutorials[4], false);
	}

	private IEnumerator Wait_TurnRightInput_Message()
	{
		Hide_AllTutorialMessage();
		NGUITools.SetActive(gui_Tutorials[5], true);
		yield return new WaitForSeconds(1f);
		NGUITools.SetActive(gui_Tutorials[5], false);
	}
	
	public void TurnRightInput_Message()
	{
		StartCoroutine("Wait_TurnRightInput_Message");
	}
	
	private IEnumerator Wait_TiltMessage()
	{
		Hide_AllTutorialMessage();
		
		NGUITools.SetActive(gui_Tutorials[6], true);
		yield return new WaitForSeconds(3f);
		NGUITools.SetActive(gui_Tutorials[6], false);
	}
	
	private IEnumerator Wait_CollectStarMessage()
	{
		Hide_AllTutorialMessage();
		
		// The star message uses index 9, and the game start message uses index 8.
		NGUITools.SetActive(gui_Tutorials[9], true);
		yield return new WaitForSeconds(3f);
		NGUITools.SetActive(gui_Tutorials[9], false);
	}

	private IEnumerator Wait_GameStartMessage()
	{
		Hide_AllTutorialMessage();
		
		NGUITools.SetActive(gui_Tutorials[8], true);
		yield return new WaitForSeconds(3f);
		NGUITools.SetActive(gui_Tutorials[8], false);
	}

}
