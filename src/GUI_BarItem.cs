using UnityEngine;
using System.Collections;

/// <summary>
/// A friend row; friend_id is kept for the invite popup.
/// </summary>
public class GUI_BarItem : MonoBehaviour {
	
	public string friend_id;

	#region REGION_Unity
	
	void Start () {
		
	}
	
	#endregion
	
	
	public void Load_ProfileIcon(string url)
	{
		StartCoroutine( WWW_ProfileIcon(url) );
	}
	
	private IEnumerator WWW_ProfileIcon(string url)
	{
		// The texture is set after the download ends even if the request failed.
		WWW bmp = new WWW (url);
		yield return bmp;
		UITexture icon = this.gameObject.GetComponent<UITexture>();
		icon.mainTexture = bmp.texture;
	}

	private void OnClick()
	{
		Global.soundManager.PlayEffect(Global.soundManager.buttonSound);
		
		string goName = this.gameObject.name;
		if(Debug.isDebugBuild) Debug.Log("OnClick () name = " + goName);
		
		//체크하면 초대
		if(goName == "Toggle_Invite") {
			UIToggle toggle = this.gameObject.GetComponent<UIToggle>();
			Global.selectToggle = toggle;
			// The toggle has already flipped its value when this runs, so false here means a ticked
			// (invitable) box was clicked; the confirm popup decides the result.
			if(!toggle.value) {
				GameObject go = Global.popUpController.popUp_InviteConfirm;
				Global.nguiController.Push(go, false);
				Global.selectFriendId = friend_id;
			}
			else {
				// Checking an invited friend again is undone at once, so the box stays off.
				toggle.value = false;
			}
		}
		//선물체크하면 받음
		if(goName == "Toggle (Heart)") {
			UIToggle toggle = this.gameObject.GetComponent<UIToggle>();
			Global.selectToggle = toggle;
			if(!toggle.value) {
				GameObject go = Global.popUpController.popUp_ReceiveHeart;
				Global.nguiController.Push(go, false);
			}
		}
	}
}
