/*
 * Handles clicks on the buttons of shared confirmation popups. The same script sits on each
 * button, and OnClick branches on the button GameObject's name. Start caches the NguiController
 * and GameUIController by scene name, so both objects must exist before any click arrives. Most
 * branches close the popup by popping the NGUI stack. The coin, candy and heart confirms hand
 * control to Global.popUpController, and the out-of-coin and out-of-candy answers replace the
 * alert with the shop opened on the matching tab.
 */
using UnityEngine;

public class GUI_Alert : MonoBehaviour {

	public UILabel _label_Title1;
	private NguiController nguiController;
	private GameUIController gameUIController;
	
	// Use this for initialization
	void Start () {
		GameObject nguiGO = GameObject.Find ("NguiController");
		nguiController = nguiGO.GetComponent<NguiController>();
		
		GameObject gameUIGO = GameObject.Find ("GameUIController");
		gameUIController = gameUIGO.GetComponent<GameUIController>();
	}
	
	void OnEnable () {		
	}

	void OnClick ()
	{
		Global.soundManager.PlayEffect (Global.soundManager.buttonSound);
		
		string btnName = this.gameObject.name;
		DebugX.Log("OnClick () = " + btnName);
		
		// Default Alert
		if(btnName == "Button_No" || btnName == "Button_Ok")
		{
			nguiController.Pop();
			// Sets time scale back to 1, so gameplay runs after this alert closes whatever the
			// scale was before.
			Time.timeScale = 1.0f;
		}
		
		// Coin Charge
		else if(btnName == "Button_Yes (CoinConfirm)")
		{
			Global.popUpController.OnButton_Yes();
		}
		else if(btnName == "Button_No (CoinConfirm)")
		{
			nguiController.Pop();
		}	
		
		// Candy Charge
		else if(btnName == "Button_Yes (CandyConfirm)")
		{
			Global.popUpController.OnButton_Yes();
		}
		else if(btnName == "Button_No (CandyConfirm)")
		{
			nguiController.Pop();
		}
		
		// Heart
		else if(btnName == "Button_Yes (HeartConfirm)")
		{
			Global.popUpController.OnButton_Yes();
		}
		else if(btnName == "Button_No (HeartConfirm)")
		{
			nguiController.Pop();
		}

		// Invite
		else if(btnName == "Button_Yes (InviteConfirm)")
		{
			nguiController.Pop();
			Global.kakaoController.SendInviteMessage_ToFriend("강아지 달리기 게임으로 초대합니다~", Global.selectFriendId);
		}
		else if(btnName == "Button_No (InviteConfirm)")
		{
			nguiController.Pop();
			// Declining the invite sets the shared selected toggle back to true.
			Global.selectToggle.value = true;

		}		
		else if(btnName == "Button_Ok (InviteFinished)")
		{
			nguiController.Pop();
		}		
		
		// Heart
		else if(btnName == "Button_Yes (ReceiveHeart)")
		{
			nguiController.Pop();
		}
		else if(btnName == "Button_No (ReceiveHeart)")
		{
			nguiController.Pop();
			Global.selectToggle.value = true;
		}
		
		// Out of Candy
		else if(btnName == "Button_Yes (candy)")
		{
			// The alert is popped first so the shop takes its place on the stack. The tab is
			// chosen only after the shop has been pushed.
			nguiController.Pop();
			if(GameConstant.FOR_KAKAO == 1) {
				nguiController.Push(gameUIController.gui_BuyCoin_Kakao, true);
				gameUIController.onSelect_CandyTab();
			}
			else {
				nguiController.Push(gameUIController.gui_BuyCoin, true);
				gameUIController.onSelect_CandyTab();
			}
		}
		else if(btnName == "Button_Yes (coin)")
		{
			nguiController.Pop();
			if(GameConstant.FOR_KAKAO == 1) {
				nguiController.Push(gameUIController.gui_BuyCoin_Kakao, true);
				gameUIController.onSelect_CoinTab();
			}
			else  {
				nguiController.Push(gameUIController.gui_BuyCoin, true);
				gameUIController.onSelect_CoinTab();
			}
		}
		else if(btnName == "Button_Yes (game_quit)")
		{
			// Ends the process at once, skipping Unity's normal shutdown.
			System.Diagnostics.Process.GetCurrentProcess().Kill();
		}
	}
	

}
