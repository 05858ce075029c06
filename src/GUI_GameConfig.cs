/*
 * Handles the settings panel: each button or checkbox carries this script, and OnClick dispatches
 * on its name. A checkbox click reads the UIToggle's value, applies it to the running audio where
 * relevant and stores it in GameRecord as 1 or 0. The NguiController is looked up again on every
 * OnEnable, so it must exist in the scene whenever the panel appears.
 */
using UnityEngine;

public class GUI_GameConfig : MonoBehaviour {	
	NguiController nguiController;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnEnable()
	{
		GameObject nguiGO = GameObject.Find ("NguiController");
		nguiController = nguiGO.GetComponent<NguiController>();
	}	

	void OnClick ()
	{
		Global.soundManager.PlayEffect (Global.soundManager.buttonSound);
		
		string btnName = gameObject.name;
		
		if(Debug.isDebugBuild) Debug.Log("OnClick () name = " + btnName);
		
		//------------------------
		// GAME CONFIG PANEL
		//------------------------
		if(btnName == "Button_Back") {
			nguiController.Pop();
		}		
		else if(btnName == "Button_LogOut_Kakao") {		// [kakao-logout]	
			nguiController.Pop();
			
			GameObject kakaoGO = GameObject.Find ("KakaoController");
			// The Kakao controller may be absent from the scene, so logout is skipped rather than
			// failing. The panel has already been popped either way.
			if (kakaoGO) {	
				KakaoController kakao = kakaoGO.GetComponent<KakaoController> ();
				kakao.LogOut ();
			}

		}
		else if(btnName == "Button_SignOut") {		
			nguiController.Pop();
		}		

		// Checkbox Music
		else if(btnName == "Checkbox_Music") {
			GameObject soundGO = GameObject.Find ("SoundManager");
			SoundManager sound = soundGO.GetComponent<SoundManager>();
						
			UIToggle checkbox_music = GetComponent<UIToggle>();
			bool isMusic = checkbox_music.value;
			
			if(isMusic) {
				DebugX.Log ("OnClick () = Music On");	
				sound.SetBGMVolume(1);
				GameRecord.Instance.IsMusic = 1;
			}
			else {
				DebugX.Log ("OnClick () = Music Off");
				sound.SetBGMVolume(0);
				GameRecord.Instance.IsMusic = 0;
			}
		}
		// Checkbox - All Sound
		else if(btnName == "Checkbox_Sound") {
			// Sound off mutes both the SoundManager effects and the separate AudioChannels object.
			// Music has its own checkbox and is left as it is.
			GameObject soundGO = GameObject.Find ("SoundManager");
			SoundManager sound = soundGO.GetComponent<SoundManager>();
			
			GameObject aGO = GameObject.Find ("Audio");
			AudioChannels aCh = aGO.GetComponent<AudioChannels>();
						
			UIToggle checkbox_sound = GetComponent<UIToggle>();
			bool isSound = checkbox_sound.value;

			if(isSound) {
				sound.SetEffectVolume(1);
				aCh.SetSoundVolume(1);
				
				GameRecord.Instance.IsSound = 1;	
			}
			else {
				sound.SetEffectVolume(0);
				aCh.SetSoundVolume(0);
				
				GameRecord.Instance.IsSound = 0;
			}
		}	
		// 튜토리얼 보기	
		else if(btnName == "Checkbox_Tutor") {
			UIToggle checkbox_Tutor = GetComponent<UIToggle>();
			bool isTutor = checkbox_Tutor.value;
			
			if(isTutor) {
				GameRecord.Instance.IsTutorialStart = 1;
			}
			else {
				GameRecord.Instance.IsTutorialStart = 0;
			}
			
			// Right after the flag is stored, both the tutorial controller and the level maker are
			// reset.
			Global.tutorialController.Reset ();
			Global.levelMaker.Reset ();
		}		
		// 푸시 알림 받기	
		else if(btnName == "Checkbox_Push") {
			// Only the flag is stored; nothing here schedules or cancels notifications.
			UIToggle checkbox_Push = GetComponent<UIToggle>();
			bool isPush = checkbox_Push.value;

			if(isPush) {
				GameRecord.Instance.IsPushNotify = 1;
			}
			else {
				GameRecord.Instance.IsPushNotify = 0;
			}
		}		

	}
}
