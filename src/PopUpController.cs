using UnityEngine;

/// <summary>
/// The confirm popups. A popup opens over the screen that asks (which stays visible); its Yes
/// button runs the delegate that the asking screen set, and that delegate closes it.
/// </summary>
public class PopUpController : MonoBehaviour
{
	public delegate void OnButton();
	public OnButton _delegate_OnButtonYes;

	public GameObject popUp_CoinConfirm;
	public GameObject popUp_CandyConfirm;
	public GameObject popUp_HeartConfirm;
	public GameObject popUp_InviteConfirm;
	public GameObject popUp_ReceiveHeart;
	public GameObject popUp_InviteFinished;

	void Awake()
	{
		Global.popUpController = this;
	}

	public void Open(GameObject popUp)
	{
		Global.nguiController.Push(popUp, false);
	}

	public void Close()
	{
		Global.nguiController.Pop();
	}

	public void OnButton_Yes()
	{
		DebugX.Log("[PopUpController] OnButton_Yes()");
		_delegate_OnButtonYes();
	}
}
