using UnityEngine;
using System.Collections;

/// <summary>
/// The game flow: title (plain) or ranking lobby (Kakao), character select, the run, continue and
/// the result.
/// </summary>
public class GameController : MonoBehaviour
{
	public enum eGameState { Title, Idle, Play, GameOver }

	/// <summary>
	/// Ad continues this run; the continue popup hides its ad button from 3 on.
	/// </summary>
	public int _rewardAd_ContinueCount = 0;
	/// <summary>
	/// Set while a continue is being paid for, so the popup's countdown stands still.
	/// </summary>
	public bool _isStopContinueCount = false;

	private eGameState _state = eGameState.Title;
	private int _continueCount = 0;

	#region REGION_Unity

	void Awake()
	{
		Global.gameController = this;
	}

	void Start()
	{
		StartCoroutine(Wait_FirstTitle());
	}

	/// <summary>
	/// Waits one frame, so every object of the scene (the level and the player) has run its Start.
	/// </summary>
	IEnumerator Wait_FirstTitle()
	{
		yield return null;

		GoTo_Title();
	}

	void Update()
	{
		// Plain title: a tap opens character select. The state stays Idle while select is open, and
		// the title seen again after Back takes the next tap.
		if(GameConstant.FOR_KAKAO == 0 && (_state == eGameState.Title || _state == eGameState.Idle)
			&& Global.gameUIController.gui_GameTitle.activeInHierarchy && Input.GetMouseButtonDown(0))
		{
			Global.nguiController.Push(Global.gameUIController.gui_SelectPlayer, true);
			changeState(eGameState.Idle);
		}

		// The device back key on the title or lobby asks whether to quit; no other screen shows them.
		GameObject home = GameConstant.FOR_KAKAO == 1 ? Global.gameUIController.gui_GameRank_Kakao : Global.gameUIController.gui_GameTitle;
		if(home.activeInHierarchy && Input.GetKeyDown(KeyCode.Escape))
			Global.nguiController.Push(Global.gameUIController.gui_Alert_GameQuit, false);
	}

	#endregion

	#region State

	public void changeState(eGameState state)
	{
		DebugX.Log("[GameController] changeState() " + _state + " -> " + state);
		_state = state;

		// The run has begun: the intro camera stops replaying its clip, whose events would start
		// the run again (2 plays no clip).
		if(_state == eGameState.Play)
			Global.introCamera.GetComponent<IntroCamera>().SetCameraState(2);
	}

	public eGameState GetState()
	{
		return _state;
	}

	#endregion

	#region Flow

	/// <summary>
	/// Clears the run and shows the title (plain) or the ranking lobby (Kakao) with the title
	/// camera and music; the player stands still.
	/// </summary>
	public void GoTo_Title()
	{
		DebugX.Log("[GameController] GoTo_Title()");

		Time.timeScale = 1.0f;
		Global.nguiController.Clear();

		if(GameConstant.FOR_KAKAO == 1)
		{
			// Back from a run, the user's row shows the best score, which the run may have raised.
			// The friend tab filled itself when the lobby first showed.
			if(_state != eGameState.Title)
			{
				UITable_Rank rank = Global.gameUIController.gui_RankTab_Friend.GetComponentsInChildren<UITable_Rank>(true)[0];
				rank.removeItemAll();
				rank.Update_RankItem();
			}
			Global.nguiController.Push(Global.gameUIController.gui_GameRank_Kakao, true);
		}
		else
			Global.nguiController.Push(Global.gameUIController.gui_GameTitle, true);

		Global.levelMaker.Reset();

		Global.player.Reset();
		Global.player.SetStop(true);

		Global.cameraScript._state = SimpleCamera.eState.Title;
		Global.introCamera.GetComponent<IntroCamera>().SetCameraState(0);

		Global.soundManager.PlayMenuBGM();

		ResetContinueCount();
		changeState(eGameState.Title);
	}

	/// <summary>
	/// Kakao restart from the result: the lobby, character select and the ready screen, so Back
	/// and Change Player lead to the screens that open them.
	/// </summary>
	public void GoTo_GameReady()
	{
		GoTo_Title();

		Global.nguiController.Push(Global.gameUIController.gui_GamePlayer_Kakao, true);
		Global.nguiController.Push(Global.gameUIController.gui_GameReady_Kakao, true);
	}

	/// <summary>
	/// A new run through the intro: the intro camera's clip sends onOneJump (the player jumps) and
	/// then onStartRun (the player runs, the HUD opens and the state becomes Play).
	/// </summary>
	public void GameStart()
	{
		DebugX.Log("[GameController] GameStart()");

		Reset_Run();
		Global.nguiController.Push(Global.gameUIController.gui_GamePlay, true);

		// The player waits at the start until the intro's jump.
		Global.player.SetStop(true);

		Global.cameraScript._state = SimpleCamera.eState.Intro;
		Global.introCamera.GetComponent<IntroCamera>().SetCameraState(1);
	}

	/// <summary>
	/// A new run at once, without the intro clip.
	/// </summary>
	public void GameRestart()
	{
		DebugX.Log("[GameController] GameRestart()");

		Reset_Run();

		// The camera takes the runner again (it may be another character) and then follows.
		Global.cameraScript._state = SimpleCamera.eState.Intro;

		Global.player.onStartRun();
	}

	private void Reset_Run()
	{
		Time.timeScale = 1.0f;
		Global.nguiController.Clear();

		Global.levelMaker.Reset();
		Global.player.Reset();
		Global.tutorialController.Reset();

		ResetContinueCount();
		GameRecord.Instance.TotalGamePlay++;

		Global.soundManager.PlayGameBGM();
	}

	/// <summary>
	/// Continues the run after the continue popup was paid for; the next continue costs more.
	/// </summary>
	public void GameContinue()
	{
		DebugX.Log("[GameController] GameContinue()");

		_continueCount++;
		_isStopContinueCount = false;

		Global.player.ContinueStart();
	}

	/// <summary>
	/// The result screen, after the records are saved.
	/// </summary>
	public void GoTo_GameResult()
	{
		DebugX.Log("[GameController] GoTo_GameResult()");

		Global.player.StartCoroutine("Wait_ShowGameOver");
	}

	#endregion

	#region Continue

	public void ResetContinueCount()
	{
		_continueCount = 0;
		_rewardAd_ContinueCount = 0;
		_isStopContinueCount = false;
	}

	/// <summary>
	/// Candy for the next continue: 1, then 2, 4, 8 ... within one run.
	/// </summary>
	public int GetContinueCandyCount()
	{
		return 1 << _continueCount;
	}

	#endregion
}
