/*
 * Handles clicks on the pre-game screen's buttons, choosing an action by the clicked GameObject's
 * name: start the game, pop or push NGUI screens, change the selected equip or boost item, or buy
 * an upgrade or a boost. Selection clicks write Global.selectEquipItem or Global.selectBoostItem
 * and then ask the shared GUI_GameReady_SetUp to redraw. Purchase clicks read that same selection,
 * charge GameRecord.Instance.Coin, change the level or count array, save the record and refresh
 * the coin panel. Equip upgrades stop at level 5 and boost counts stop at 99. A purchase at the
 * cap does nothing, and a coin shortfall pushes the coin alert instead.
 */
using UnityEngine;

public class GUI_GameReady : MonoBehaviour {

	public TweenPosition _tweenPosition;
	private NguiController nguiController;
	
	// Use this for initialization
	void Start()
	{	
	}

	void OnEnable()
	{
		// The controller is looked up by name each time this becomes enabled, so an active object
		// named NguiController must exist by then. If none does, Find returns null and
		// GetComponent throws.
		GameObject o_NguiController = GameObject.Find("NguiController");
		nguiController = o_NguiController.GetComponent<NguiController>();	
	}

	
	/// <summary>
	/// The branch is picked by this GameObject's name, so the action depends on the button keeping
	/// its exact name. The sound plays before dispatch, so a name matching no branch still plays it
	/// and logs.
	/// </summary>
	void OnClick()
	{
		Global.soundManager.PlayEffect(Global.soundManager.buttonSound);

		string oname = gameObject.name;

		//확인용 로그 출력
		if ( Debug.isDebugBuild )
		{
			Debug.Log("OnClick () name = " + oname + "");
		}
		
		if( oname == "Button_Start" )
		{ 
			Global.gameController.GameStart();
		}
		else if( oname == "Button_Back" )
		{ 
			nguiController.Pop();
		}
		else if( oname == "Button_ChangePlayer" )
		{ 
			// Button_ChangePlayer pops the screen exactly as Button_Back does.
			nguiController.Pop();
		}
		else if( oname == "Button_Life" )
		{ 
			// GameConstant.FOR_KAKAO picks which coin-shop screen is pushed. Either way the life
			// tab is selected afterwards.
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

		//////	Equip Item
		else if( oname == "Button_UpgradeItem" )
		{ 
			// itemPrice
			onButton_UpgradeItem(Global.selectEquipItem);
		}
		else if( oname == "Button_BuyItem" )
		{ 
			// Buys one of whichever boost was last selected. The upgrade branch above likewise
			// acts on Global.selectEquipItem, and both indices are set by the selection branches
			// below.
			onButton_BuyBoostItem(Global.selectBoostItem);
		}
		else if( oname == "Button_Item0 (Upgrade)" )
		{ 
			// A selection only records the index and redraws the setup panel (selectors,
			// descriptions, gauge and price). No coins change here.
			Global.selectEquipItem = 0;
			
			GUI_GameReady_SetUp c_GUI_GameReady_SetUp = Global.gameUIController.gui_GameReady_SetUp;
			c_GUI_GameReady_SetUp.Update_EquipItem();
		}
		else if( oname == "Button_Item1 (Upgrade)" )
		{ 
			Global.selectEquipItem = 1;
			
			GUI_GameReady_SetUp c_GUI_GameReady_SetUp = Global.gameUIController.gui_GameReady_SetUp;
			c_GUI_GameReady_SetUp.Update_EquipItem();
		}
		else if( oname == "Button_Item2 (Upgrade)" )
		{ 
			Global.selectEquipItem = 2;

			GUI_GameReady_SetUp c_GUI_GameReady_SetUp = Global.gameUIController.gui_GameReady_SetUp;
			c_GUI_GameReady_SetUp.Update_EquipItem();
		}
		///////// BoostItem
		else if( oname == "Button_Item0 (Boost)" )
		{ 
			// Boost selection mirrors the equip case but redraws only the boost selectors and
			// descriptions. Count labels change in inc_BoostItemCount.
			Global.selectBoostItem = 0;
			GUI_GameReady_SetUp c_GUI_GameReady_SetUp = Global.gameUIController.gui_GameReady_SetUp;
			c_GUI_GameReady_SetUp.Update_BoostItem();
		}
		else if( oname == "Button_Item1 (Boost)" )
		{ 
			Global.selectBoostItem = 1;

			GUI_GameReady_SetUp c_GUI_GameReady_SetUp = Global.gameUIController.gui_GameReady_SetUp;
			c_GUI_GameReady_SetUp.Update_BoostItem();		
		}
		else if( oname == "Button_Item2 (Boost)" )
		{ 
			Global.selectBoostItem = 2;

			GUI_GameReady_SetUp c_GUI_GameReady_SetUp = Global.gameUIController.gui_GameReady_SetUp;
			c_GUI_GameReady_SetUp.Update_BoostItem();		
		}
		else if( oname == "Button_Item3 (Boost)" )
		{ 
			Global.selectBoostItem = 3;
			GUI_GameReady_SetUp c_GUI_GameReady_SetUp = Global.gameUIController.gui_GameReady_SetUp;
			c_GUI_GameReady_SetUp.Update_BoostItem();		
		}
	}

	/// <summary>
	/// Climbs three parents from this button and then searches for the child "Asset Panel (Up)".
	/// This ties it to the button's depth in the hierarchy: if the child is not found, reading
	/// .gameObject fails with a null reference.
	/// </summary>
	private void Update_Asset()
	{
		GameObject o_GUI_Asset_SetUp = gameObject.transform.parent.parent.parent.FindChild("Asset Panel (Up)").gameObject;
		GUI_Asset_SetUp c_GUI_Asset_SetUp = o_GUI_Asset_SetUp.GetComponent<GUI_Asset_SetUp>();
		c_GUI_Asset_SetUp.UpdateAsset();
	}

	/// <summary>
	/// The cap check comes first, so a full stack costs nothing. Coins are compared before they are
	/// subtracted, so this never takes Coin below zero. Save runs after both the coin and the count
	/// change. Example: item 2 costs 1500, so with 2000 coins the player keeps 500 and the count
	/// rises by one.
	/// </summary>
	private void onButton_BuyBoostItem(int itemIndex)
	{
		if( isMaxCount_BoostItem(itemIndex) )
			return;

		int price = get_BoostItemPrice(itemIndex);
		if ( GameRecord.Instance.Coin >= price )
		{
			DebugX.Log("[onButton_UpgradeItem()] GameRecord.Instance.Coin >= price");
			
			GameRecord.Instance.Coin -= price;
			
			inc_BoostItemCount(itemIndex);
			GameRecord.Instance.Save();
			
			Update_Asset();
		}
		else
		{
			// When coins are short, the alert is pushed through Global.nguiController with false
			// as the second argument, unlike the shop pushes, which use true.
			GameObject gui = Global.gameUIController.gui_Alert_Coin;
			Global.nguiController.Push(gui, false);
		}
	}

	/// <summary>
	/// Same flow as the boost purchase, but the price depends on the current level. At level 2 the
	/// cost is 5000, so 6000 coins leave 1000 and the level becomes 3. At level 5 isMaxLevel
	/// returns early and nothing is charged.
	/// </summary>
	private void onButton_UpgradeItem(int itemIndex)
	{
		if( isMaxLevel(itemIndex) )
			return;
		
		int price = get_ItemPrice(itemIndex);
		if ( GameRecord.Instance.Coin >= price )
		{
			DebugX.Log("[onButton_UpgradeItem()] GameRecord.Instance.Coin >= price");
			
			GameRecord.Instance.Coin -= price;
			
			inc_ItemLevel(itemIndex);
			GameRecord.Instance.Save();
			
			Update_Asset();
		}
		else
		{
			GameObject gui = Global.gameUIController.gui_Alert_Coin;
			Global.nguiController.Push(gui, false);
		}
	}

	//장비 레벨 업
	private void inc_ItemLevel(int itemIndex)
	{
		// Raises the level by one and clamps it to 5. It then redraws the gauge with the first
		// level entries active and the rest inactive. Example: going from 2 to 3 turns gauges 0–2
		// on and 3–4 off. gui_EquipItem_Gages needs five entries because the second loop runs up
		// to 5.
		int MAX_EQUIP_ITEM = 5; 
		int[] equipItems = GameRecord.Instance.equipItems;
		
		equipItems[itemIndex]++;

		if ( equipItems[itemIndex] >= MAX_EQUIP_ITEM )
			equipItems[itemIndex] = MAX_EQUIP_ITEM;

		GUI_GameReady_SetUp c_GUI_GameReady_SetUp = Global.gameUIController.gui_GameReady_SetUp;
		GameObject[] gui_EquipItem_Gages = c_GUI_GameReady_SetUp.gui_EquipItem_Gages;
		
		for( int i = 0 ; i < equipItems[itemIndex] ; i++ )
		{
			NGUITools.SetActive(gui_EquipItem_Gages[i], true);
		}
		
		for(int i = equipItems[itemIndex] ; i < MAX_EQUIP_ITEM ; i++ )
		{
			NGUITools.SetActive(gui_EquipItem_Gages[i], false);
		}
		
		// Refreshes the level labels and then the price label. The price label reads "MAX" once
		// the new level reaches 5.
		c_GUI_GameReady_SetUp.Update_UpgradeItem_Level();
		set_ItemPrice(itemIndex);
	}

	/// <summary>
	/// Adds one and writes the new count straight into that item's label. There is no cap here;
	/// onButton_BuyBoostItem checks 99 first.
	/// </summary>
	private void inc_BoostItemCount(int itemIndex)
	{
		int[] boostItems = GameRecord.Instance.boostItems;

		boostItems[itemIndex]++;

		int count = boostItems[itemIndex];	

		GUI_GameReady_SetUp c_GUI_GameReady_SetUp = Global.gameUIController.gui_GameReady_SetUp;
	
		UILabel o_UILabel = c_GUI_GameReady_SetUp.gui_BoostItem_CountLabels[itemIndex];
		o_UILabel.text = count.ToString();
	}

	/// <summary>
	/// Redraws the gauge and price for the stored level without changing it, using the same loops
	/// as inc_ItemLevel.
	/// </summary>
	private void set_ItemLevel(int itemIndex)
	{
		int MAX_EQUIP_ITEM = 5; 
		int[] equipItems = GameRecord.Instance.equipItems;

		GUI_GameReady_SetUp c_GUI_GameReady_SetUp = Global.gameUIController.gui_GameReady_SetUp;
		GameObject[] gui_EquipItem_Gages = c_GUI_GameReady_SetUp.gui_EquipItem_Gages;

		for( int i = 0 ; i < equipItems[itemIndex] ; i++ )
		{
			NGUITools.SetActive(gui_EquipItem_Gages[i], true);
		}

		for(int i = equipItems[itemIndex] ; i < MAX_EQUIP_ITEM ; i++ )
		{
			NGUITools.SetActive(gui_EquipItem_Gages[i], false);
		}
	
		set_ItemPrice(itemIndex);
	}

	/// <summary>
	/// Writes to the setup panel's single price label. At level 5 get_ItemPrice gives 0, but the
	/// label shows "MAX" instead.
	/// </summary>
	private void set_ItemPrice(int itemIndex)
	{
		GUI_GameReady_SetUp c_GUI_GameReady_SetUp = Global.gameUIController.gui_GameReady_SetUp;
		UILabel o_UILabel = c_GUI_GameReady_SetUp.label_UpgradeItem_Price;
		
		int price = get_ItemPrice(itemIndex);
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
	/// Cost of the next upgrade by current level: 0→500, 1→2000, 2→5000, 3→10000, 4→20000. Any
	/// other level, including 5, yields 0. GUI_GameReady_SetUp holds the same table, so the two
	/// must change together.
	/// </summary>
	private int get_ItemPrice(int itemIndex)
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

	/// <summary>
	/// Fixed price per boost index, whatever the count owned. An index outside 0–4 falls through to
	/// 0.
	/// </summary>
	private int get_BoostItemPrice(int itemIndex)
	{
		int price = 0;
		
		if ( itemIndex == 0 )
			price = 1000;
		else if ( itemIndex == 1 )
			price = 800;
		else if ( itemIndex == 2 )
			price = 1500;
		else if ( itemIndex == 3 )
			price = 2000;
		else if ( itemIndex == 4 )
			price = 800;
		
		return price;
	}

	private int get_ItemLevel(int itemIndex)
	{
		int[] equipItems = GameRecord.Instance.equipItems;
		int level = equipItems[itemIndex];
	
		return level;
	}
	
	/// <summary>
	/// Uses &gt;= rather than ==, so a stored level above 5 also counts as maxed.
	/// </summary>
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
	/// At 99 or more the purchase is refused before any price is read.
	/// </summary>
	private bool isMaxCount_BoostItem(int itemIndex)
	{
		bool result = false;
		
		int[] boostItems = GameRecord.Instance.boostItems;
		int count = boostItems[itemIndex];
		if ( count >= 99 ) // max
			result = true;
		
		return result;
	}
}
