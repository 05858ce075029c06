/*
 * Binds debug cheat checkboxes and the config panel's back and reset buttons to GameRecord.
 * OnEnable sets each checkbox's startsActive from the saved flag, with instant tween, so the box
 * appears in its stored state without animating. OnClick writes the toggle's value back as 1 or 0.
 * Start caches the NguiController by scene name for the back button.
 */
using UnityEngine;

public class GUI_GameCheat : MonoBehaviour {

	NguiController nguiController;
	
	// Use this for initialization
	void Start () {
		GameObject nguiGO = GameObject.Find ("NguiController");
		nguiController = nguiGO.GetComponent<NguiController>();
	}
	
	void OnEnable()
	{			
		string btnName = this.gameObject.name;

		if(btnName == "Checkbox_Super") {
			UIToggle toggle = GetComponent<UIToggle>();
			toggle.instantTween = true;

			if(GameRecord.Instance.Cheat_SuperMode == 1) {
				toggle.startsActive = true;
			}
			else {
				toggle.startsActive = false;
			}
		}	
		else if(btnName == "Checkbox_Ad") {
			UIToggle toggle = GetComponent<UIToggle>();
			toggle.instantTween = true;
			
			if(GameRecord.Instance.Cheat_ShowAd == 1) {
				toggle.startsActive = true;
			}
			else {
				toggle.startsActive = false;
			}
		}	
	}
	
	void OnClick ()
	{
		Global.soundManager.PlayEffect (Global.soundManager.buttonSound);
		
		string btnName = this.gameObject.name;
		DebugX.Log("OnClick ()  name = " + btnName);
		
		//------------------------
		// GAME CONFIG PANEL
		//------------------------
		if(btnName == "Button_Back") {
			nguiController.Pop();
		}
		
		// Reset Data
		else if(btnName == "Button_ResetData") {	
			// Clears the saved record through GameRecord.Reset. Nothing on this panel is refreshed
			// afterwards.
			GameRecord.Instance.Reset ();
		}

		else if(btnName == "Checkbox_Super") {			
			UIToggle toggle = GetComponent<UIToggle>();
			// Checked maps to 1 and unchecked to 0, the same encoding OnEnable reads back.
			bool isChecked = toggle.value;
			if(isChecked) {
				GameRecord.Instance.Cheat_SuperMode = 1;
			}
			else {
				GameRecord.Instance.Cheat_SuperMode = 0;
			}
		}	
		else if(btnName == "Checkbox_Ad") {			
			UIToggle toggle = GetComponent<UIToggle>();
			bool isChecked = toggle.value;
			
			if(isChecked) {
				GameRecord.Instance.Cheat_ShowAd = 1;
			}
			else {
				GameRecord.Instance.Cheat_ShowAd = 0;
			}
		}


	}
}
