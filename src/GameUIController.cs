/*
 * Holds shared static state in Global (current selections and references to the main controllers)
 * and drives the in-game UI through GameUIController. GameUIController registers itself in Global
 * during Awake and looks up the NguiController in Start, then forwards window Push and Pop calls
 * to it. Its tab handlers show one window and hide its siblings, picking the Kakao set of objects
 * when GameConstant.FOR_KAKAO is 1. It counts consecutive star pickups of one type, up to three,
 * and colours three sprites to match. Coroutines slide the distance panel and the dragon button
 * in, hold them, and slide them out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 객체 모음
public static class Global
{
	// Character numbers that play their own sounds: 4 is the cat.
	public static class ePlayer { public const int Cat = 4; }

	/// <summary>
	/// -1 is the value Reset restores, and 0 is the value it restores for the boost and equip
	/// selections.
	/// </summary>
	public static int selectPlayer = -1;
	public static int newSelectEquipItem = -1;
	public static int selectBoostItem = 0; // 선택된 부스터
	public static int selectEquipItem = 0; // 선택된 장비

	/// <summary>
	/// Shared component references; GameUIController fills gameUIController in its own Awake.
	/// </summary>
	public static Player player = null;
	public static PlayerHelper playerHelper = null;
	public static LevelMaker levelMaker = null;
	public static GameUIController gameUIController = null;
	public static PopUpController popUpController = null;
	public static GameController gameController = null;
	public static NguiController nguiController = null;
	public static PrefabLoader prefabLoader = null;
	public static TutorialController tutorialController = null;
	public static WebViewScript webViewController = null;
	public static KakaoController kakaoController = null;
	public static SoundManager soundManager = null;

	public static GameObject mainCamera = null;
	public static SimpleCamera cameraScript = null;
	public static GameObject introCamera = null;

	public static string selectFriendId = null;

	public static UIToggle selectToggle = null;

	/// <summary>
	/// Clears only the player and the three selections; newSelectEquipItem and every controller
	/// reference keep their values.
	/// </summary>
	public static void Reset()
	{
		player = null;

		selectPlayer = -1;

		selectBoostItem = 0;
		selectEquipItem = 0;

	}
}

public class GameUIController : MonoBehaviour
{
	/// <summary>
	/// The star methods index entries 0, 1 and 2, so this array needs at least three sprites.
	/// </summary>
	public UISprite[] _starSprite;

	public GameObject gui_GameTitle;
	public GameObject gui_SelectPlayer;
	public GameObject gui_GameMenu;
	public GameObject gui_GamePlay;
	public GameObject gui_GameContinue;
	public GameObject gui_GameOver;
	public GameObject gui_GamePause;
	public GameObject gui_UpgradeItem;
	public GameObject gui_BuyCoin;
	public GameObject gui_GameConfig;
	public GameObject gui_PresentBox;
	public GameObject gui_GameRecord;
	public GameObject gui_GameCheat;
	public GameObject gui_coinWindow;
	public GameObject gui_candyWindow;

	public GameObject gui_GameRank_Kakao;
	public GameObject gui_GamePlayer_Kakao;
	public GameObject gui_GameReady_Kakao;
	public GameObject gui_GameOver_Kakao;
	public GameObject gui_BuyCoin_Kakao;
	public GameObject gui_Mail;
	public GameObject gui_InviteFriend;
	public GameObject gui_Mission_Kakao;
	public GameObject gui_GameConfig_Kakao;

	public GameObject gui_coinWindow_Kakao;
	public GameObject gui_candyWindow_Kakao;
	public GameObject gui_lifeWindow_Kakao;

	public UILabel gui_GameOver_HiScore_Kakao;
	public UILabel gui_GameOver_Score_Kakao;
	public UILabel gui_GameOver_Coin_Kakao;
	public UILabel gui_GameOver_Distance_Kakao;
	public UILabel gui_GameOver_LevelBonus_Kakao;

	public GUI_SelectPlayer_SetUp	gui_SelectPlayerSetUp_Kakao;

	public GUI_GameReady_SetUp		gui_GameReady_SetUp;

	public GUI_Asset_SetUp		gui_Asset_SetUp;

	public GameObject gui_RankTab_Friend;
	public GameObject gui_RankTab_All;

	public GameObject gui_MissionTab_Day;
	public GameObject gui_MissionTab_Week;

	public GameObject gui_Distance;
	public GameObject gui_panel_Distance;

	public GameObject gui_DragonSkip;
	public GameObject gui_DragonButton;

	public GameObject gui_NewRecord;

	public GUI_SelectPlayer_SetUp		gui_SelectPlayerSetUp;

	public GUI_StoreRef					gui_StoreRef;

	public GameObject					gui_Alert_Candy;
	public GameObject					gui_Alert_Coin;
	public GameObject					gui_Alert_GameQuit;

	public UILabel gui_label_Distance;

	public UILabel gui_Score;
	public UILabel gui_Coin;

	public UILabel gui_GameContinue_Counter;	// 게임이어하기

	public UILabel gui_GameOver_HiScore;
	public UILabel gui_GameOver_Score;
	public UILabel gui_GameOver_Coin;
	public UILabel gui_GameOver_Distance;
	public UILabel gui_GameOver_LevelBonus;

	public LabelGUI_TotalCoin gui_CoinShop_TotalCandy;

	// private
	private int	_starItem_count = 0;
	/// <summary>
	/// Read by onUpdate_StarItem as 1 red, 2 blue, 3 yellow; with any other value the collected
	/// sprites keep their current colour.
	/// </summary>
	private int _curStarType = 0; // 모은 스타 타입

	private NguiController	nguiController = null;

	/// <summary>
	/// Registering in Awake makes Global.gameUIController available to other scripts by the time
	/// their Start runs.
	/// </summary>
	void Awake()
	{
		Global.gameUIController = this;
	}


	/// <summary>
	/// Push and PopWindow dereference nguiController, so they work only after this lookup has run.
	/// </summary>
	void Start()
	{
		GameObject objNguiController = GameObject.Find("NguiController");
		nguiController = objNguiController.GetComponent<NguiController>();
	}

	/// <summary>
	/// Clears the count and the star type but does not recolour the sprites; Reset_StarItem
	/// recolours them and keeps the type.
	/// </summary>
	void Reset()
	{
		_starItem_count = 0;
		_curStarType = 0;
	}

	/// <summary>
	/// bPreDeactive is passed unchanged to NguiController.Push and defaults to true.
	/// </summary>
	public void Push(GameObject guiObject, bool bPreDeactive = true)
	{
		nguiController.Push(guiObject, bPreDeactive);
	}

	public void PopWindow()
	{
		nguiController.Pop();
	}

	/// <summary>
	/// Outside the Kakao build there is no life window, so only the coin and candy windows are
	/// switched.
	/// </summary>
	public void onSelect_CoinTab()
	{
		if(GameConstant.FOR_KAKAO == 1)
		{
			Helper.SetActiveRecursively(gui_coinWindow_Kakao, true);
			Helper.SetActiveRecursively(gui_candyWindow_Kakao, false);
			Helper.SetActiveRecursively(gui_lifeWindow_Kakao, false);
		}
		else
		{
			Helper.SetActiveRecursively(gui_coinWindow, true);
			Helper.SetActiveRecursively(gui_candyWindow, false);
		}
	}

	public void onSelect_CandyTab()
	{
		if(GameConstant.FOR_KAKAO == 1)
		{
			Helper.SetActiveRecursively(gui_coinWindow_Kakao, false);
			Helper.SetActiveRecursively(gui_candyWindow_Kakao, true);
			Helper.SetActiveRecursively(gui_lifeWindow_Kakao, false);
		}
		else
		{
			Helper.SetActiveRecursively(gui_coinWindow, false);
			Helper.SetActiveRecursively(gui_candyWindow, true);
		}
	}

	/// <summary>
	/// Does nothing unless FOR_KAKAO is 1.
	/// </summary>
	public void onSelect_LifeTab()
	{
		if(GameConstant.FOR_KAKAO == 1)
		{
			Helper.SetActiveRecursively(gui_coinWindow_Kakao, false);
			Helper.SetActiveRecursively(gui_candyWindow_Kakao, false);
			Helper.SetActiveRecursively(gui_lifeWindow_Kakao, true);
		}
		else
		{
		}
	}

	/// <summary>
	/// The rank and mission tab handlers act only when FOR_KAKAO is 1.
	/// </summary>
	public void onSelect_RankTab_Friend()
	{
		if(GameConstant.FOR_KAKAO == 1)
		{
			Helper.SetActiveRecursively(gui_RankTab_Friend, true);
			Helper.SetActiveRecursively(gui_RankTab_All, false);
		}
	}

	public void onSelect_RankTab_All()
	{
		if(GameConstant.FOR_KAKAO == 1)
		{
			Helper.SetActiveRecursively(gui_RankTab_Friend, false);
			Helper.SetActiveRecursively(gui_RankTab_All, true);
		}
	}

	public void onSelect_MissionTab_Day()
	{
		if(GameConstant.FOR_KAKAO == 1)
		{
			Helper.SetActiveRecursively(gui_MissionTab_Day, true);
			Helper.SetActiveRecursively(gui_MissionTab_Week, false);
		}
	}

	public void onSelect_MissionTab_Week()
	{
		if(GameConstant.FOR_KAKAO == 1)
		{
			Helper.SetActiveRecursively(gui_MissionTab_Day, false);
			Helper.SetActiveRecursively(gui_MissionTab_Week, true);
		}
	}

	public void UpdateGameOver(int hiScore, int score, int coin, int distance, int levelBonus)
	{
		gui_GameOver_HiScore.text = hiScore.ToString();
		gui_GameOver_Score.text = score.ToString();
		gui_GameOver_Coin.text = coin.ToString();
		// Units are appended as text: distance 1200 shows "1200m" and a level bonus of 15 shows
		// "15%".
		gui_GameOver_Distance.text = distance.ToString()+"m";
		gui_GameOver_LevelBonus.text = levelBonus.ToString()+"%";
	}

	public void UpdateGameOver_Kakao(int hiScore, int score, int coin, int distance, int levelBonus)
	{
		gui_GameOver_HiScore_Kakao.text = hiScore.ToString();
		gui_GameOver_Score_Kakao.text = score.ToString();
		gui_GameOver_Coin_Kakao.text = coin.ToString();
		gui_GameOver_Distance_Kakao.text = distance.ToString()+"m";
		gui_GameOver_LevelBonus_Kakao.text = levelBonus.ToString()+"%";
	}

	public void UpdateScore(int score)
	{
		gui_Score.text = score.ToString();
	}

	public void UpdateCoin(int coin)
	{
		gui_Coin.text = coin.ToString();
	}

	// 스타 아이템 흭득시
	public void onGetItem_Star(int starType)
	{
		DebugX.Log("[GameUIController] onGetItem_Star ()");

		// Example: after two type-2 stars the count is 2, and a third and fourth both leave it at
		// 3; a type-1 star then resets it to 1 and sets the type to 1.
		if(_curStarType == starType)
		{
			_starItem_count++;
			if(_starItem_count > 3)
				_starItem_count = 3;
		}
		else
		{
			_starItem_count = 1;
			_curStarType = starType;
		}

		// Recolouring right away keeps the sprites in step with the new count and type.
		onUpdate_StarItem();
	}

	// 갱신
	public void onUpdate_StarItem()
	{
		// 모은 스타만큼 색상을 컬러나게
		for(int i = 0; i < _starItem_count; i++)
		{
			// The colour is recomputed on each call, so every collected star takes the colour of
			// the current type.
			if(_curStarType == 1)
			{
				_starSprite[i].color = new Color( 1.0f, 0.0f, 0.0f, 1.0f);
			}
			else if(_curStarType == 2)
			{
				_starSprite[i].color = new Color( 0.0f, 0.0f, 1.0f, 1.0f);
			}
			else if(_curStarType == 3)
			{
				_starSprite[i].color = new Color( 1.0f, 1.0f, 0.0f, 1.0f);
			}
		}

		// 나머지는 흰색으로
		for(int i = _starItem_count; i < 3; i++)
		{
			// Stars past the count go back to white, so when a new type drops the count to 1,
			// stars 2 and 3 turn white.
			_starSprite[i].color = new Color( 1.0f, 1.0f, 1.0f, 1.0f);
		}
	}

	/// <summary>
	/// onGetItem_Star caps the count at 3, so this is true only after three stars of one type in a
	/// row.
	/// </summary>
	public bool IsMax_StarItem()
	{
		if(_starItem_count >= 3)
			return true;

		return false;
	}

	public int Get_StarItem_Count()
	{
		return _starItem_count;
	}

	/// <summary>
	/// The type is kept, but with the count at 0 the next star of either kind sets the count to 1.
	/// </summary>
	public void Reset_StarItem()
	{
		_starItem_count = 0;
		for(int i = 0; i < 3; i++)
		{
			_starSprite[i].color = new Color( 1.0f, 1.0f, 1.0f, 1.0f);
		}
	}

	public void onShow_Distance(int distance)
	{
		// Started by name and never stopped, so calls that overlap each run their own copy on the
		// same panel.
		StartCoroutine("Wait_ShowDistance", distance);
	}

	IEnumerator Wait_ShowDistance(int distance)
	{
		// 값 보여주고..
		gui_label_Distance.text = distance.ToString()+"m";

		NGUITools.SetActive(gui_Distance, true);

		// 이동

        Vector3 toPos1 = new Vector3(   0.0f, -20.0f, 0.0f);
        // Slides in over 0.25 s to x 0 and holds for 1.5 s, then slides to x -180; the 0.3 s wait
        // lets that 0.25 s slide end before the panel is hidden.
        TweenPosition.Begin(gui_panel_Distance, 0.25f, toPos1);

		yield return new WaitForSeconds(1.5f);

        Vector3 toPos2 = new Vector3(-180.0f, -20.0f, 0.0f);
        TweenPosition.Begin(gui_panel_Distance, 0.25f, toPos2);

		yield return new WaitForSeconds(0.3f);

		NGUITools.SetActive(gui_Distance, false);
	}

	public void onShow_DragonButton()
	{
		DebugX.Log("[onShow_DragonButton] onShow_DragonButton()");

		// Stopping first restarts the timing, so repeated calls do not leave earlier copies
		// running alongside.
		StopCoroutine("Wait_ShowDragonButton");
		StartCoroutine("Wait_ShowDragonButton");
	}

	IEnumerator Wait_ShowDragonButton()
	{
		// After a 2 s delay the button slides to x -54 and stays 3 s, then slides to x 80; it is
		// hidden about 5.3 s after the call.
		yield return new WaitForSeconds(2f);

		NGUITools.SetActive(gui_DragonSkip, true);

		DebugX.Log("Wait_ShowDragonButton 2");

        Vector3 toPos1 = new Vector3(-54f, -218f, 0.0f);
        TweenPosition.Begin(gui_DragonButton, 0.25f, toPos1);
        
        yield return new WaitForSeconds(3f);

		DebugX.Log("Wait_ShowDragonButton 3");

        Vector3 toPos2 = new Vector3(80f, -218f, 0.0f);
        TweenPosition.Begin(gui_DragonButton, 0.25f, toPos2);

		DebugX.Log("Wait_ShowDragonButton 4");

        yield return new WaitForSeconds(0.3f);

		NGUITools.SetActive(gui_DragonSkip, false);
	}

	/// <summary>
	/// isShow is passed straight through, so the same call both shows and hides the marker.
	/// </summary>
	public void onShow_NewRecord(bool isShow)
	{
		NGUITools.SetActive(gui_NewRecord, isShow);
	}
}
