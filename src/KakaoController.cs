using UnityEngine;

/// <summary>
/// Kakao sign-in, friends and invites. Made in the "Loading" scene and kept across scene loads;
/// a second one (from "Loading" loaded again after a logout) removes itself.
/// </summary>
public class KakaoController : MonoBehaviour
{
	void Awake()
	{
		if(Global.kakaoController != null && Global.kakaoController != this)
		{
			Destroy(gameObject);
			return;
		}

		DontDestroyOnLoad(gameObject);
		Global.kakaoController = this;
	}

	/// <summary>
	/// Signs in and goes on to the game; a failed sign-in stays on the login screen.
	/// </summary>
	public void Init()
	{
		if(KakaoService.Login())
		{
			DebugX.Log("[KakaoController] Login : " + KakaoLocalUser.Instance.nickName);
			Application.LoadLevel("Game");
		}
		else
		{
			DebugX.Warning("[KakaoController] Login failed");
		}
	}

	public void LogOut()
	{
		DebugX.Log("[KakaoController] LogOut()");
		KakaoService.Logout();
		Application.LoadLevel("Loading");
	}

	/// <summary>
	/// Loads the friend list and opens the invite screen.
	/// </summary>
	public void Friends()
	{
		if(KakaoService.LoadFriends())
			Global.nguiController.Push(Global.gameUIController.gui_InviteFriend, true);
		else
			DebugX.Warning("[KakaoController] Friends() no friend list");
	}

	public void SendInviteMessage_ToFriend(string message, string friendId)
	{
		DebugX.Log("[KakaoController] SendInviteMessage_ToFriend() " + friendId);

		if(KakaoService.SendInviteMessage(friendId, message))
			Global.nguiController.Push(Global.popUpController.popUp_InviteFinished, false);
		else
			DebugX.Warning("[KakaoController] invite not sent : " + friendId);
	}
}
