/*
 * Handles clicks on the rank screen by playing the button sound and acting on the clicked object's
 * name. Start, life, config and record buttons push a screen from gameUIController onto
 * NguiController, and back pops it. The two rank buttons switch between the friend and all tabs.
 * With FOR_KAKAO equal to 1, the life and config buttons open their Kakao variants.
 */
using UnityEngine;

public class GUI_GameRank : MonoBehaviour {

	public TweenPosition	_tweenPosition;
	private NguiController 	nguiController;

	#region REGION_Unity
	
	void Start () {
		
	}
	/// <summary>
	/// Looks up NguiController again on every enable, so it must exist in the scene before this
	/// screen is shown.
	/// </summary>
	void OnEnable () {
		GameObject _go = GameObject.Find("NguiController");
		nguiController = _go.GetComponent<NguiController>();
	}
	
	#endregion
	
	private void OnClick()
	{
		Global.soundManager.PlayEffect(Global.soundManager.buttonSound);
		
		string goName = this.gameObject.name;
		if(Debug.isDebugBuild) Debug.Log("OnClick () name = " + goName);

		//게임시작
		if(goName == "Button_Start") {
			GameObject _go = Global.gameUIController.gui_GamePlayer_Kakao;
			nguiController.Push( _go, true );
		}

		//뒤로가기
		else if(goName == "Button_Back") {
			nguiController.Pop();
		}

		//랭크 하트선택
		else if(goName == "Checkbox_Heart") {
			UIToggle toggle = this.GetComponent<UIToggle>();
			bool isOn = toggle.value;
			if(isOn) {
				
			}
			else {
				
			}
		}

		//친구 랭킹
		else if(goName == "Button_Rank1") {
			Global.gameUIController.onSelect_RankTab_Friend();
		}
		
		//전체 랭킹
		else if(goName == "Button_Rank2") {
			Global.gameUIController.onSelect_RankTab_All();
		}
		
		//하트 구매창
		else if(goName == "Button_Life") {
			if(GameConstant.FOR_KAKAO == 1)
			{
				GameObject _go = Global.gameUIController.gui_BuyCoin_Kakao;
				nguiController.Push( _go, true );
			}
			else {
				GameObject _go = Global.gameUIController.gui_BuyCoin;
				nguiController.Push( _go, true );
			}
			// Selects the life tab after the push, so the shop opens showing the heart packs.
			Global.gameUIController.onSelect_LifeTab();
		}
		
		//러키 스토어
		else if(goName == "Button_Store") {}
		
		//친구 관리
		else if(goName == "Button_Friend") {}
		
		//쪽지
		else if(goName == "Button_Mail") {}
		
		//임무
		else if(goName == "Button_Mission") {}
		
		//게임정보
		else if(goName == "Button_Config") {
			if(GameConstant.FOR_KAKAO == 1)
			{
				GameObject _go = Global.gameUIController.gui_GameConfig_Kakao;
				nguiController.Push( _go, true );
			}
			else {
				GameObject _go = Global.gameUIController.gui_GameConfig;
				nguiController.Push( _go, true );
			}
		}
		
		//내 전적
		else if(goName == "Button_Record") {
			// Both branches push the same record screen, so FOR_KAKAO makes no difference here.
			if(GameConstant.FOR_KAKAO == 1)
			{
				GameObject _go = Global.gameUIController.gui_GameRecord;
				nguiController.Push( _go, true );
			}
			else {
				GameObject _go = Global.gameUIController.gui_GameRecord;
				nguiController.Push( _go, true );
			}
		}
	}

}
