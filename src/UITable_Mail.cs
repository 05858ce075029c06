/*
 * Builds the mail list as rows of itemPrefab inside an NGUI UITable. Start adds four fixed
 * entries, each with an item label, a sender label and the sprite "icon_bottle", then lays the
 * table out. addItem, refresh and removeItemAll clear the panel's widgetsAreStatic while they
 * change widgets and restore it afterwards. removeItemAll destroys children from the last index
 * down.
 */
using UnityEngine;

public class UITable_Mail : MonoBehaviour
{
	public GameObject itemPrefab;
	
	private UITable table;
	private UIPanel panel;
	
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
		addItem("Item 01","운영자", "500 골드");
		addItem("Item 02","운영자", "사탕 3개");
		addItem("Item 03","운영자", "발바닥 1개");
		addItem("Item 04","운영자", "1500골드");
		
		refresh();
	}

	/// <summary>
	/// Returns the row's "Window" child rather than the row root. The prefab needs "Label (Item)",
	/// "Label (Name)" and "Sprite (Profile)" under Window.
	/// </summary>
	public GameObject addItem(string ObjectName, string Name, string Item)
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
	/// Reposition lays the rows out, and the panel refresh then applies the moved widgets. Call it
	/// after adding rows.
	/// </summary>
	public void refresh()
	{
		bool isStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		table.Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = isStatic;
	}
	
	/// <summary>
	/// Returns at once when there are no children, leaving widgetsAreStatic untouched.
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
