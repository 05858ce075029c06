/*
 * Button handler for the mail screen. It caches the NguiController found by name whenever it is
 * enabled. On a click it plays the button sound, logs the name in debug builds, and pops the
 * screen for both Button_Back and Button_MailAll.
 */
using UnityEngine;

public class GUI_Mail : MonoBehaviour {

	public TweenPosition _tweenPosition;
	private NguiController nguiController;
	
	// Use this for initialization
	void Start()
	{	
	}

	void OnEnable()
	{
		GameObject o_NguiController = GameObject.Find("NguiController");
		nguiController = o_NguiController.GetComponent<NguiController>();	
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
			nguiController.Pop();
		}
		else if( oname == "Button_MailAll" )
		{
			nguiController.Pop();
		}
	}
}
