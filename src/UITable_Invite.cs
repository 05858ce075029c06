/*
 * Fills an NGUI UITable with one row per friend, each built from itemPrefab with a name label, a
 * profile sprite that can load an icon from a URL, and an invite toggle carrying the friend's id.
 * Start builds the rows once. Update_Item only appends, so a rebuild needs removeItemAll first.
 * Adding, laying out and destroying widgets all clear the panel's widgetsAreStatic and then
 * restore its previous value.
 */
using UnityEngine;

public class UITable_Invite : MonoBehaviour
{
	public GameObject itemPrefab;
	
	private UITable table;
	private UIPanel panel;
	
	void Awake()
	{
		table = GetComponent<UITable>(); 
		// FindInParents searches upward, so the panel may sit on this object or an ancestor.
		panel = NGUITools.FindInParents<UIPanel>(gameObject);
	}

	// Use this for initialization
	void Start()
	{
		Update_Item();
	}
	
	public void Update_Item()
	{
		// On Android eight fixed rows are added and the friend list is not read. Their icon
		// argument is never loaded, because addItem skips loading on Android.
		if (Application.platform == RuntimePlatform.Android)
		{
			addItem("1","1", "Item 01", "홍길동1", false);
			addItem("1","1", "Item 02", "홍길동2", true);
			addItem("1","1", "Item 03", "홍길동3", false);
			addItem("1","1", "Item 04", "홍길동4", true);
			addItem("1","1", "Item 05", "홍길동5", true);
			addItem("1","1", "Item 06", "홍길동6", false);
			addItem("1","1", "Item 07", "홍길동7", true);
			addItem("1","1", "Item 08", "홍길동8", false);
			refresh();
			return;
		}

		KakaoFriends.Friend friend = null;

		int friendCount = KakaoFriends.Instance.friends.Count;

		bool isInvite = true;
		// Null entries are skipped but i still advances, so row names follow the list index: "Item
		// 3" stays "Item 3" even if entry 2 was null. A friend's toggle starts on unless
		// messageBlocked is set.
		for(int i=0; i<friendCount; i++)
		{
			friend = KakaoFriends.Instance.friends[i];
			if( friend == null )
				continue;

			isInvite = true;
			if( friend.messageBlocked )
				isInvite = false;

			
			addItem(friend.userid,friend.profileImageUrl,"Item " + i, friend.nickname, isInvite);
		}

		refresh();
	}

	/// <summary>
	/// After the new row is named, Result is repointed at its "Window" child, so callers receive
	/// that child rather than the row root. The prefab must hold "Label (Name)", "Sprite (Profile)"
	/// and "Toggle_Invite" under Window, and the profile and toggle children each need a
	/// GUI_BarItem.
	/// </summary>
	public GameObject addItem(string FriendId, string FriendIcon_URL, string ObjectName, string Name, bool isInvite)
	{
		GameObject Result = null;

		GameObject go_child = null;
		UILabel label = null;
		UIToggle toggle = null;

		Result = addItem();
		Result.name = ObjectName;

		go_child = Helper.FindChild(Result,"Window");
		Result = go_child;

		go_child = Helper.FindChild(Result,"Label (Name)");
		label = go_child.GetComponent<UILabel>();
		label.text = Name;

		go_child = Helper.FindChild(Result,"Sprite (Profile)");
		GUI_BarItem c_GUI_BarItem = go_child.GetComponent<GUI_BarItem>();
		// The icon loads only off Android and only for a non-empty URL.
		if(  Application.platform != RuntimePlatform.Android && !string.IsNullOrEmpty(FriendIcon_URL) )
		{
			c_GUI_BarItem.Load_ProfileIcon( FriendIcon_URL );
		}

		go_child = Helper.FindChild(Result,"Toggle_Invite");
		toggle = go_child.GetComponent<UIToggle>();
		toggle.startsActive = isInvite;
		c_GUI_BarItem = go_child.GetComponent<GUI_BarItem>();
		c_GUI_BarItem.friend_id = FriendId;

		return Result;
	}
	
	/// <summary>
	/// widgetsAreStatic is cleared only around AddChild and then restored to whatever it was.
	/// </summary>
	public GameObject addItem()
	{
		bool isStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		GameObject Result = NGUITools.AddChild (gameObject, itemPrefab);
		panel.widgetsAreStatic = isStatic;
		
		return Result;
	}
	
	public void refresh()
	{
		bool isStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		table.Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = isStatic;
	}
	
	/// <summary>
	/// Deletes children from the last index down, so removing one does not shift the indices still
	/// to visit. DestroyImmediate removes each one at once rather than at frame end.
	/// </summary>
	public void removeItemAll()
	{
		int count = this.transform.childCount;
		if( count <= 0 )
		{
			return;
		}
		
		bool isStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		
		//리스트 역순으로 삭제
		for( int listCount = count - 1; listCount >= 0; listCount-- )
		{
			Transform childTransform = this.transform.GetChild( listCount );
			if ( childTransform == null )
			{
				continue;
			}
			
			GameObject childGameObject = childTransform.gameObject;
			if ( childGameObject == null )
			{
				continue;
			}
			NGUITools.DestroyImmediate( childGameObject );
		}
		
		panel.widgetsAreStatic = isStatic;
	}
}
