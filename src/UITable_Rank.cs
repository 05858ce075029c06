/*
 * Fills an NGUI table with ranking rows built from a prefab. Start calls Update_RankItem, which
 * adds rows for the current rankTab through the detailed addItem and then calls refresh to lay
 * them out. Tab 1 shows sample rows in the Windows editor and one row for the local Kakao user
 * elsewhere, and tab 2 shows sample rows. Update_RankItem only appends, so rows from earlier calls
 * remain unless removeItemAll runs first. Each change to the table runs with the panel's
 * widgetsAreStatic turned off and then restored.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITable_Rank : MonoBehaviour {

	public GameObject itemPrefab;
	UITable table;
	UIPanel panel;
	public int rankTab = 1;

	/// <summary>
	/// Caches the table and the nearest parent panel, so both are set before Start builds the rows.
	/// </summary>
	void Awake () {
		table = GetComponent<UITable>();
		panel = NGUITools.FindInParents<UIPanel>(gameObject);
	}
	// Use this for initialization
	void Start () {
		Update_RankItem();
	}

	public void Set_RankTab(int x)
	{
		rankTab = x;
	}

	public void Update_RankItem()
	{
		if( rankTab == 1) {
			if(Application.platform == RuntimePlatform.WindowsEditor) {
				addItem ("0", "0", "Item 01", "이명박", 1, 35678, true);
				addItem ("0", "0", "Item 02", "노무현", 2, 33333, false);
				addItem ("0", "0", "Item 03", "김대중", 3, 35444, true);
				addItem ("0", "0", "Item 04", "전두환", 4, 55555, false);
				addItem ("0", "0", "Item 05", "이명박", 5, 35678, true);
				addItem ("0", "0", "Item 06", "노무현", 6, 33333, true);
				addItem ("0", "0", "Item 07", "김대중", 7, 35444, true);
				addItem ("0", "0", "Item 08", "전두환", 8, 55555, true);
			}
			else {
				// Kakao Friend List UI 초기화
				string friendName = KakaoLocalUser.Instance.nickName;
				string FriendId = KakaoLocalUser.Instance.userId;
				string ProfileImageUrl = KakaoLocalUser.Instance.profileImageUrl;
				bool isSendHeart = KakaoLocalUser.Instance.messageBlocked;	// !:전송불가능 상태
				// Inverted so that a user who can receive messages gets the heart toggle starting
				// active.
				isSendHeart = !isSendHeart;
				// The local user is shown as rank 1 with their best score, so the row gets the
				// first medal.
				int rank = 1;		
				int score = GameRecord.Instance.BestScore;
				
				string ItemName = "Item 01";
				
				addItem(FriendId, ProfileImageUrl, ItemName, friendName, rank, score, isSendHeart);
			}
		}
		
		// My Friend Ranking
		if( rankTab == 2) {
			addItem ("0", "0", "Item 01", "홍길동1", 1, 5555, true);
			addItem ("0", "0", "Item 02", "홍길동2", 2, 444, false);
			addItem ("0", "0", "Item 03", "홍길동3", 3, 333, true);
			addItem ("0", "0", "Item 04", "홍길동4", 4, 222, false);
			addItem ("0", "0", "Item 05", "홍길동5", 5, 5555, true);
			addItem ("0", "0", "Item 06", "홍길동6", 6, 444, false);
			addItem ("0", "0", "Item 07", "홍길동7", 7, 333, true);
			addItem ("0", "0", "Item 08", "홍길동8", 8, 222, false);
		}	

		refresh();
	}

	/// <summary>
	/// Builds one row. It names the new object, fills the score and name labels, sets the heart
	/// toggle's starting state and passes the friend id and profile URL to GUI_BarItem. It then
	/// shows exactly one of three medals or the rank number. Ranks 1 to 3 get a medal with the
	/// number hidden; any other rank, including 0, shows its number, so rank 5 shows "5". Every
	/// child looked up by name must exist in the prefab.
	/// </summary>
	public GameObject addItem(string FriendId, string ProfileIcon_URL, string ObjectName, string Name, int Rank, int Score, bool isSendHeart)
	{
		GameObject go = null;
		GameObject child = null;
		UILabel lbl = null;
		UIToggle toggle = null;

		go = addItem();
		go.name = ObjectName;

		child = Helper.FindChild(go, "Label (Score)");
		lbl = child.GetComponent<UILabel>();
		lbl.text = "" + Score;
		
		child = Helper.FindChild(go, "Label (Name)");
		lbl = child.GetComponent<UILabel>();
		lbl.text = Name;

		// 'Toggle' start active		
		child = Helper.FindChild(go, "Toggle (Heart)");			// Sprite or Toogle
		toggle = child.GetComponent<UIToggle>();
		toggle.startsActive = isSendHeart;						// HEART_SENT 받으려고 하트 보냄 == value.true
	
		// Load Profile Url
		child = Helper.FindChild(go, "Sprite (Profile)");
		GUI_BarItem barItem = child.GetComponent<GUI_BarItem>();
	
		// Profile icons are loaded only outside the Windows editor and only for a non-empty URL.
		if(Application.platform != RuntimePlatform.WindowsEditor && !string.IsNullOrEmpty(ProfileIcon_URL)) {
			barItem.Load_ProfileIcon(ProfileIcon_URL);
		}
		barItem.friend_id = FriendId;

		// Show Rank Label
		GameObject goLabelNum = Helper.FindChild(go, "Label (Num)");						
		// The rank label and all medals are hidden first, so the branch below only has to turn one
		// element on.
		Helper.SetActiveRecursively(goLabelNum, false);		
				
		// Show Rank Medal
		GameObject goMedal1 = Helper.FindChild(go, "Sprite (Medal1)");						
		Helper.SetActiveRecursively(goMedal1, false);		
			
		GameObject goMedal2 = Helper.FindChild(go, "Sprite (Medal2)");						
		Helper.SetActiveRecursively(goMedal2, false);		
			
		GameObject goMedal3 = Helper.FindChild(go, "Sprite (Medal3)");						
		Helper.SetActiveRecursively(goMedal3, false);		
					
		if( Rank == 1) {
			Helper.SetActiveRecursively(goMedal1, true);
		}
		else if( Rank == 2) {
			Helper.SetActiveRecursively(goMedal2, true);
		}
		else if( Rank == 3) {
			Helper.SetActiveRecursively(goMedal3, true);
		}
		else {
			Helper.SetActiveRecursively(goLabelNum, true);
			lbl = goLabelNum.GetComponent<UILabel>();			
			lbl.text = "" + Rank;
		}
		
		return go;
	}

	/// <summary>
	/// Adds a new item to the table.
	/// </summary>

	public GameObject addItem ()
	{
		// widgetsAreStatic is switched off around AddChild and then put back to its earlier value,
		// so the caller's setting is unchanged afterwards.
		bool isStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		GameObject go = NGUITools.AddChild(gameObject, itemPrefab);
		
		panel.widgetsAreStatic = isStatic;

		return go;
	}

	/// <summary>
	/// Repositions all elements.
	/// </summary>

	public void refresh ()
	{
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		// Rows are laid out first, and the panel is refreshed while the static flag is still off.
		table.Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	/// <summary>
	/// Removes all items.
	/// </summary>
	
	public void removeItemAll ()
	{
		int childCount = transform.childCount;
		// An empty table returns early without touching the panel flag.
		if (childCount <= 0) { return; }
		
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		// Walks from the last child down, so each DestroyImmediate does not shift indices still to
		// visit. With 3 rows, it destroys children 2, 1 and then 0.
		for ( int i = childCount - 1; i >= 0; --i)
		{
			Transform t = transform.GetChild(i);
			if( t == null) continue;
			
			GameObject go = t.gameObject;
			if( go == null ) continue;
			
			NGUITools.DestroyImmediate(go);			
		}
		
		panel.widgetsAreStatic = widgetsAreStatic;		
	}	
}
