using UnityEngine;

/// <summary>
/// The "Loading" scene (Kakao): the agreement screen, then the login screen. Button_Yes shows while
/// both agreements (Checkbox_Agree1 and 2 of the agreement screen) are ticked.
/// </summary>
public class Loading : MonoBehaviour
{
	public GameObject gui_Agreement;
	public GameObject gui_GameLogin;
	public GameObject button_Yes;

	private UIToggle _toggle_Agree1;
	private UIToggle _toggle_Agree2;

	void Start()
	{
		_toggle_Agree1 = Helper.FindChild(gui_Agreement, "Checkbox_Agree1").GetComponent<UIToggle>();
		_toggle_Agree2 = Helper.FindChild(gui_Agreement, "Checkbox_Agree2").GetComponent<UIToggle>();

		Global.nguiController.Push(gui_Agreement, true);
		Update_AgreementButton();
	}

	public void Update_AgreementButton()
	{
		bool isAgree = _toggle_Agree1.value && _toggle_Agree2.value;
		if(button_Yes.activeSelf != isAgree)
			NGUITools.SetActive(button_Yes, isAgree);
	}
}
