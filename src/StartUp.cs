/*
 * Sets portrait orientation, no screen sleep and 60 fps, and seeds Random from the current
 * millisecond. It then stores Korean or English as the language and loads the Loading or Game
 * scene depending on a constant.
 */
using System;
using UnityEngine;

public class StartUp : MonoBehaviour
{
	void Awake() {
		Screen.orientation = ScreenOrientation.Portrait;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 60;
		UnityEngine.Random.seed = DateTime.Now.Millisecond;
		string language = Application.systemLanguage.ToString();
		Debug.Log("[StartUp]Language = " + language);
		
		if(language == "Korean") {
			PlayerPrefs.SetString("Language", language);
		}
		else {
			PlayerPrefs.SetString("Language", "English");
		}

		if(GameConstant.FOR_KAKAO == 1) {
			Application.LoadLevel("Loading");
		}
		else {
			Application.LoadLevel("Game");
		}
	}	
}
