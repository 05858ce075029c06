// The jobs 2-17 of the game, each played once through the start's scenes and typed commands.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests_A : GameTest
{
	[Fact]
	public void Job02_ConsentAndKakaoLogin()
	{
		Launch(kakao: true);
		Assert.Equal("UI (Agreement)", Top.name);
		Assert.False(Find("Button_Yes").activeSelf);
		Do("click Checkbox_Agree1");
		Assert.False(Find("Button_Yes").activeSelf);
		Do("click Checkbox_Agree2");
		Assert.True(Find("Button_Yes").activeSelf);
		// Unticking an agreement hides the button; ticking it again shows it.
		Do("click Checkbox_Agree1");
		Assert.False(Find("Button_Yes").activeSelf);
		Do("click Checkbox_Agree1");
		Do("click Button_Yes");
		Assert.Equal("UI (Login)", Top.name);

		// No sign-in data: the login fails and stays; with it, the game opens on the ranking lobby.
		string data = KakaoService.DataFile;
		KakaoService.DataFile = null;
		Do("click Button_Login", "frames 2");
		Assert.Null(GameObject.Find("LevelMaker"));
		KakaoService.DataFile = data;
		Do("click Button_Login", "frames 3");
		Assert.NotNull(GameObject.Find("LevelMaker"));
		Assert.Equal("Mina", KakaoLocalUser.Instance.nickName);
		Assert.Equal("UI (Rank)", Top.name);
	}

	[Fact]
	public void Job03_TitleAndCharacterSelect()
	{
		Launch();
		Assert.Equal("UI (Title)", Top.name);
		Do("tap");
		Assert.Equal("UI (SelectPlayer)", Top.name);
		Transform cam = Find("UI (SelectPlayer)/Player Camera").transform;
		// The saved character 0: its description, the shared start button with its check mark.
		Assert.True(Active("Desc0") && Active("Button_Play1") && Active("Button_Play1/Check"));

		// Left from the first wraps to the last (locked: its own buy button), the camera slides to it.
		Do("click Button_Left", "wait 1");
		Assert.True(Active("Desc4") && Active("Button_Play5"));
		Assert.False(Active("Desc0") || Active("Button_Play1"));
		Assert.Equal(12f, cam.position.x, 2);
		Do("click Button_Right", "wait 1");
		Assert.True(Active("Desc0") && Active("Button_Play1"));
		Assert.Equal(0f, cam.position.x, 2);
		Do("click Button_Right", "click Button_Right", "wait 1");
		Assert.True(Active("Desc2") && Active("Button_Play3"));

		// A drag moves the camera with the finger; the release centres the nearest character.
		Do("drag Drag Area 200");
		Assert.InRange(cam.position.x, 3.6f, 4.1f);
		Do("wait 1");
		Assert.Equal(3f, cam.position.x, 2);
		Assert.True(Active("Desc1") && Active("Button_Play2"));
		Assert.False(Active("Desc2") || Active("Button_Play1"));

		// Back to the title, whose next tap opens the select screen again.
		Do("click Button_Back");
		Assert.Equal("UI (Title)", Top.name);
		Do("tap");
		Assert.Equal("UI (SelectPlayer)", Top.name);
	}

	[Fact]
	public void Job04_BuyingALockedCharacter()
	{
		string f = Saved("Coin", 6000);
		Launch(prefs: f);
		Do("tap", "click Button_Right", "click Button_Play2");
		// Character 1 costs 5000 coins: paid, owned, the shared start button shows (not yet chosen).
		Assert.Equal(1000, GameRecord.Instance.Coin);
		Assert.Equal(1, GameRecord.Instance.playerItems[1]);
		Assert.Equal("1000", Text("UI (SelectPlayer)/Camera/Anchor/Panel/Button_Coin/UILabel (coin)"));
		Assert.True(Active("Button_Play1") && !Active("Button_Play2") && !Active("Button_Play1/Check"));
		// The purchase is saved at once: the app quits (writing only what was saved) and the character stays owned.
		PlayerPrefs.Save();
		Launch(prefs: f);
		Do("tap", "click Button_Right");
		Assert.Equal(1, GameRecord.Instance.playerItems[1]);

		// Its start button runs with it, and it is the saved choice.
		Do("click Button_Play1", "wait 2.5");
		Assert.Equal("Player1", Global.player.name);
		Assert.False(Find("Player0").activeSelf);
		Assert.Equal(1, GameRecord.Instance.SelectPlayer);
		Assert.Equal(GameController.eGameState.Play, Global.gameController.GetState());
	}

	[Fact]
	public void Job05_StartingARun_PlainAndKakao()
	{
		// Plain: title, select, start; the intro clip makes the runner jump, then starts the run.
		Launch(prefs: Saved());
		Do("tap", "click Button_Play1");
		Assert.Equal("UI (GamePlay)", Top.name);
		Assert.Equal(1, Global.introCamera.GetComponent<IntroCamera>()._state);
		Assert.Equal(SimpleCamera.eState.Intro, Global.cameraScript._state);
		Do("wait 0.8");
		Assert.True(Global.player.transform.position.y > 2.2f);
		Assert.NotEqual(GameController.eGameState.Play, Global.gameController.GetState());
		Do("wait 1.5");
		Assert.Equal(GameController.eGameState.Play, Global.gameController.GetState());
		Assert.Equal(2, Global.introCamera.GetComponent<IntroCamera>()._state);
		Assert.Equal(1, GameRecord.Instance.TotalGamePlay);
		float z = Global.player.transform.position.z;
		Do("wait 1");
		Assert.InRange(Global.player.transform.position.z - z, 12f, 18f);
		Assert.Equal(SimpleCamera.eState.Game, Global.cameraScript._state);

		// Kakao: lobby, select, the ready screen, start.
		KakaoLogin();
		Do("click Button_Start");
		Assert.Equal("UI (SelectPlayer Kakao)", Top.name);
		// Its counts are the asset panel's only.
		Assert.Null(Helper.FindChild(Top, "UILabel (coin)"));
		Do("click Button_Play1");
		Assert.Equal("UI (GameReady)", Top.name);
		Do("click Button_Start", "wait 2.5");
		Assert.Equal("UI (GamePlay)", Top.name);
		Assert.Equal(GameController.eGameState.Play, Global.gameController.GetState());
		Assert.True(Player.isEnableInput);
	}

	[Fact]
	public void Job06_GameReady_UpgradeAndBoost()
	{
		string f = Saved("Coin", 3000);
		Launch(prefs: f);
		Do("tap", "click Button_Store");
		Assert.Equal("UI (GameReady)", Top.name);
		Assert.Equal("500", Text("Equip/Window/Label_Price"));
		Assert.Equal("3000", Text("UI (GameReady)/Camera/Anchor/Panel/Asset Panel (Up)/Label_Coin"));

		// Equipment 1: chosen, upgraded for 500 to level 1; gauge, level label, next price and coins follow.
		Do("click Button_Item1 (Upgrade)");
		Assert.True(Active("Equip/Selector1") && Active("Equip/Desc1") && !Active("Equip/Selector0"));
		Do("click Button_UpgradeItem");
		Assert.Equal(2500, GameRecord.Instance.Coin);
		Assert.Equal(1, GameRecord.Instance.equipItems[1]);
		Assert.Equal("Lv 1", Text("Button_Item1 (Upgrade)/Label_Level"));
		Assert.True(Active("Equip/Window/Gage1") && !Active("Equip/Window/Gage2"));
		Assert.Equal("2000", Text("Equip/Window/Label_Price"));
		Assert.Equal("2500", Text("UI (GameReady)/Camera/Anchor/Panel/Asset Panel (Up)/Label_Coin"));
		// Each purchase is saved at once: the app quits (writing only what was saved) and it stays.
		PlayerPrefs.Save();
		Launch(prefs: f);
		Assert.Equal(1, GameRecord.Instance.equipItems[1]);
		Do("tap", "click Button_Store");

		// Boost 2 costs 1500: bought once; the second try finds too few coins and asks to buy some.
		Do("click Button_Item2 (Boost)");
		Assert.True(Active("Boost/Selector2") && Active("Boost/Desc2") && !Active("Boost/Selector0"));
		Do("click Button_BuyItem");
		Assert.Equal(1000, GameRecord.Instance.Coin);
		Assert.Equal(1, GameRecord.Instance.boostItems[2]);
		Assert.Equal("1", Text("Button_Item2 (Boost)/Label_Count"));
		Assert.Equal("1000", Text("UI (GameReady)/Camera/Anchor/Panel/Asset Panel (Up)/Label_Coin"));
		Do("click Button_BuyItem");
		Assert.Equal("UI Alert (Coin)", Top.name);
		Assert.Equal(1000, GameRecord.Instance.Coin);
		Do("click Button_No", "click Button_Back");
		Assert.Equal("UI (SelectPlayer)", Top.name);
		PlayerPrefs.Save();
		Launch(prefs: f);
		Assert.Equal(1, GameRecord.Instance.boostItems[2]);
	}

	[Fact]
	public void Job07_Running_DistanceScoreHudAlertsDragonButton()
	{
		// With 499 coins no dragon button comes; with 500 it slides in 2 s into the run and leaves 3 s later.
		StartRun("Coin", 499);
		Do("wait 2.5");
		Assert.False(Active("DragonSkip"));
		StartRun("Coin", 500);
		Assert.False(Active("DragonSkip"));
		Do("wait 2");
		Assert.True(Active("Button_Dragon"));
		Do("wait 3.5");
		Assert.False(Find("DragonSkip").activeSelf);

		// About 10 m a second; the score follows the distance on the HUD.
		int d = Global.player.GetRunDistance();
		Do("wait 2");
		Assert.InRange(Global.player.GetRunDistance() - d, 19, 22);
		Assert.Equal(((int)Global.player.GetScore()).ToString(), Text("Label_Score"));
		Assert.Equal("0", Text("UI (GamePlay)/Camera/Anchor/Panel/Label_Coin"));

		// Every 250 m an alert shows the distance for a while.
		Assert.False(Find("Distance").activeSelf);
		Assert.True(Until(() => Find("Distance").activeSelf));
		Assert.Equal(250, Global.player.GetRunDistance());
		Assert.Equal("250m", Text("Label_Distance"));
		Do("wait 2");
		Assert.False(Find("Distance").activeSelf);
		Assert.True(Until(() => Find("Distance").activeSelf));
		Assert.Equal("500m", Text("Label_Distance"));
	}

	[Fact]
	public void Job08_Steering_JumpSlideTurnsPendingInputClamp()
	{
		StartRun();
		Transform me = Global.player.transform;
		// A swipe before the turn trigger, outside a pending-input trigger, is lost; one at the trigger turns.
		float yaw = me.eulerAngles.y;
		string side = NextTurnBlock();
		Do("swipe " + side);
		EnterTurnTrigger();
		Do("frames 2");
		Assert.Equal(yaw, me.eulerAngles.y);
		Do(side == "left" ? "key Q" : "key E", "frames 1");
		Assert.Equal(side == "left" ? -90f : 90f, DeltaAngle(yaw, me.eulerAngles.y), 1);
		Do("wait 1");
		Assert.True(OnTrack());

		// Inside the pending-input trigger the early swipe is kept and taken at the turn trigger.
		yaw = me.eulerAngles.y;
		side = NextTurnBlock();
		Do("touch PendingInput Trigger", "swipe " + side);
		EnterTurnTrigger();
		Assert.Equal(side == "left" ? -90f : 90f, DeltaAngle(yaw, me.eulerAngles.y), 1);
		Do("wait 1");
		Assert.True(OnTrack());

		// Steering stops 2 to either side of the corridor's centre.
		float centre = me.InverseTransformDirection(me.position).x;
		Do("axis Horizontal 1", "wait 1");
		Assert.Equal(centre + 2f, me.InverseTransformDirection(me.position).x, 3);
		Do("axis Horizontal -1", "wait 2", "axis Horizontal 0");
		Assert.Equal(centre - 2f, me.InverseTransformDirection(me.position).x, 3);

		PlayerAnimation anim = Global.player.GetComponent<PlayerAnimation>();
		Do("swipe up", "wait 0.3");
		Assert.True(me.position.y > 3f);
		Assert.Equal(PlayerAnimation.eState.JUMP, anim.State);
		// A swipe up in the air is dropped, not kept for the landing.
		Do("swipe up");
		Assert.True(Until(() => anim.State == PlayerAnimation.eState.RUN, 2f));
		Do("frames 2");
		Assert.Equal(2.1f, me.position.y, 1);
		Do("swipe down");
		Assert.Equal(PlayerAnimation.eState.SLIDE, anim.State);
		Do("wait 1.1");
		Assert.Equal(PlayerAnimation.eState.RUN, anim.State);
	}

	[Fact]
	public void Job09_Pickups_CoinsCandyMagnetDashShieldStarsFever()
	{
		StartRun("EquipItems", "1,0,0,0");
		Player p = Global.player;
		float score = p.GetScore();
		Do("touch Coin");
		Assert.Equal(1, p.GetCoinCount());
		Assert.Equal("1", Global.gameUIController.gui_Coin.text);
		Assert.InRange(p.GetScore() - score, 10f, 11f);
		GameObject candy = Place("Candy");
		Do("touch Candy");
		Assert.Equal(1, GameRecord.Instance.Candy);
		Assert.False(candy.activeSelf);

		// The shield takes one hit and is spent.
		Place("Item_Shield");
		Do("touch Item_Shield");
		Assert.True(Player.isShieldItem);
		Place("Enemy");
		Do("touch Enemy");
		Assert.False(p.IsDead() || Player.isShieldItem);

		// Magnet (equipment 0 at level 1: 10 s) and dash (level 0: 8 s, at speed 28, then a blink):
		// the dash is the one the track laid ahead, met as the runner reaches it.
		Transform me = p.transform;
		GameObject dash = Engine.Objects.First(o => o && o.activeInHierarchy && o.name == "Item_Speed(Clone)" && o.transform.position.z > me.position.z);
		Assert.True(Until(() => me.position.z >= dash.transform.position.z - 0.5f));
		Place("Item_Magnet");
		Do("touch Item_Magnet", "touch Item_Speed");
		Assert.False(dash.activeSelf);
		Assert.True(Player.isMagneticItem && Player.isDashItem);
		Assert.Equal(28f, p.GetComponent<CharacterMotor>().movement.maxForwardSpeed);
		Do("wait 7.8");
		Assert.True(Player.isMagneticItem && Player.isDashItem);
		Do("wait 0.3");
		Assert.False(Player.isDashItem);
		Assert.True(Player.isMagneticItem);
		// The magnet pulls a coin within reach to the runner, who takes it on contact.
		Assert.True(Until(() => Engine.Objects.Any(o => o && o.activeInHierarchy && o.tag == "Coin" && Vector3.Distance(o.transform.position, me.position) < 0.5f), 1.5f));
		int coins = p.GetCoinCount();
		Do("touch Coin");
		Assert.Equal(coins + 1, p.GetCoinCount());
		Do("wait 2");
		Assert.False(Player.isMagneticItem);

		// Three stars of a kind colour the HUD and start the fever: the coin stage for 8 s.
		for (int i = 1; i <= 3; i++) {
			Place("Item_Star01");
			Do("touch Item_Star01", "wait 0.6");
			Assert.Equal(new Color(1f, 0f, 0f, 1f), Find("Stars/Star" + i).GetComponent<UISprite>().color);
		}
		Do("wait 1");
		Assert.Equal(4, Global.levelMaker.curStageNum);
		Do("touch Coin_Red");
		Assert.Equal(coins + 5, p.GetCoinCount());
		Do("wait 9");
		Assert.Equal(1, Global.levelMaker.curStageNum);
		Assert.Equal(new Color(1f, 1f, 1f, 1f), Find("Stars/Star1").GetComponent<UISprite>().color);
	}

	[Fact]
	public void Job10_DragonRide()
	{
		StartRun("Coin", 600, "EquipItems", "0,0,0,1");
		// The head start is offered from 2 s into the run for 3 s; taken at the last moment here.
		Assert.True(Follow(() => Active("DragonSkip")));
		Follow(() => false, 2.9f);
		Do("click Button_Dragon");
		float t0 = Time.time;
		// 500 coins: the runner rides the dragon, which carries the camera, the pickups and the turns.
		Assert.Equal(100, GameRecord.Instance.Coin);
		GameObject dragon = Find("dash_dragon");
		Assert.True(Global.player.isDragonItem);
		Assert.Same(dragon, Global.player.GetControlPlayer());
		Assert.Equal("joint8", Global.player.transform.parent.name);
		Assert.Same(dragon.transform, Global.cameraScript.whoToLookAt);
		Vector3 at = dragon.transform.position;
		Do("frames 9");
		Assert.Equal(6f, (dragon.transform.position - at).magnitude, 1);
		Assert.Equal(2f, dragon.transform.position.y, 3);
		float yaw = dragon.transform.eulerAngles.y;
		Assert.True(Follow(() => dragon.transform.eulerAngles.y != yaw));
		Assert.Equal(90f, Mathf.Abs(DeltaAngle(yaw, dragon.transform.eulerAngles.y)), 1);
		int d = Global.player.GetRunDistance();
		float t = Time.time;
		Follow(() => false, 1f);
		Assert.InRange((Global.player.GetRunDistance() - d) / (Time.time - t), 22.5f, 25.5f);
		Assert.True(OnTrack());

		Enemy enemy = Place("Enemy").GetComponent<Enemy>();
		Do("touch Enemy");
		Assert.Equal(Enemy.eState.Blow, enemy._state);
		Assert.False(Global.player.IsDead());

		// After 10 s (dragon item level 1) the runner is put down and blinks; the dragon is parked away.
		Assert.True(Until(() => !Global.player.isDragonItem, 12f));
		Assert.InRange(Time.time - t0, 9.9f, 10.9f);
		Assert.Null(Global.player.transform.parent);
		Assert.Same(Global.player.transform, Global.cameraScript.whoToLookAt);
		Assert.True(dragon.transform.position.y < -1000f);
		Place("Enemy");
		Do("touch Enemy");
		Assert.False(Global.player.IsDead());
	}

	[Fact]
	public void Job11_HazardsDeathDashSmash()
	{
		StartRun();
		// Dashing, the runner knocks hazards away and breaks the pillar and the dog.
		Place("Item_Speed");
		Do("touch Item_Speed");
		GameObject enemy = Place("Enemy"), pillar = Place("stage03_obj05"), dog = Place("stage03_obj07");
		Do("touch Enemy", "touch stage03_obj05", "bump stage03_obj07");
		Assert.False(Global.player.IsDead());
		Assert.Equal(Enemy.eState.Blow, enemy.GetComponent<Enemy>()._state);
		Assert.False(pillar.activeSelf || dog.activeSelf);
		Assert.NotNull(GameObject.Find("stage03_pillar_break(Clone)"));
		Assert.NotNull(GameObject.Find("stage03_dog_break(Clone)"));
		// Thrown for a second, then taken off the track (the pool may lay it again elsewhere).
		Do("wait 1.1");
		Assert.True(!enemy.activeSelf || enemy.GetComponent<Enemy>()._state == Enemy.eState.Idle);

		// After the dash and its blink, a hazard kills: the runner stops and the continue popup follows.
		Do("wait 10.3");
		Assert.Null(GameObject.Find("stage03_pillar_break(Clone)"));
		Place("Obstacle");
		Do("touch Obstacle");
		Assert.True(Global.player.IsDead());
		Assert.False(Global.player.GetComponent<CharacterMotor>().enabled);
		Assert.False(Global.player.collider.enabled);
		float z = Global.player.transform.position.z;
		Do("wait 1");
		Assert.Equal(z, Global.player.transform.position.z);
		Assert.Equal("UI (GamePlay)", Top.name);
		Do("wait 0.6");
		Assert.Equal("UI (Continue)", Top.name);
		Assert.Equal(GameController.eGameState.GameOver, Global.gameController.GetState());
	}

	[Fact]
	public void Job12_ContinuePopup_CountdownCandyAdSkip()
	{
		StartRun("Candy", 3);
		Die();
		Assert.Equal("9", Text("Label_Timer"));
		Assert.Equal("x1", Text("Button_CandyContinue/Label_Count"));
		Assert.True(Active("Button_Ad"));
		Do("wait 3.1");
		Assert.Equal("6", Text("Label_Timer"));

		// One candy: the popup closes, and after the fade the runner is back at the start, running.
		Do("click Button_CandyContinue");
		Assert.Equal(2, GameRecord.Instance.Candy);
		Assert.Equal("UI (GamePlay)", Top.name);
		Do("wait 1.2");
		Assert.False(Global.player.IsDead());
		Assert.Equal(GameController.eGameState.Play, Global.gameController.GetState());
		Assert.InRange(Global.player.transform.position.z, -5.95f, 15f);

		// The next continue costs 2 candy; an ad pays for it instead.
		Do("wait 6.3");
		Die();
		Assert.Equal("x2", Text("Button_CandyContinue/Label_Count"));
		Do("click Button_Ad", "wait 1.2");
		Assert.Equal(2, GameRecord.Instance.Candy);
		Assert.Equal(1, Global.gameController._rewardAd_ContinueCount);
		Assert.False(Global.player.IsDead());

		// Skip goes to the result.
		Do("wait 6.3");
		Die();
		Do("click Button_Skip", "wait 1.6");
		Assert.Equal("UI (GameOver)", Top.name);
		Assert.Equal(2, GameRecord.Instance.Candy);
	}

	[Fact]
	public void Job13_GameOverAndRecordsSaved()
	{
		string prefs = Saved("Coin", 100, "BestScore", 20, "BestDistance", 1000, "TotalDistance", 7);
		Launch(prefs: prefs);
		Do("tap", "click Button_Play1", "wait 2.5", "touch Coin", "touch Coin", "wait 2");
		Die();
		Do("click Button_Skip", "wait 1.6");
		// A new best score: shown with the run's score, coins, distance and level bonus, and saved.
		Assert.Equal("UI (GameOver)", Top.name);
		int score = (int)Global.player.GetScore(), dist = Global.player.GetRunDistance();
		Assert.InRange(score, 40, 80);
		Assert.True(Active("NewRecord"));
		Assert.Equal(score.ToString(), Text("UI (GameOver)/Camera/Anchor/Panel/Label_HiScore"));
		Assert.Equal(score.ToString(), Text("UI (GameOver)/Camera/Anchor/Panel/Label_Score"));
		Assert.Equal("2", Text("UI (GameOver)/Camera/Anchor/Panel/Label_Coin"));
		Assert.Equal(dist + "m", Text("UI (GameOver)/Camera/Anchor/Panel/Label_Distance"));
		Assert.Equal("0%", Text("Label_LevelBonus"));
		Assert.Equal("102", Text("UI (GameOver)/Camera/Anchor/Panel/Coin Window/Button_Coin/UILabel (coin)"));
		string saved = File.ReadAllText(prefs);
		foreach (string kv in new[] { "BestScore\ti\t" + score, "BestDistance\ti\t1000", "TotalDistance\ti\t" + (7 + dist), "Coin\ti\t102", "BestCoin\ti\t2", "TotalCoin\ti\t2" })
			Assert.Contains(kv + "\n", saved);

		// Restart from the result: the select screen, then a run at once; a lower score keeps the best.
		Do("click Button_Restart");
		Assert.Equal("UI (SelectPlayer)", Top.name);
		int jumps = Log.Count(l => l.Contains("onOneJump"));
		Do("click Button_Play1", "frames 2");
		Assert.Equal(GameController.eGameState.Play, Global.gameController.GetState());
		Die();
		Assert.Equal(jumps, Log.Count(l => l.Contains("onOneJump")));
		Do("click Button_Skip", "wait 1.6");
		Assert.False(Active("NewRecord"));
		Assert.Equal(score.ToString(), Text("UI (GameOver)/Camera/Anchor/Panel/Label_HiScore"));
		Assert.Equal(score, GameRecord.Instance.BestScore);
		Assert.Equal(2, GameRecord.Instance.TotalGamePlay);
		Do("click Button_Home");
		Assert.Equal("UI (Title)", Top.name);
	}

	[Fact]
	public void Job14_PauseResumeRestartBackToTitle()
	{
		StartRun();
		Do("wait 1", "click Button_Pause");
		Assert.Equal("UI (Pause)", Top.name);
		Assert.Equal(0f, Time.timeScale);
		int d = Global.player.GetRunDistance();
		Do("wait 1");
		Assert.Equal(d, Global.player.GetRunDistance());
		Do("click Button_Resume", "wait 1");
		Assert.Equal("UI (GamePlay)", Top.name);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Global.player.GetRunDistance() > d + 5);

		// Restart: a new run at once, from the start.
		Do("click Button_Pause", "click Button_Restart");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("UI (GamePlay)", Top.name);
		Assert.Equal(GameController.eGameState.Play, Global.gameController.GetState());
		Assert.True(Global.player.GetRunDistance() <= 1);
		Assert.InRange(Global.player.transform.position.z, -5.95f, -5f);

		// Menu: the title, with the runner standing.
		Do("wait 1", "click Button_Pause", "click Button_Menu");
		Assert.Equal("UI (Title)", Top.name);
		Assert.Equal(GameController.eGameState.Title, Global.gameController.GetState());
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Global.introCamera.GetComponent<IntroCamera>()._state);
		Assert.Equal(SimpleCamera.eState.Title, Global.cameraScript._state);
		float z = Global.player.transform.position.z;
		Do("wait 1");
		Assert.Equal(z, Global.player.transform.position.z);
		Do("tap");
		Assert.Equal("UI (SelectPlayer)", Top.name);

		// Kakao: the menu leads to the ready screen, whose Change Player and Back lead on to the lobby.
		KakaoLogin(Saved());
		Do("click Button_Start", "click Button_Play1", "click Button_Start", "wait 3", "click Button_Pause", "click Button_Menu");
		Assert.Equal("UI (GameReady)", Top.name);
		Do("click Button_ChangePlayer");
		Assert.Equal("UI (SelectPlayer Kakao)", Top.name);
		Do("click Button_Back");
		Assert.Equal("UI (Rank)", Top.name);
	}

	[Fact]
	public void Job15_Tutorial()
	{
		Launch(prefs: Saved("IsTutorialComplete", 0, "IsTutorialStart", 1, "Coin", 900));
		Do("tap", "click Button_Play1", "wait 2.5");
		GameObject[] hint = Global.tutorialController.gui_Tutorials;
		// Jump, turn left, turn right, tilt and star steps, each after its distance since the last step.
		int[] shown = { 0, 2, 4, 6, 9 }, meters = { 30, 112, 136, 136, 136 };
		for (int k = 0; k < shown.Length; k++) {
			int last = 0;
			Assert.True(Follow(() => hint[shown[k]].activeSelf || (last = Global.player.GetRunDistance()) < 0));
			Assert.InRange(last, meters[k] - 3, meters[k] - 1);
			Assert.True(Global.player.GetRunDistance() <= 1);
			if (k == 1) {
				// The left-turn block's pending-input trigger gives its own short hint.
				Assert.True(Follow(() => GameObject.Find("PendingInputLeft Trigger")));
				Do("touch PendingInputLeft Trigger");
				Assert.True(hint[3].activeSelf && !hint[2].activeSelf);
				Die();
				Do("click Button_Restart", "click Button_Play1");
			}
			if (k == 2) Do("wait 3", "click Button_Pause", "click Button_Restart");
			// A restart in a lesson, after a death or from the pause menu, gives that lesson again.
			if (k == 1 || k == 2) {
				Assert.True(Follow(() => hint[shown[k]].activeSelf || hint[shown[k + 1]].activeSelf));
				Assert.True(hint[shown[k]].activeSelf);
			}
		}
		Assert.Equal(1, GameRecord.Instance.IsTutorialStart);
		// 328 m after the stars the tutorial ends: the run's count starts again, with its hint.
		Assert.True(Follow(() => hint[8].activeSelf, 40f));
		Assert.Equal(1, GameRecord.Instance.IsTutorialComplete);
		Assert.Equal(0, GameRecord.Instance.IsTutorialStart);
		Assert.False(Global.tutorialController.IsTutorialStart());
		Assert.True(Global.player.GetScore() < 2f);
		// No distance alert nor dragon button came during the tutorial.
		Assert.DoesNotContain(Log, l => l.Contains("runAlertCount") || l.Contains("onShow_DragonButton"));
	}

	[Fact]
	public void Job16_ShopPlain()
	{
		Launch(prefs: Saved("Candy", 15));
		Do("tap", "click Button_Coin");
		Assert.Equal("UI (BuyCoin)", Top.name);
		Assert.True(Active("UI (BuyCoin)/Camera/Anchor/Panel/Coin Window") && !Active("UI (BuyCoin)/Camera/Anchor/Panel/Candy Window"));
		// 10 candy buy 10000 coins; the counters follow.
		Do("click Button_Coin1");
		Assert.Equal(5, GameRecord.Instance.Candy);
		Assert.Equal(10000, GameRecord.Instance.Coin);
		Assert.Equal("10000", Text("UI (BuyCoin)/Camera/Anchor/Panel/Button_Coin/UILabel (coin)"));
		Assert.Equal("5", Text("UI (BuyCoin)/Camera/Anchor/Panel/Button_Candy/UILabel (candy)"));
		// Too little candy: the alert offers the candy tab.
		Do("click Button_Coin1");
		Assert.Equal("UI Alert (Candy)", Top.name);
		Assert.Equal(10000, GameRecord.Instance.Coin);
		Do("click Button_Yes (candy)");
		Assert.Equal("UI (BuyCoin)", Top.name);
		Assert.True(Active("UI (BuyCoin)/Camera/Anchor/Panel/Candy Window") && !Active("UI (BuyCoin)/Camera/Anchor/Panel/Coin Window"));
		Do("click CoinTab");
		Assert.True(Active("Button_Coin6") && !Active("UI (BuyCoin)/Camera/Anchor/Panel/Candy Window"));
		Do("click Button_Back");
		Assert.Equal("UI (SelectPlayer)", Top.name);
		Assert.Equal("10000", Text("UI (SelectPlayer)/Camera/Anchor/Panel/Button_Coin/UILabel (coin)"));
	}

	[Fact]
	public void Job17_ShopKakao_ConfirmPopups()
	{
		KakaoLogin(Saved("Candy", 40));
		Do("click Button_Life");
		Assert.Equal("UI (BuyCoin Kakao)", Top.name);
		Assert.True(Active("Life Window") && !Active("UI (BuyCoin Kakao)/Camera/Anchor/Panel/Coin Window"));
		string asset = "UI (BuyCoin Kakao)/Camera/Anchor/Panel/Asset Panel (Up)/";

		// Hearts: the popup tells the count; No leaves all as it was, Yes pays 20 candy for 22 hearts.
		Do("click Button_Life2");
		Assert.Equal("UI PopUp (HeartConfirm)", Top.name);
		Assert.Equal("22", Text("Label_Heart"));
		Do("click Button_No (HeartConfirm)");
		Assert.Equal("UI (BuyCoin Kakao)", Top.name);
		Assert.Equal(40, GameRecord.Instance.Candy);
		Do("click Button_Life2", "click Button_Yes (HeartConfirm)");
		Assert.Equal("UI (BuyCoin Kakao)", Top.name);
		Assert.Equal(20, GameRecord.Instance.Candy);
		Assert.Equal(27, GameRecord.Instance.Life);
		Assert.Equal("20", Text(asset + "Label_Candy"));

		// Coins: 20 candy for 22000.
		Do("click CoinTab", "click Button_Coin2");
		Assert.Equal("22000", Text("Label_Coin"));
		Do("click Button_Yes (CoinConfirm)");
		Assert.Equal(0, GameRecord.Instance.Candy);
		Assert.Equal(22000, GameRecord.Instance.Coin);
		Assert.Equal("22000", Text(asset + "Label_Coin"));

		// Out of candy: the alert leads to the candy tab, whose pack asks the store (unpaid here).
		Do("click Button_Coin1");
		Assert.Equal("UI Alert (Candy)", Top.name);
		Do("click Button_Yes (candy)");
		Assert.True(Active("Candy Window") && !Active("Life Window"));
		Do("click Button_Candy1");
		Assert.Equal("10", Text("Label_Candy"));
		Do("click Button_Yes (CandyConfirm)");
		Assert.Equal("UI (BuyCoin Kakao)", Top.name);
		Assert.Equal(0, GameRecord.Instance.Candy);
		Do("click Button_Back");
		Assert.Equal("UI (Rank)", Top.name);
	}
}
