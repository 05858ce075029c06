/*
 * On each click plays the button sound and, when the object is named Button_Back, pops the current
 * screen.
 */
using UnityEngine;

public class GUI_Friend : MonoBehaviour {

	#region REGION_Unity
	
	void Start () {
		
	}
	
	#endregion

	private void OnClick()
	{
		Global.soundManager.PlayEffect(Global.soundManager.buttonSound);
		string goName = this.gameObject.name;
		if(Debug.isDebugBuild) Debug.Log("OnClick () name = " + goName);

		if(goName == "Button_Back")	{
			Global.nguiController.Pop();
		}
	}
}
