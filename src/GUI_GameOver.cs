/*
 * Handles the game-over screen's buttons by GameObject name. The panel replays its TweenPosition
 * from the start each time it is enabled. Restart goes to the ready flow in the Kakao build and
 * pushes character select otherwise. The menu, coin, candy and ranking buttons open overlays
 * without leaving this screen, with the shop opening on the matching tab.
 */
using UnityEngine;

public class GUI_GameOver : MonoBehaviour {

	public GameObject gui_title;	
	public GameObject gui_gamePlay;
	public GameObject gui_playerSelect;
	public TweenPosition _tweenPosition;
	
	NguiController nguiController;
	
	// Use this for initialization
	void Start () {
		GameObject nguiGO = GameObject.Find ("NguiController");
		nguiController = nguiGO.GetComponent<NguiController>();
	}
	
	void OnEnable () {
		if(gameObject.name == "Panel")		
		{
			TweenPosition t = GetComponent<TweenPosition>();
			t.ResetToBeginning();
			t.Play(true);
		}
	}
	
	void OnClick ()
	{
		Global.soundManager.PlayEffect (Global.soundManager.buttonSound);
		
		string btnName = this.gameObject.name;
		DebugX.Log("OnClick ()  name = " + btnName);
		
		// Restart
		if(btnName == "Button_Restart"){
			if(GameConstant.FOR_KAKAO == 1) {
				Global.gameController.GoTo_GameReady();
			}
			else {
				GameObject go = Global.gameUIController.gui_SelectPlayer;
				nguiController.Push (go, false);
			}
		}	
		// Home - Goto Start UI
		else if(btnName == "Button_Home"){
			Global.gameController.GoTo_Title();
		}
		else if(btnName == "Button_Menu")
		{
			nguiController.Push(Global.gameUIController.gui_GameMenu, false);
			_tweenPosition.ResetToBeginning ();	
			_tweenPosition.Play(true);
		}
		else if(btnName == "Button_Coin") {
			nguiController.Push(Global.gameUIController.gui_BuyCoin, false);
			Global.gameUIController.onSelect_CoinTab();
		}
		else if(btnName == "Button_Candy") {
			nguiController.Push(Global.gameUIController.gui_BuyCoin, false);
			Global.gameUIController.onSelect_CandyTab();
		}
		else if(btnName == "Button_Ranking") {	
			// The leaderboard opens only for a signed-in social user; otherwise the tap only plays
			// the sound.
			if(Social.localUser.authenticated) {
				Social.ShowLeaderboardUI();			
			}
		}
	}
}
