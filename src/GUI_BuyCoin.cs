/*
 * Drives the shop screen's buttons: each button carries this script, and OnClick dispatches on its
 * GameObject name. BuyCoin sells coin packs for candy inside the game. It checks the candy
 * balance, moves the amounts between GameRecord fields and refreshes the coin and candy labels, or
 * pushes the out-of-candy alert when the balance is short. BuyCandy either starts an Android
 * in-app purchase or, when the free-purchase cheat constant is nonzero, adds candy directly. The
 * two tab methods show one window and hide the other.
 */
using UnityEngine;

public class GUI_BuyCoin : MonoBehaviour {

	public GameObject gui_buyCoin;
	public GameObject gui_upgradeItem;
	public GameObject gui_selectPlayer;
	
	public GameObject gui_coinWindow;
	public GameObject gui_candyWindow;
	

	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable () {		
	}
	
	void onSelect_CoinTab()
	{
		Helper.SetActiveRecursively (gui_coinWindow, true);
		Helper.SetActiveRecursively (gui_candyWindow, false);
	}
	
	void onSelect_CandyTab()
	{		
		Helper.SetActiveRecursively (gui_coinWindow, false);
		Helper.SetActiveRecursively (gui_candyWindow, true);
	}
	
	void OnClick ()
	{
		Global.soundManager.PlayEffect (Global.soundManager.buttonSound);
		
		string btnName = this.gameObject.name;
		DebugX.Log("OnClick () = " + btnName);
		
		// Back
		if(btnName == "Button_Back"){
			// When the GameObject returned by Pop is named "UI (GameOver)", both balance labels
			// under its coin window are found by full path and refreshed, so they show any
			// purchase made here.
			GameObject g = Global.nguiController.Pop();
			if(g.name == "UI (GameOver)") {
				Transform childTrans = g.transform.FindChild("Camera/Anchor/Panel/Coin Window/Button_Coin/UILabel (coin)");
				LabelGUI_TotalCoin label = childTrans.GetComponent<LabelGUI_TotalCoin>();
				label.onUpdate();
				
				Transform childTrans2 = g.transform.FindChild("Camera/Anchor/Panel/Coin Window/Button_Candy/UILabel (candy)");
				LabelGUI_TotalCoin label2 = childTrans2.GetComponent<LabelGUI_TotalCoin>();
				label2.onUpdate();
			}
		}		
		// Coin
		else if(btnName == "Button_Buy"){
			
		}
		else if(btnName == "Button_Coin1" || btnName == "Button_BuyCoin1"){
			// The pack tile and its buy button map to the same zero-based pack index, and OnClick
			// only ever passes 0 to 5.
			BuyCoin(0);
		}
		else if(btnName == "Button_Coin2" || btnName == "Button_BuyCoin2"){
			BuyCoin(1);
		}
		else if(btnName == "Button_Coin3" || btnName == "Button_BuyCoin3"){
			BuyCoin(2);
		}
		else if(btnName == "Button_Coin4" || btnName == "Button_BuyCoin4"){
			BuyCoin(3);
		}
		else if(btnName == "Button_Coin5" || btnName == "Button_BuyCoin5"){
			BuyCoin(4);
		}
		else if(btnName == "Button_Coin6" || btnName == "Button_BuyCoin6"){
			BuyCoin(5);
		}		
		else if(btnName == "CandyTab"){	
			onSelect_CandyTab();
		}	
		// Candy
		else if(btnName == "Button_Candy1" || btnName == "Button_BuyCandy1"){
			BuyCandy(0);
		}
		else if(btnName == "Button_Candy2" || btnName == "Button_BuyCandy2"){
			BuyCandy(1);
		}
		else if(btnName == "Button_Candy3" || btnName == "Button_BuyCandy3"){
			BuyCandy(2);
		}
		else if(btnName == "Button_Candy4" || btnName == "Button_BuyCandy4"){
			BuyCandy(3);
		}
		else if(btnName == "Button_Candy5" || btnName == "Button_BuyCandy5"){
			BuyCandy(4);
		}
		else if(btnName == "Button_Candy6" || btnName == "Button_BuyCandy6"){
			BuyCandy(5);
		}		
		else if(btnName == "CoinTab"){
			onSelect_CoinTab();
		}
	}

	/// <summary>
	/// Maps pack index 0 to 5 to a candy price and a coin amount. For example, index 2 costs 50
	/// candy and gives 57,500 coin, and index 5 costs 500 and gives 650,000.
	/// </summary>
	void BuyCoin(int index)
	{		
		// 10  20  50  100  300  500
		int price = 0;
		if(index == 0) {
			price = 10;
		}
		else if(index == 1) {
			price = 20;
		}
		else if(index == 2) {
			price = 50;
		}
		else if(index == 3) {
			price = 100;
		}
		else if(index == 4) {
			price = 300;
		}
		else if(index == 5) {
			price = 500;
		}

		// An equal balance is enough: with exactly 50 candy, pack 2 succeeds and leaves 0. Candy
		// is taken before coin is added.
		if(GameRecord.Instance.Candy >= price) {
			GameRecord.Instance.Candy -= price;		
			
			if(index == 0) {
				GameRecord.Instance.Coin += 10000;
			}
			else if(index == 1) {
				GameRecord.Instance.Coin += 22000;
			}
			else if(index == 2) {
				GameRecord.Instance.Coin += 57500;
			}
			else if(index == 3) {
				GameRecord.Instance.Coin += 120000;
			}
			else if(index == 4) {
				GameRecord.Instance.Coin += 375000;
			}
			else if(index == 5) {
				GameRecord.Instance.Coin += 650000;
			}

			
			// coin money UI 업데이트
			Transform childTrans = transform.parent.parent.parent.FindChild("Button_Coin");
			// Together with the line above, finds the coin label three parents up from this
			// button, so the button must keep that depth in the shop hierarchy.
			Transform child = childTrans.FindChild("UILabel (coin)");
			LabelGUI_TotalCoin label = child.GetComponent<LabelGUI_TotalCoin>();
			label.onUpdate();
			
			// candy money UI 업데이트
			childTrans = transform.parent.parent.parent.FindChild("Button_Candy");
			child = childTrans.FindChild("UILabel (candy)");
			LabelGUI_TotalCoin label2 = child.GetComponent<LabelGUI_TotalCoin>();
			label2.onUpdate();			
			
			Global.soundManager.PlayEffect(Global.soundManager.coinSound);
		}
		else {
			// 캔디가 부족합니다.
			GameObject popup = Global.gameUIController.gui_Alert_Candy;
			// The out-of-candy alert goes over the shop. Its yes button in GUI_Alert pops the
			// alert and opens the shop on the candy tab.
			Global.nguiController.Push(popup, false);
		}	
	}
	
	/// <summary>
	/// With the cheat constant at 0, each index picks a store product id and hands it to
	/// purchaseItem, and no balance or label changes here. Otherwise candy is added at once (index
	/// 1 gives 22), and only the candy label is refreshed.
	/// </summary>
	void BuyCandy(int index)
	{
		if(GameConstant.CHEAT_PURCHASE_FREE== 0) {
			if(index == 0) {
				purchaseItem("com.dalsato.prettyadventure_candy1");
			}
			else if(index == 1) {
				purchaseItem("com.dalsato.prettyadventure_candy2");
			}
			else if(index == 2) {
				purchaseItem("com.dalsato.prettyadventure_candy3");
			}
			else if(index == 3) {
				purchaseItem("com.dalsato.prettyadventure_candy4");
			}
			else if(index == 4) {
				purchaseItem("com.dalsato.prettyadventure_candy5");
			}
			else if(index == 5) {
				purchaseItem("com.dalsato.prettyadventure_candy6");
			}	
		}
		else {
			if(index == 0) {
				GameRecord.Instance.Candy += 10;
			}
			else if(index == 1) {
				GameRecord.Instance.Candy += 22;
			}
			else if(index == 2) {
				GameRecord.Instance.Candy += 58;
			}
			else if(index == 3) {
				GameRecord.Instance.Candy += 120;
			}
			else if(index == 4) {
				GameRecord.Instance.Candy += 375;
			}
			else if(index == 5) {
				GameRecord.Instance.Candy += 650;
			}
					
			// candy money UI 업데이트
			Transform childTrans = transform.parent.parent.parent.FindChild("Button_Candy");
			Transform child = childTrans.FindChild("UILabel (candy)");
			LabelGUI_TotalCoin label = child.GetComponent<LabelGUI_TotalCoin>();
			label.onUpdate();			
			
			Global.soundManager.PlayEffect(Global.soundManager.coinSound);
		}
	}
	
	
	/// <summary>
	/// Acts only on Android. If the payment manager is not initialised yet, the tap only starts
	/// init, so the player must tap again to buy. A SKU the inventory reports as already purchased
	/// is consumed instead of bought again.
	/// </summary>
	void purchaseItem(string SKU) {
		if(Application.platform == RuntimePlatform.Android) {
			if( GPaymentManager.isInited == true) {			
				if(Singletone<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(SKU)) {
					GPaymentManager.consume(SKU);
				}
				else {
					Singletone<AndroidInAppPurchaseManager>.instance.purchase (SKU);
				}
			}
			else {
				GPaymentManager.init();
			}
		}
	}
}
