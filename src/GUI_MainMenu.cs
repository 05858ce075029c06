/*
 * Routes main-menu button clicks by GameObject name to screen changes on the NguiController, which
 * is looked up by name whenever this component is enabled. Most branches push a screen taken from
 * Global.gameUIController, choosing between two variants by GameConstant.FOR_KAKAO where two
 * exist. Button_Back pops instead.
 */
using UnityEngine;

public class GUI_MainMenu : MonoBehaviour {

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
		else if( oname == "Button_Life" )
		{ 
			if (GameConstant.FOR_KAKAO == 1)
			{
				GameObject gui = Global.gameUIController.gui_BuyCoin_Kakao;
				nguiController.Push(gui,true);
			}
			else
			{
				GameObject gui = Global.gameUIController.gui_BuyCoin;
				nguiController.Push(gui,true);
			}

			Global.gameUIController.onSelect_LifeTab();
		}
		else if( oname == "Button_Friend" )
		{
			// On Android the invite screen is pushed without consulting KakaoFriends. Elsewhere it
			// is pushed only when friends are already present; otherwise
			// Global.kakaoController.Friends() is called and nothing is pushed here.
			if (Application.platform == RuntimePlatform.Android)
			{
				GameObject gui = Global.gameUIController.gui_InviteFriend;
				nguiController.Push(gui,true);
				return;
			}

			
			if( KakaoFriends.Instance.hasFriends() )
			{
				GameObject gui = Global.gameUIController.gui_InviteFriend;
				nguiController.Push(gui,true);
			}
			else
			{
				Global.kakaoController.Friends();
			}
		}
		else if( oname == "Button_Mail" )
		{ 
			GameObject gui = Global.gameUIController.gui_Mail;
			nguiController.Push(gui,true);
		}
		else if( oname == "Button_Mission" )
		{ 
			GameObject gui = Global.gameUIController.gui_Mission_Kakao;
			nguiController.Push(gui,true);	
		}
		else if( oname == "Button_Config" )
		{ 
			if (GameConstant.FOR_KAKAO == 1)
			{
				GameObject gui = Global.gameUIController.gui_GameConfig_Kakao;
				nguiController.Push(gui,true);
			}
			else
			{
				GameObject gui = Global.gameUIController.gui_GameConfig;
				nguiController.Push(gui,true);
			}
		}
		else if( oname == "Button_PresentBox" )
		{

			// With FOR_KAKAO set to 1, the present box does nothing. Otherwise the screen is
			// pushed only while PresentBoxManager reports _isPresentTime, and OpenPresent runs
			// after the push.
			if (GameConstant.FOR_KAKAO == 1)
			{
				return;
			}
			else
			{
				GameObject presentManager = GameObject.Find("PresentBoxManager");//뜰때는 enable된 것만 체크할 수 있다.
				PresentBoxManager presentBoxManager = presentManager.GetComponent<PresentBoxManager>();
				if(presentBoxManager._isPresentTime)
				{
					GameObject gui = Global.gameUIController.gui_PresentBox;
					nguiController.Push(gui,true);

					presentBoxManager.OpenPresent();//뜰때는 enable된 것만 체크할 수 있다.
				}
			}
		}
	}
}
