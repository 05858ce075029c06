// The rules the jobs 2-17 rest on: prices and caps, alerts, the continue, records, stars and
// fever, swipes, turns, and billing that answers unpaid.
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests_A : GameTest
{
	#region Prices and caps

	[Fact]
	public void Upgrade_CostsRiseWithTheLevelUpToMax_ThenNothingMoreIsCharged()
	{
		Launch(prefs: Saved("Coin", 40000));
		Do("tap", "click Button_Store");
		int coin = 40000;
		foreach (int price in new[] { 500, 2000, 5000, 10000, 20000 }) {
			Assert.Equal(price.ToString(), Text("Equip/Window/Label_Price"));
			Do("click Button_UpgradeItem");
			Assert.Equal(coin -= price, GameRecord.Instance.Coin);
		}
		Assert.Equal("MAX", Text("Equip/Window/Label_Price"));
		Assert.Equal("Lv 5", Text("Button_Item0 (Upgrade)/Label_Level"));
		Assert.True(Active("Equip/Window/Gage5"));
		Do("click Button_UpgradeItem");
		Assert.Equal(5, GameRecord.Instance.equipItems[0]);
		Assert.Equal(coin, GameRecord.Instance.Coin);
		Assert.Equal("UI (GameReady)", Top.name);

		// 2500 coins left: levels 1 and 2 of item 1, then too few for level 3.
		Do("click Button_Item1 (Upgrade)", "click Button_UpgradeItem", "click Button_UpgradeItem", "click Button_UpgradeItem");
		Assert.Equal(2, GameRecord.Instance.equipItems[1]);
		Assert.Equal(0, GameRecord.Instance.Coin);
		Assert.Equal("UI Alert (Coin)", Top.name);
	}

	[Fact]
	public void Boosts_ArePricedByKind_TheLastBoughtWithExactlyTheCoinsLeft_AndStopAt99()
	{
		Launch(prefs: Saved("Coin", 5300, "BoostItems", "98,0,0,0,0,0,0,0,0,0"));
		Do("tap", "click Button_Store");
		// The four kinds cost 5300 in all: the last is bought with exactly the coins left.
		int coin = 5300;
		int[] price = { 1000, 800, 1500, 2000 };
		for (int i = 0; i < 4; i++) {
			Do("click Button_Item" + i + " (Boost)", "click Button_BuyItem");
			Assert.Equal(coin -= price[i], GameRecord.Instance.Coin);
		}
		Assert.Equal("99", Text("Button_Item0 (Boost)/Label_Count"));
		// At 99 the purchase stops before the price: no alert for the coins that are missing.
		Do("click Button_Item0 (Boost)", "click Button_BuyItem");
		Assert.Equal(99, GameRecord.Instance.boostItems[0]);
		Assert.Equal("UI (GameReady)", Top.name);
	}

	[Fact]
	public void CoinPacks_Plain_TradeCandyForCoinsByTheTable()
	{
		Launch(prefs: Saved("Candy", 980));
		Do("tap", "click Button_Coin");
		int[] candy = { 10, 20, 50, 100, 300, 500 }, coins = { 10000, 22000, 57500, 120000, 375000, 650000 };
		int c = 980, k = 0;
		for (int i = 0; i < 6; i++) {
			Do("click Button_Coin" + (i + 1));
			Assert.Equal(c -= candy[i], GameRecord.Instance.Candy);
			Assert.Equal(k += coins[i], GameRecord.Instance.Coin);
		}
	}

	[Fact]
	public void Packs_Kakao_CoinsHeartsAndCandy_ByTheirTables()
	{
		KakaoLogin(Saved("Candy", 1660));
		Do("click Button_Life");
		int[] candy = { 10, 20, 50, 100, 300, 500 }, coins = { 10000, 22000, 57500, 120000, 375000, 650000 };
		int[] heartPrice = { 10, 20, 50, 100, 200, 300 }, hearts = { 10, 22, 60, 70, 150, 300 };
		int c = 1660, life = 5, k = 0;
		for (int i = 0; i < 6; i++) {
			Do("click Button_Life" + (i + 1));
			Assert.Equal(hearts[i].ToString(), Text("Label_Heart"));
			Do("click Button_Yes (HeartConfirm)");
			Assert.Equal(c -= heartPrice[i], GameRecord.Instance.Candy);
			Assert.Equal(life += hearts[i], GameRecord.Instance.Life);
		}
		Do("click CoinTab");
		for (int i = 0; i < 6; i++) {
			Do("click Button_Coin" + (i + 1));
			Assert.Equal(coins[i].ToString(), Text("Label_Coin"));
			Do("click Button_Yes (CoinConfirm)");
			Assert.Equal(c -= candy[i], GameRecord.Instance.Candy);
			Assert.Equal(k += coins[i], GameRecord.Instance.Coin);
		}
		Do("click CandyTab");
		int[] packs = { 10, 22, 58, 120, 375, 650 };
		for (int i = 0; i < 6; i++) {
			Do("click Button_Candy" + (i + 1));
			Assert.Equal(packs[i].ToString(), Text("Label_Candy"));
			Do("click Button_No (CandyConfirm)");
		}
		Assert.Equal("UI (BuyCoin Kakao)", Top.name);
	}

	[Fact]
	public void Characters_CostCoinsOrCandy_OneShortAsksForMore_ExactlyThePriceBuys()
	{
		Launch(prefs: Saved("Coin", 39999, "Candy", 29));
		Do("tap", "click Button_Right", "click Button_Play2", "click Button_Right", "click Button_Play3");
		Assert.Equal(19999, GameRecord.Instance.Coin);
		Do("click Button_Right", "click Button_Play4");
		Assert.Equal("UI Alert (Coin)", Top.name);
		Do("click Button_No", "click Button_Right", "click Button_Play5");
		Assert.Equal("UI Alert (Candy)", Top.name);
		Assert.Equal(new[] { 1, 1, 1, 0, 0 }, GameRecord.Instance.playerItems.Take(5));
		Assert.Equal(19999, GameRecord.Instance.Coin);
		Assert.Equal(29, GameRecord.Instance.Candy);

		Launch(prefs: Saved("Coin", 20000, "Candy", 30));
		Do("tap", "click Button_Left", "click Button_Play5", "click Button_Left", "click Button_Play4");
		Assert.Equal(0, GameRecord.Instance.Coin);
		Assert.Equal(0, GameRecord.Instance.Candy);
		Assert.Equal(new[] { 1, 0, 0, 1, 1 }, GameRecord.Instance.playerItems.Take(5));
	}

	#endregion

	#region Continue

	[Fact]
	public void Continue_CandyShortOrNoAd_KeepsCounting_ThenTheResultOpens()
	{
		StartRun("Cheat_ShowAd", 0);
		Die();
		// No candy: nothing happens. No ad to show: the count stands while asking, then runs on.
		Do("click Button_CandyContinue", "click Button_Ad");
		Assert.Equal("UI (Continue)", Top.name);
		Assert.False(Global.gameController._isStopContinueCount);
		Assert.True(Global.player.IsDead());
		Do("wait 9");
		Assert.Equal("0", Text("Label_Timer"));
		Assert.Equal("UI (Continue)", Top.name);
		Do("wait 1");
		Assert.NotEqual("UI (Continue)", Top.name);
		Do("wait 1.5");
		Assert.Equal("UI (GameOver)", Top.name);
	}

	[Fact]
	public void Continue_CandyDoublesEachTime_AdsEndAfterThree_ARestartResetsBoth()
	{
		StartRun();
		foreach (string cost in new[] { "x1", "x2", "x4" }) {
			Die();
			Assert.Equal(cost, Text("Button_CandyContinue/Label_Count"));
			Assert.True(Active("Button_Ad"));
			Do("click Button_Ad", "wait 7.5");
		}
		Die();
		Assert.Equal("x8", Text("Button_CandyContinue/Label_Count"));
		Assert.False(Find("Button_Ad").activeSelf);
		Do("click Button_Skip", "wait 1.6", "click Button_Restart", "click Button_Play1", "frames 2");
		Die();
		Assert.Equal("x1", Text("Button_CandyContinue/Label_Count"));
		Assert.True(Active("Button_Ad"));
		// So does a restart from the pause menu.
		Do("click Button_Ad", "wait 7.5", "click Button_Pause", "click Button_Restart");
		Die();
		Assert.Equal("x1", Text("Button_CandyContinue/Label_Count"));
	}

	#endregion

	#region Records

	[Fact]
	public void Death_InTheTutorialOrKakao_GoesStraightToTheResult_AndAndroidReportsANewBest()
	{
		// A first run on Android (the tutorial on): no continue offered; the new best is reported.
		Launch(platform: RuntimePlatform.Android);
		Do("tap", "click Button_Play1", "wait 3.5");
		Die();
		Assert.Equal("UI (GameOver)", Top.name);
		Assert.True(GameRecord.Instance.BestScore > 0);
		Assert.Equal("[GPlay] best score reported: " + GameRecord.Instance.BestScore, Log.Last(l => l.StartsWith("[GPlay]")));

		// Kakao: its own result screen, with the records kept.
		KakaoLogin(Saved("Coin", 50));
		Do("click Button_Start", "click Button_Play1", "click Button_Start", "wait 3", "touch Coin");
		Die();
		Assert.Equal("UI (GameOver Kakao)", Top.name);
		Assert.Equal(GameRecord.Instance.BestScore.ToString(), Text("UI (GameOver Kakao)/Camera/Anchor/Panel/Label_HiScore"));
		Assert.Equal("1", Text("UI (GameOver Kakao)/Camera/Anchor/Panel/Label_Coin"));
		Assert.Equal(GameRecord.Instance.TotalDistance + "m", Text("UI (GameOver Kakao)/Camera/Anchor/Panel/Label_Distance"));
		Assert.Equal(51, GameRecord.Instance.Coin);
		Assert.Equal(Global.player.GetRunDistance(), GameRecord.Instance.BestDistance);
		// Home: the lobby's row shows the new best, once.
		Do("click Button_Home");
		Assert.Equal(1, Rows("Rank Friend/Table"));
		Assert.Equal(GameRecord.Instance.BestScore.ToString(), Text("Rank Friend/Table/Item 01/Label (Score)"));
	}

	#endregion

	#region Stars and fever

	[Fact]
	public void Stars_OfAKindAddUp_AnotherKindStartsAgain_ThreeMakeAFeverThatReturnsToItsStage_GatesWrapAfterTheLast()
	{
		StartRun("EquipItems", "0,0,2,0");
		Place("Warp Gate");
		Do("leave Warp Gate");
		Assert.Equal(2, Global.levelMaker.curStageNum);
		UISprite[] star = Global.gameUIController._starSprite;
		foreach (string kind in new[] { "Item_Star01", "Item_Star01", "Item_Star02", "Item_Star02" }) {
			Place(kind);
			Do("touch " + kind, "wait 0.6");
		}
		Color blue = new Color(0f, 0f, 1f, 1f), white = new Color(1f, 1f, 1f, 1f);
		Assert.Equal(new[] { blue, blue, white }, star.Select(s => s.color));
		Assert.Equal(2, Global.levelMaker.curStageNum);
		Place("Item_Star02");
		Do("touch Item_Star02", "wait 1");
		// The fever: the coin stage for 8 + 2 per level of equipment 2, safe from hazards and gates.
		Assert.Equal(4, Global.levelMaker.curStageNum);
		Place("Enemy");
		Place("Warp Gate");
		Do("touch Enemy", "leave Warp Gate", "wait 11.5");
		Assert.False(Global.player.IsDead());
		Assert.Equal(4, Global.levelMaker.curStageNum);
		Do("wait 2");
		Assert.Equal(2, Global.levelMaker.curStageNum);
		Assert.All(star, s => Assert.Equal(white, s.color));
		// Lifted above the rebuilt stage, the runner drops back onto the track and lands.
		Assert.True(Until(() => Global.player.GetComponent<CharacterMotor>().IsGrounded(), 2f));
		Assert.Equal(2.1f, Global.player.transform.position.y, 1);
		Assert.Equal(PlayerAnimation.eState.RUN, Global.player.GetComponent<PlayerAnimation>().State);

		// Gates lead on to the last stage, and from it back to the first.
		foreach (int stage in new[] { 3, 1 }) {
			Place("Warp Gate");
			Do("leave Warp Gate");
			Assert.Equal(stage, Global.levelMaker.curStageNum);
		}
	}

	#endregion

	#region Swipes and turns

	[Fact]
	public void Swipe_TakesTheQuarterAroundEachAxis_AndOnlyTheFirstDirectionOfASwipe()
	{
		// A second launch: the first one's runner went with its scene and no longer reads swipes.
		Launch();
		StartRun();
		Do("swipe up");
		Assert.Single(Log, l => l.StartsWith("swipe UP"));
		PlayerInput input = Global.player.GetComponent<PlayerInput>();
		// A finger's swipe at an angle (the start's swipe command only knows the four axes).
		var cases = new[] { (44.8f, "right"), (45.2f, "up"), (134.8f, "up"), (135.2f, "left"), (224.8f, "left"),
			(225.2f, "down"), (314.8f, "down"), (315.2f, "right") };
		foreach ((float angle, string side) in cases) {
			float a = angle * Mathf.PI / 180f;
			Gesture g = new Gesture { swipeVector = new Vector2(Mathf.Cos(a), Mathf.Sin(a)) * 100f };
			EasyTouch.RaiseSwipe(g);
			EasyTouch.RaiseSwipe(new Gesture { swipeVector = new Vector2(0f, -100f) });
			string read = (input.IsSwipeUp() ? "up" : "") + (input.IsSwipeLeft() ? "left" : "") + (input.IsSwipeDown() ? "down" : "") + (input.IsSwipeRight() ? "right" : "");
			EasyTouch.RaiseSwipeEnd(g);
			Assert.Equal(side, read);
		}
	}

	[Fact]
	public void Turns_OnlyOnATurnBlock_ToItsSide_AndABothWayBlockHoldsTheTrackUntilTaken()
	{
		StartRun();
		Transform me = Global.player.transform;
		// A trigger met away from its block turns nothing, and leaving it drops the flag.
		Assert.True(Until(() => GameObject.Find("Turn Trigger(Clone)")));
		Do("touch Turn Trigger", "key Q", "key E", "leave Turn Trigger");
		Assert.Equal(0f, me.eulerAngles.y);

		// A one-way block turns only to its side.
		Platform.BlockType type = Platform.BlockType.BT_NORMAL;
		Assert.True(Follow(() => Global.levelMaker.Check_TurnBlock() && (type = Global.levelMaker.GetCurrent_TurnBlockType()) != Platform.BlockType.BT_BOTH_TURN, 300f));
		float yaw = me.eulerAngles.y;
		bool left = type == Platform.BlockType.BT_LEFT_TURN;
		EnterTurnTrigger();
		Do(left ? "key E" : "key Q", "frames 2");
		Assert.Equal(yaw, me.eulerAngles.y);
		Do(left ? "key Q" : "key E", "frames 1");
		Assert.Equal(left ? -90f : 90f, DeltaAngle(yaw, me.eulerAngles.y), 1);

		// A both-way block: nothing is laid past it until the runner takes a side, then the track follows.
		Assert.True(Follow(() => Global.levelMaker.Check_TurnBlock() && Global.levelMaker.GetCurrent_TurnBlockType() == Platform.BlockType.BT_BOTH_TURN, 300f));
		Vector3 ahead = me.TransformDirection(new Vector3(0f, 0f, 1f));
		Platform t = Laid().OrderBy(b => b.transform.position.x * ahead.x + b.transform.position.z * ahead.z).Last();
		Assert.Equal(Platform.BlockType.BT_BOTH_TURN, t._blockType);
		EnterTurnTrigger();
		Do("key Q", "frames 1");
		Vector3 next = t.transform.position - me.TransformDirection(new Vector3(10f, 0f, 0f));
		Assert.Contains(Laid(), b => (b.transform.position - next).magnitude < 0.1f);
		Do("wait 1");
		Assert.True(OnTrack());
	}

	static Platform[] Laid()
	{
		return Engine.Objects.Where(o => o && o.activeInHierarchy && o.GetComponent<Platform>()).Select(o => o.GetComponent<Platform>()).ToArray();
	}

	#endregion

	#region Billing

	[Fact]
	public void CandyPurchase_OnAndroid_GoesToBillingWhichAnswersUnpaid_SoNoCandyIsAdded()
	{
		Launch(platform: RuntimePlatform.Android, prefs: Saved("Candy", 3));
		Do("tap", "click Button_Coin", "click CandyTab", "click Button_Candy1");
		// The first tap connects billing; the next asks it for the pack's product, which is not paid.
		Assert.True(GPaymentManager.isInited);
		Assert.Empty(Asked());
		Do("click Button_Candy1");
		string sku = Assert.Single(Asked());
		Assert.EndsWith("_candy1", sku);
		Assert.Equal(3, GameRecord.Instance.Candy);
		Assert.Equal("3", Text("UI (BuyCoin)/Camera/Anchor/Panel/Button_Candy/UILabel (candy)"));
		// A product still owned from before is used up first, which adds no candy either.
		Singletone<AndroidInAppPurchaseManager>.instance.inventory.MarkPurchased(sku);
		Do("click Button_Candy1");
		Assert.False(Singletone<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(sku));
		Assert.Single(Asked());
		Assert.Equal(3, GameRecord.Instance.Candy);

		// Kakao: the confirm popup's Yes goes the same way.
		KakaoLogin(Saved("Candy", 3), RuntimePlatform.Android);
		Do("click Button_Life", "click CandyTab");
		Do("click Button_Candy2", "click Button_Yes (CandyConfirm)", "click Button_Candy2", "click Button_Yes (CandyConfirm)");
		Assert.EndsWith("_candy2", Asked().Last());
		Assert.Equal(2, Asked().Length);
		Assert.Equal(3, GameRecord.Instance.Candy);
		Assert.Equal("3", Text("UI (BuyCoin Kakao)/Camera/Anchor/Panel/Asset Panel (Up)/Label_Candy"));
	}

	/// <summary>The products asked of billing so far.</summary>
	string[] Asked()
	{
		return Log.Where(l => l.StartsWith("[Billing] purchase ")).Select(l => l.Split(' ')[2].TrimEnd(':')).ToArray();
	}

	#endregion
}
