/*
 * Handles clicks on the agreement and login screen by playing the button sound and then acting on
 * the clicked object's name. The yes button pushes the login screen, taken from the Loading
 * object, onto the NguiController stack. The login button starts KakaoController. Each agreement
 * checkbox asks Loading to refresh its agreement button.
 */
using UnityEngine;

public class GUI_Agreement : MonoBehaviour {

	public TweenPosition _tweenPosition;
	private NguiController nguiController;
	
	#region REGION_Unity
	
	void Start () {
		
	}
	void OnEnable () {
		
	}

	private void OnClick()
	{
		Global.soundManager.PlayEffect(Global.soundManager.buttonSound);
		
		string goName = this.gameObject.name;
		if(Debug.isDebugBuild) Debug.Log("OnClick () name = " + goName);

		//시작
		if(goName == "Button_Yes") {
			GameObject _go = GameObject.Find("Loading");
			Loading loading = _go.GetComponent<Loading>();

			_go = GameObject.Find("NguiController");
			nguiController = _go.GetComponent<NguiController>();
			nguiController.Push( loading.gui_GameLogin, true );
		}
		//로그인 버튼
		else if(goName == "Button_Login") {
			GameObject _go = GameObject.Find("KakaoController");
			KakaoController kakaoController = _go.GetComponent<KakaoController>();
			kakaoController.Init();
		}
		//API사용 동의 체크박스 on
		else if(goName == "Checkbox_Agree1") {
			UIToggle toggle = this.GetComponent<UIToggle>();
			bool isOn = toggle.value;
			// Both branches make the same call, so the refresh runs on every change whether the
			// box was just ticked or unticked.
			if(isOn) {
				//로그인 버튼 활성화
				GameObject _go = GameObject.Find("Loading");
				Loading loading = _go.GetComponent<Loading>();
				loading.Update_AgreementButton();
			}
			else {
				GameObject.Find("Loading").GetComponent<Loading>().Update_AgreementButton();
			}
		}
		//개인정보 취급 방침 동의
		else if(goName == "Checkbox_Agree2") {
			UIToggle toggle = this.GetComponent<UIToggle>();
			bool isOn = toggle.value;
			if(isOn) {
				//로그인 버튼 활성화
				GameObject _go = GameObject.Find("Loading");
				Loading loading = _go.GetComponent<Loading>();
				loading.Update_AgreementButton();
			}
			else {
				GameObject.Find("Loading").GetComponent<Loading>().Update_AgreementButton();
			}
		}

	}
	#endregion
		
}
