using UnityEngine;

/// <summary>
/// In-play buttons: pause, resume, restart, back to title, and a debug power-up.
/// </summary>
public class GUI_GamePlay : MonoBehaviour {

	public GameObject gui_pause;
	public GameObject gui_gameStart;

	public GameObject gui_gamePlay;
	public GameObject gui_title;
	
	NguiController nguiController;

	
	// Use this for initialization
	void Start () {
		GameObject nguiGO = GameObject.Find ("NguiController");
		nguiController = nguiGO.GetComponent<NguiController>();	
	}
	
	void OnEnable()
	{
		GameObject nguiGO = GameObject.Find ("NguiController");
		nguiController = nguiGO.GetComponent<NguiController>();	
	}

	void OnClick ()
	{
		Global.soundManager.PlayEffect (Global.soundManager.buttonSound);		
		
		string btnName = this.gameObject.name;
		Debug.Log("OnClick () = " + btnName);
		
		// Pause
		if(btnName == "Button_Pause")
		{
			if(gui_pause)
			{
				nguiController.Push(gui_pause, true);
				// Time is frozen after the pause screen is pushed; Resume and the alert OK button
				// set it back to 1.
				Time.timeScale = 0;
			}
		}
		
		// Resume
		else if(btnName == "Button_Resume")
		{
			nguiController.Pop();
			Time.timeScale = 1.0f;
		}
		
		// Restart
		else if(btnName == "Button_Restart"){
			Restart ();			
		}
		// Main - Goto Start UI
		else if(btnName == "Button_Menu"){
			// GameController's flow does all GoToTitle does and also resets the cameras and music; the
			// Kakao ready screen comes with the lobby and character select under it.
			if(GameConstant.FOR_KAKAO == 1)
				Global.gameController.GoTo_GameReady();
			else
				Global.gameController.GoTo_Title();
		}		
		// Dragon Power
		else if(btnName == "Button_Dragon") {
			// 힘의 마석을 먹었을 때처럼 레벨업 해준다
			PlayerItem playerItem = Global.player.gameObject.GetComponent<PlayerItem>();
			playerItem.onPickUp_Player ();
		}
		// Sound
		else if(btnName == "Button_Sound") {
		}
	}

	void Restart()
	{
		// timeScale is reset before clearing the UI, so a restart from pause does not stay frozen.
		Time.timeScale = 1.0f;	
		nguiController.Clear ();
			
		// 맵 오브젝트 삭제
		Global.levelMaker.Reset ();
		
		Global.player.Reset();
		Global.tutorialController.Reset();
		Global.gameController.ResetContinueCount();
		Global.player.onStartRun ();
	}
	
	void GoToTitle()
	{
		Time.timeScale = 1.0f;
		
		nguiController.Clear();
		
		// Start UI
		if(GameConstant.FOR_KAKAO == 1) {
			GameObject go = Global.gameUIController.gui_GameReady_Kakao;
			nguiController.Push(go, true);
		}
		else {
			nguiController.Push(gui_title, true);
		}
		
		// 맵 오브젝트 삭제
		Global.levelMaker.Reset ();
		
		Global.player.Reset ();
		Global.player.SetStop (true);	
		
		Global.gameController.ResetContinueCount ();
		Global.gameController.changeState( GameController.eGameState.Title );
	}
}
