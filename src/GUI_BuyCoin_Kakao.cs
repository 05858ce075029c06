/*
 * Runs the shop screen, where a clicked button's name maps to a pack index 0–5 for coins, candy or
 * hearts, or to a tab switch. Coin and heart packs are paid for with candy. Their buy step checks
 * candy, opens a confirm popup, writes the pack amount into its label and registers the matching
 * _Finished method as the popup's yes callback. Candy packs go through the Android in-app purchase
 * calls unless the free-purchase flag is set.
 */
using UnityEngine;

public class GUI_BuyCoin_Kakao : MonoBehaviour {

	public GameObject gui_buyCoin;
	public GameObject gui_upgradeItem;
	public GameObject gui_selectPlayer;

	/// <summary>
	/// Holds the pack index from the last buy click, which the _Finished callbacks read back when
	/// the popup's yes is pressed.
	/// </summary>
	int _itemPack_Index = 0;

	#region REGION_Unity
	
	void Start () {
		
	}
	void OnEnable () { }
	
	#endregion

	private void OnClick()
	{
		Global.soundManager.PlayEffect(Global.soundManager.buttonSound);

		string goName = this.gameObject.name;
		
		DebugX.Log("OnClick () = " + goName);

		//뒤로가기
		if(goName == "Button_Back") {
			GameObject _go = GameObject.Find("NguiController");
			NguiController nguiController = _go.GetComponent<NguiController>();
			nguiController.Pop();
		}

		//COIN ITEM
		if(goName == "Button_Coin1"||goName == "Button_BuyCoin1") 	BuyCoin(0);
		// Each pack has two button names that map to the same index. The checks are not chained
		// with else, but every name is distinct, so at most one fires per click.
		if(goName == "Button_Coin2"||goName == "Button_BuyCoin2") 	BuyCoin(1);
		if(goName == "Button_Coin3"||goName == "Button_BuyCoin3") 	BuyCoin(2);
		if(goName == "Button_Coin4"||goName == "Button_BuyCoin4") 	BuyCoin(3);
		if(goName == "Button_Coin5"||goName == "Button_BuyCoin5") 	BuyCoin(4);
		if(goName == "Button_Coin6"||goName == "Button_BuyCoin6") 	BuyCoin(5);
		if(goName == "CandyTab") Global.gameUIController.onSelect_CandyTab();

		//CANDY ITEM
		if(goName == "Button_Candy1"||goName == "Button_BuyCandy1") BuyCandy(0);
		if(goName == "Button_Candy2"||goName == "Button_BuyCandy2") BuyCandy(1);
		if(goName == "Button_Candy3"||goName == "Button_BuyCandy3") BuyCandy(2);
		if(goName == "Button_Candy4"||goName == "Button_BuyCandy4") BuyCandy(3);
		if(goName == "Button_Candy5"||goName == "Button_BuyCandy5") BuyCandy(4);
		if(goName == "Button_Candy6"||goName == "Button_BuyCandy6") BuyCandy(5);
		if(goName == "CoinTab") Global.gameUIController.onSelect_CoinTab();
		
		//HEART ITEM
		if(goName == "Button_Life1"||goName == "Button_BuyHeart1") BuyHeart(0);
		if(goName == "Button_Life2"||goName == "Button_BuyHeart2") BuyHeart(1);
		if(goName == "Button_Life3"||goName == "Button_BuyHeart3") BuyHeart(2);
		if(goName == "Button_Life4"||goName == "Button_BuyHeart4") BuyHeart(3);
		if(goName == "Button_Life5"||goName == "Button_BuyHeart5") BuyHeart(4);
		if(goName == "Button_Life6"||goName == "Button_BuyHeart6") BuyHeart(5);
		if(goName == "LifeTab") Global.gameUIController.onSelect_LifeTab();
	}
	
	/// <summary>
	/// Returns the candy price of a heart pack. An index outside 0–5 gives 0, which any candy total
	/// of zero or more passes.
	/// </summary>
	private int GetHeartPack_Price( int index )
	{
		int price = 0;
		
		if(index == 0)      price = 10;
		else if(index == 1) price = 20;
		else if(index == 2) price = 50;
		else if(index == 3) price = 100;
		else if(index == 4) price = 200;
		else if(index == 5) price = 300;
		
		return price;
	}
	
	/// <summary>
	/// Returns the hearts granted per pack; for example, index 1 costs 20 candy and gives 22
	/// hearts.
	/// </summary>
	private int GetHeartPack_Count( int index )
	{
		int count = 0;
		
		if(index == 0)      count = 10;
		else if(index == 1) count = 22;
		else if(index == 2) count = 60;
		else if(index == 3) count = 70;
		else if(index == 4) count = 150;
		else if(index == 5) count = 300;
		
		return count;
	}
	
	/// <summary>
	/// Checks candy before opening the popup, so a player who is short sees the candy alert
	/// instead; for example, index 2 needs Candy &gt;= 50.
	/// </summary>
	private void BuyHeart( int index )
	{
		_itemPack_Index = index;
		int price = GetHeartPack_Price(index);
		
		if(GameRecord.Instance.Candy >= price) {
			GameObject go = Global.popUpController.popUp_HeartConfirm;
			Global.popUpController.Open(go);
			
			Global.popUpController._delegate_OnButtonYes = new PopUpController.OnButton(BuyHeart_Finished);
			
			int count = GetHeartPack_Count(index);
			// The label is found by full scene path after Open, since GameObject.Find only returns
			// active objects. Renaming any object on this path makes the lookup return null.
			go = GameObject.Find("UI PopUp (HeartConfirm)/Camera/Anchor/Panel/Label_Heart");
			UILabel label = go.GetComponent<UILabel>();
			label.text = count.ToString();
		}
		else {
			Global.nguiController.Push(Global.gameUIController.gui_Alert_Candy, false);
		}
	}
	
	/// <summary>
	/// Rechecks candy before deducting, then adds the hearts, refreshes the asset bar and plays the
	/// coin sound. The popup closes whether or not the purchase went through.
	/// </summary>
	private void BuyHeart_Finished()
	{
		int index = _itemPack_Index;
		int price = GetHeartPack_Price(index);
		
		if(GameRecord.Instance.Candy >= price) {
			GameRecord.Instance.Candy -= price;
			int count = GetHeartPack_Count(index);
			GameRecord.Instance.Life += count;
			Update_Asset();
			
			//사운드
			GameObject _go = GameObject.Find("SoundManager");
			SoundManager soundManager = _go.GetComponent<SoundManager>();
			soundManager.PlayEffect(soundManager.coinSound);
		}
		
		Global.popUpController.Close();
	}
	
	private int GetCoinPack_Price( int index )
	{
		int price = 0;

		if(index == 0)      price = 10;
		else if(index == 1) price = 20;
		else if(index == 2) price = 50;
		else if(index == 3) price = 100;
		else if(index == 4) price = 300;
		else if(index == 5) price = 500;

		return price;
	}
	
	/// <summary>
	/// Returns the coins granted per pack; for example, index 3 costs 100 candy and gives 120000
	/// coins.
	/// </summary>
	private int GetCoinPack_Count( int index )
	{
		int count = 0;
		
		if(index == 0)      count = 10000;
		else if(index == 1) count = 22000;
		else if(index == 2) count = 57500;
		else if(index == 3) count = 120000;
		else if(index == 4) count = 375000;
		else if(index == 5) count = 650000;
		
		return count;
	}
	
	/// <summary>
	/// Follows the same check, popup and callback pattern as BuyHeart, but uses the coin tables.
	/// </summary>
	private void BuyCoin( int index )
	{
		_itemPack_Index = index;
		int price = GetCoinPack_Price(index);

		if(GameRecord.Instance.Candy >= price) {
			GameObject go = Global.popUpController.popUp_CoinConfirm;
			Global.popUpController.Open(go);

			Global.popUpController._delegate_OnButtonYes = new PopUpController.OnButton(BuyCoin_Finished);

			int count = GetCoinPack_Count(index);
			go = GameObject.Find("UI PopUp (CoinConfirm)/Camera/Anchor/Panel/Label_Coin");
			UILabel label = go.GetComponent<UILabel>();
			label.text = count.ToString();
		}
		else {
			GameObject go = Global.gameUIController.gui_Alert_Candy;
			Global.nguiController.Push(go, false);
		}
	}
	
	/// <summary>
	/// Rechecks candy, deducts the price and credits coins, then closes the popup either way.
	/// </summary>
	private void BuyCoin_Finished()
	{
		int index = _itemPack_Index;
		int price = GetCoinPack_Price(index);
		
		if(GameRecord.Instance.Candy >= price) {
			GameRecord.Instance.Candy -= price;
			int count = GetCoinPack_Count(index);
			GameRecord.Instance.Coin += count;
			Update_Asset();
			
			//사운드
			GameObject _go = GameObject.Find("SoundManager");
			SoundManager soundManager = _go.GetComponent<SoundManager>();
			soundManager.PlayEffect(soundManager.coinSound);
		}

		Global.popUpController.Close();
	}
	
	/// <summary>
	/// Returns candy per pack, credited directly only when the free-purchase flag is nonzero; an
	/// out-of-range index gives 0.
	/// </summary>
	private int GetCandyPack_Count( int index )
	{
		int count = 0;
		
		if(index == 0)      count = 10;
		else if(index == 1) count = 22;
		else if(index == 2) count = 58;
		else if(index == 3) count = 120;
		else if(index == 4) count = 375;
		else if(index == 5) count = 650;
		
		return count;
	}

	/// <summary>
	/// Has no candy check, because candy packs are bought through the store, so the confirm popup
	/// opens directly.
	/// </summary>
	private void BuyCandy( int index )
	{
		_itemPack_Index = index;
		GameObject go = Global.popUpController.popUp_CandyConfirm;
		Global.popUpController.Open(go);
		
		Global.popUpController._delegate_OnButtonYes = new PopUpController.OnButton(BuyCandy_Finished);

		int count = GetCandyPack_Count(index);
		go = GameObject.Find("UI PopUp (CandyConfirm)/Camera/Anchor/Panel/Label_Candy");
		UILabel label = go.GetComponent<UILabel>();
		label.text = count.ToString();
	}
	
	private void BuyCandy_Finished()
	{
		int index = _itemPack_Index;
		// With the flag at 0, the index picks a store SKU and no candy is added here; otherwise
		// the table count is credited at once.
		if(GameConstant.CHEAT_PURCHASE_FREE == 0) {
			if(index == 0)      purchaseItem("com.dalsato.prettyadventure_candy1");//count = 10;
			else if(index == 1) purchaseItem("com.dalsato.prettyadventure_candy2");//count = 22;
			else if(index == 2) purchaseItem("com.dalsato.prettyadventure_candy3");//count = 58;
			else if(index == 3) purchaseItem("com.dalsato.prettyadventure_candy4");//count = 120;
			else if(index == 4) purchaseItem("com.dalsato.prettyadventure_candy5");//count = 375;
			else if(index == 5) purchaseItem("com.dalsato.prettyadventure_candy6");//count = 650;
		}
		else {
			int count = GetCandyPack_Count(index);
			GameRecord.Instance.Candy += count;
		}

		Update_Asset();		
		Global.popUpController.Close();
	}

	/// <summary>
	/// Does nothing on platforms other than Android. If the payment manager is not yet initialized,
	/// the call only initializes it, so that click starts no purchase. If the inventory already
	/// lists the SKU as owned, the SKU is consumed; otherwise a new purchase is started.
	/// </summary>
	private void purchaseItem( string SKU ) {
		if( Application.platform == RuntimePlatform.Android ) {
			if(GPaymentManager.isInited) {
				bool isPurchased = Singletone<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(SKU);
				if(isPurchased) {
					GPaymentManager.consume(SKU);
				}
				else {
					Singletone<AndroidInAppPurchaseManager>.instance.purchase( SKU );
				}
			}
			else GPaymentManager.init();
		}
	}


	private void Update_Asset()
	{
		// Walks four parents up and looks for the asset panel child by name, so changing the
		// hierarchy depth or that name breaks the refresh.
		Transform asset = this.transform.parent.parent.parent.parent.FindChild("Asset Panel (Up)");
		GUI_Asset_SetUp setUp = asset.GetComponent<GUI_Asset_SetUp>();
		setUp.UpdateAsset();
	}

}
