/*
 * Redraws the pre-game setup panel from shared state. Global.selectPlayer, Global.selectEquipItem
 * and Global.selectBoostItem pick which player, selector and description objects are shown.
 * GameRecord.Instance.equipItems and boostItems fill the gauge, level labels, price label and
 * count labels. OnEnable runs every redraw each time the panel is shown, and GUI_GameReady calls
 * the separate Update methods after a selection or purchase. The inspector-wired arrays are
 * indexed in step with the record arrays.
 */
using UnityEngine;

public class GUI_GameReady_SetUp : MonoBehaviour {

	public GameObject[] gui_Players;
	public GameObject[] gui_BoostItem_Selectors;
	public GameObject[] gui_BoostItem_Descs;
	public UILabel[] gui_BoostItem_CountLabels;

	public GameObject[] gui_EquipItem_Selectors;
	public GameObject[] gui_EquipItem_Descs;
	public GameObject[] gui_EquipItem_Gages;
	public UILabel[] gui_UpgradeItem_LevelLabels;
	
	public UILabel label_UpgradeItem_Price;

	public TweenPosition _tweenPosition;

	// Use this for initialization
	void Start()
	{	
	}

	void OnEnable()
	{
		UpdatePlayer();
		Update_EquipItem();
		Update_UpgradeItem_Level();
		Update_BoostItem();
		Update_BoostItem_Count();
	}

	/// <summary>
	/// Shows only the entry whose index equals Global.selectPlayer. A selection outside the array
	/// hides every player object.
	/// </summary>
	public void UpdatePlayer()
	{
		for( int i = 0 ; i < gui_Players.Length ; i++)
		{
			if (	Global.selectPlayer == i )
			{
				Helper.SetActiveRecursively(gui_Players[i], true);
			}
			else
			{
				Helper.SetActiveRecursively(gui_Players[i], false);
			}
		}
	}

	/// <summary>
	/// The selector and description arrays are looped separately, so they may differ in length. The
	/// gauge and price are then redrawn for the new selection, so a selection click needs no
	/// further call.
	/// </summary>
	public void Update_EquipItem()
	{	
		for( int i = 0 ; i < gui_EquipItem_Selectors.Length ; i++)
		{
			if ( Global.selectEquipItem == i )
			{
				Helper.SetActiveRecursively(gui_EquipItem_Selectors[i], true);
			}
			else
			{
				Helper.SetActiveRecursively(gui_EquipItem_Selectors[i], false);
			}
		}
		
		for( int i = 0 ; i < gui_EquipItem_Descs.Length ; i++)
		{
			if ( Global.selectEquipItem == i )
			{
				Helper.SetActiveRecursively(gui_EquipItem_Descs[i], true);
			}
			else
			{
				Helper.SetActiveRecursively(gui_EquipItem_Descs[i], false);
			}
		}

		Update_UpgradeItem_Gage();
		Update_UpgradeItem_Price();
	}

	/// <summary>
	/// Labels each item by index, e.g. "Lv 3". equipItems must be at least as long as the label
	/// array.
	/// </summary>
	public void Update_UpgradeItem_Level()
	{
		int[] equipItems = GameRecord.Instance.equipItems;
		for( int i = 0 ; i < gui_UpgradeItem_LevelLabels.Length ; i++ )
		{
			int level = equipItems[i];
			UILabel o_UILabel = gui_UpgradeItem_LevelLabels[i];
			o_UILabel.text = "Lv " + level;
		}
	}

	/// <summary>
	/// The gauge has five slots. For level 3, slots 0–2 are active and 3–4 inactive.
	/// </summary>
	public void Update_UpgradeItem_Gage()
	{
		int MAX_EQUIP_ITEM = 5; 
		int[] equipItems = GameRecord.Instance.equipItems;
		
		int itemIndex = Global.selectEquipItem;

		for( int i = 0 ; i < equipItems[itemIndex] ; i++ )
		{
			NGUITools.SetActive(gui_EquipItem_Gages[i], true);
		}
		
		for(int i = equipItems[itemIndex] ; i < MAX_EQUIP_ITEM ; i++ )
		{
			NGUITools.SetActive(gui_EquipItem_Gages[i], false);
		}
	}

	/// <summary>
	/// Same "MAX" rule as GUI_GameReady.set_ItemPrice, applied to the current equip selection.
	/// </summary>
	public void Update_UpgradeItem_Price()
	{
		UILabel o_UILabel = label_UpgradeItem_Price;
		int itemIndex = Global.selectEquipItem;
		
		int price = get_UpgradeItem_Price(itemIndex);
		if ( isMaxLevel(itemIndex) ) // max
		{
			o_UILabel.text = "MAX";
		}
		else
		{
			o_UILabel.text = price.ToString();
		}
	}

	/// <summary>
	/// Same level-to-price table as GUI_GameReady.get_ItemPrice. If the two differ, the shown price
	/// and the charged price differ.
	/// </summary>
	private int get_UpgradeItem_Price(int itemIndex)
	{
		int price = 0;
		
		int level = get_ItemLevel(itemIndex);
		if ( level == 0 )
			price = 500;
		else if ( level == 1 )
			price = 2000;
		else if ( level == 2 )
			price = 5000;
		else if ( level == 3 )
			price = 10000;
		else if ( level == 4 )
			price = 20000;
		
		return price;
	}

	private int get_ItemLevel(int itemIndex)
	{
		int[] equipItems = GameRecord.Instance.equipItems;
		int level = equipItems[itemIndex];
		
		return level;
	}
	
	private bool isMaxLevel(int itemIndex)
	{
		bool result = false;
		
		int[] equipItems = GameRecord.Instance.equipItems;
		int level = equipItems[itemIndex];
		
		if ( level >= 5 ) // max
			result = true;
		
		return result;
	}

	/// <summary>
	/// Same show-one-hide-the-rest pattern as the equip selectors, keyed on Global.selectBoostItem.
	/// </summary>
	public void Update_BoostItem()
	{
		for( int i = 0 ; i < gui_BoostItem_Selectors.Length ; i++)
		{
			if ( Global.selectBoostItem == i )
			{
				Helper.SetActiveRecursively(gui_BoostItem_Selectors[i], true);
			}
			else
			{
				Helper.SetActiveRecursively(gui_BoostItem_Selectors[i], false);
			}
		}
		
		for( int i = 0 ; i < gui_BoostItem_Descs.Length ; i++)
		{
			if ( Global.selectBoostItem == i )
			{
				Helper.SetActiveRecursively(gui_BoostItem_Descs[i], true);
			}
			else
			{
				Helper.SetActiveRecursively(gui_BoostItem_Descs[i], false);
			}
		}
	}

	/// <summary>
	/// Writes each count as plain digits. boostItems must have at least as many entries as there
	/// are labels.
	/// </summary>
	public void Update_BoostItem_Count()
	{
		int[] boostItems = GameRecord.Instance.boostItems;

		for( int i = 0 ; i < gui_BoostItem_CountLabels.Length ; i++ )
		{
			int count = boostItems[i];
			UILabel o_UILabel = gui_BoostItem_CountLabels[i];
			o_UILabel.text = count.ToString();
		}
	}
	
	/// <summary>
	/// Only logs the clicked object's name in debug builds.
	/// </summary>
	void OnClick()
	{
		string oname = gameObject.name;
		
		//확인용 로그 출력
		if ( Debug.isDebugBuild )
		{
			Debug.Log("OnClick () name = " + oname + "");
		}
	}

}
