/*
 * Sets a settings checkbox's shown state from the saved game record each time its object is
 * enabled. The object's name picks which record field to read (music, sound, tutorial or push). A
 * value above zero shows as ticked, and zero or below shows as unticked.
 */
using UnityEngine;

public class CheckboxGUI_Config : MonoBehaviour {

	void OnEnable () {
		string goName = this.gameObject.name;

		if(goName == "Checkbox_Music") {
			UIToggle toggle = this.GetComponent<UIToggle>();
			// Makes the toggle jump to the loaded state instead of animating to it.
			toggle.instantTween = true;
			float mValue = GameRecord.Instance.IsMusic;
			if(mValue > 0) toggle.value = true;
			else toggle.value = false;
		}
		if(goName == "Checkbox_Sound") {
			UIToggle toggle = this.GetComponent<UIToggle>();
			toggle.instantTween = true;
			float mValue = GameRecord.Instance.IsSound;
			if(mValue > 0) toggle.value = true;
			else toggle.value = false;
		}
		if(goName == "Checkbox_Tutor") {
			UIToggle toggle = this.GetComponent<UIToggle>();
			toggle.instantTween = true;
			int mValue = GameRecord.Instance.IsTutorialStart;
			if(mValue > 0) toggle.value = true;
			else toggle.value = false;
		}
		if(goName == "Checkbox_Push") {
			UIToggle toggle = this.GetComponent<UIToggle>();
			toggle.instantTween = true;
			int mValue = GameRecord.Instance.IsPushNotify;
			if(mValue > 0) toggle.value = true;
			else toggle.value = false;
		}
	}

}
