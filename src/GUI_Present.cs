/*
 * Handles clicks on the buttons of a present screen, choosing what to do by the clicked
 * GameObject's name. Back pops the NGUI screen stack and resets the PresentBoxManager. Ad shows a
 * rewarded ad with ad type 0 only when one is ready, then calls SetDouble right after the show
 * call.
 */
using UnityEngine;

public class GUI_Present : MonoBehaviour {
	
	private NguiController nguiController;
	
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// The controller is looked up again on every enable. A scene object named NguiController must
	/// exist by then, or the Pop in OnClick will fail.
	/// </summary>
	void OnEnable() {
		GameObject controller = GameObject.Find("NguiController");
		nguiController = controller.GetComponent<NguiController>();
	}
	
	void OnClick () {
		string clickName = gameObject.name;
		Debug.Log("OnClick () = " + clickName);
		
		if(clickName == "Button_Back") {
			nguiController.Pop();
			
			GameObject presentBox = GameObject.Find("PresentBoxManager");
			PresentBoxManager presentBoxMan = presentBox.GetComponent<PresentBoxManager>();
			presentBoxMan.ResetPresent();
		}
		else if(clickName == "Button_Ad") {
			GameObject uad = GameObject.Find("UnityAdsHelper");
			UnityAdsHelper adsHelper = uad.GetComponent<UnityAdsHelper>();
			if(adsHelper.IsReadyRewardedAd()) {
				adsHelper.SetAdType(0);
				adsHelper.ShowRewardedAd();
				
				GameObject presentBox = GameObject.Find("PresentBoxManager");
				PresentBoxManager presentBoxMan = presentBox.GetComponent<PresentBoxManager>();
				presentBoxMan.SetDouble();
			}
		}
	}
}
