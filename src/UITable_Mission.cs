/*
 * Builds the mission list for one of two tabs in an NGUI UITable, using itemPrefab. Tab 1 adds
 * three fixed rows and tab 2 adds six. Any other tab value adds none but still re-lays the table.
 * Each row gets a name, a reward label, the "icon_bottle" sprite and a status label on its
 * Toggle_Mission child. Update_Item appends without clearing, so showing another tab needs
 * removeItemAll before it. removeItemAll also resets a SpringPosition on the camera.
 */
using UnityEngine;

public class UITable_Mission : MonoBehaviour
{
	public GameObject itemPrefab;
	
	private UITable table;
	private UIPanel panel;
	/// <summary>
	/// Public and read by Update_Item; 1 is the default.
	/// </summary>
	public int tab = 1;

	void Awake()
	{
		table = GetComponent<UITable>(); 
		panel = NGUITools.FindInParents<UIPanel>(gameObject);
	}

	// Use this for initialization
	void Start()
	{
		Update_Item();
	}
	
	public void Update_Item()
	{
		if (tab == 1)
		{
			addItem("Item 01","1000m 돌파", "500 골드","미완료");
			addItem("Item 02","출석 체크", "사탕 3개","미완료");
			addItem("Item 03","아이템 3회 사용(0/3)", "발바닥 1개","미완료");
		}
		else if (tab == 2)
		{
			addItem("Item 01","10000m 돌파(9230/10000)", "500 골드","미완료");
			addItem("Item 02","출석 체크 4번(3/4)", "사탕 3개","미완료");
			addItem("Item 03","아이템 20회 사용(8/20)", "발바닥 1개","미완료");
			addItem("Item 04","점프 30번(3/30)", "1500골드","미완료");
			addItem("Item 05","코인 10000개 획득(2000/10000)", "1500골드","미완료");
			addItem("Item 06","친구 초대 5회(2/5)", "1500골드","미완료");
		}

		refresh();
	}
	
	/// <summary>
	/// ButtonName goes to the "Label" under "Toggle_Mission", e.g. the status text from
	/// Update_Item. The returned object is the row's "Window" child.
	/// </summary>
	public GameObject addItem(string ObjectName, string Name, string Item, string ButtonName)
	{
		GameObject Result = null;
		
		GameObject go_child = null;
		UILabel label = null;
		UISprite sprite = null;

		Result = addItem();
		Result.name = ObjectName;
		
		go_child = Helper.FindChild(Result,"Window");
		Result = go_child;

		go_child = Helper.FindChild(Result,"Label (Item)");
		label = go_child.GetComponent<UILabel>();
		label.text = Item;

		go_child = Helper.FindChild(Result,"Label (Name)");
		label = go_child.GetComponent<UILabel>();
		label.text = Name;

		go_child = Helper.FindChild(Result,"Sprite (Profile)");
		sprite = go_child.GetComponent<UISprite>();
		sprite.spriteName = "icon_bottle";

		go_child = Helper.FindChild(Result,"Toggle_Mission");
		GameObject go_child_child = Helper.FindChild(go_child,"Label");
		label = go_child_child.GetComponent<UILabel>();
		label.text = ButtonName;
		
		return Result;
	}
	
	public GameObject addItem()
	{
		bool isStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		GameObject Result = NGUITools.AddChild (gameObject, itemPrefab);
		panel.widgetsAreStatic = isStatic;
		
		return Result;
	}
	
	/// <summary>
	/// Call after adding rows so the table lays them out and the panel picks up the change.
	/// </summary>
	public void refresh()
	{
		bool isStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		table.Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = isStatic;
	}
	
	public void removeItemAll()
	{
		int count = this.transform.childCount;
		if( count <= 0 )
		{
			return;
		}
		
		// The flag stays cleared through both the deletions and the spring reset below.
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

		// After clearing, any SpringPosition on the attached camera is sent back to the origin so
		// the scroll restarts at the top; a table with no camera has none.
		SpringPosition sp = camera ? camera.GetComponent<SpringPosition>() : null;
		if ( sp )
		{
			Vector3 sp_target = sp.target;
			sp_target.Set(0.0f,0.0f,0.0f);
			sp.target = sp_target;
		}
		
		// Restored only at the very end, after the spring target is zeroed.
		panel.widgetsAreStatic = isStatic;
	}
}
