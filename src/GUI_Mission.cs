using UnityEngine;

/// <summary>
/// Mission panel buttons; the tab buttons only tell the UI controller which tab to show.
/// </summary>
public class GUI_Mission : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	
	}

	void OnClick()
	{
		Global.soundManager.PlayEffect(Global.soundManager.buttonSound);

		string oname = gameObject.name;
		//확인용 로그 출력
		if ( Debug.isDebugBuild )
		{
			Debug.Log("OnClick () name = " + oname + "");
		}
		
		if( oname == "Button_Back" )
		{ 
			// Uses the global controller rather than finding one on enable.
			Global.nguiController.Pop();	
		}
		else if( oname == "Button_Mission1" )
		{ 
			Global.gameUIController.onSelect_MissionTab_Day();
		}
		else if( oname == "Button_Mission2" )
		{ 
			Global.gameUIController.onSelect_MissionTab_Week();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
