// Rules the jobs 18-34 rest on, and the mended joins of the first-commit code, each played through
// the start's scenes and typed commands.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests_B : GameTest
{
	static string[] Stack()
	{
		return Screens.Select(g => g.name).ToArray();
	}

	#region Track

	[Fact]
	public void Platform_RemoveCloseCoin_NoCoinOfABlockWithin4mOfItsObstacle()
	{
		Launch(prefs: Saved());
		Do("click Button_Config");
		int near = 0;
		for (int seed = 0; seed < 40; seed++) {
			UnityEngine.Random.seed = seed;
			Do("click Checkbox_Push");		// the push switch lays the track again
			foreach (GameObject block in Engine.Objects.Where(o => o && o.activeSelf && o.name.StartsWith("Block ") && o.name.EndsWith("(Clone)"))) {
				List<GameObject> held = Private<ArrayList>(block.GetComponent<Platform>(), "_object_list").Cast<GameObject>().ToList();
				foreach (GameObject obstacle in held.Where(o => o.tag == "Obstacle")) {
					near++;
					foreach (GameObject coin in held.Where(o => o.name.Contains("Coin")))
						Assert.True(Vector3.Distance(coin.transform.position, obstacle.transform.position) > 4f, "seed " + seed);
				}
			}
			Assert.DoesNotContain(Log, l => l.Contains("activeSelf == false") || l.Contains("o = null"));
		}
		Assert.True(near >= 10, "obstacles " + near);
	}

	#endregion

	#region Screens and settings

	[Fact]
	public void ScreenStack_BackReturnsToTheOpener_NeverLeavesNoScreen_HomeClears()
	{
		KakaoLogin();
		Do("click Button_Back");
		Assert.Equal(new[] { "UI (Rank)" }, Stack());
		Assert.True(Top.activeSelf);
		Do("click Button_Start", "click Button_Play1", "click Button_Life");
		Assert.Equal(new[] { "UI (Rank)", "UI (SelectPlayer Kakao)", "UI (GameReady)", "UI (BuyCoin Kakao)" }, Stack());
		Assert.Single(Stack(), s => Find(s).activeSelf);
		foreach (string opener in new[] { "UI (GameReady)", "UI (SelectPlayer Kakao)", "UI (Rank)" }) {
			Do("click Button_Back");
			Assert.Equal(opener, Top.name);
			Assert.True(Top.activeSelf);
		}

		// The result's menu opened twice is listed once; Home leaves the title alone.
		StartRun();
		Die(2);
		Do("click Button_Skip", "wait 2", "click Button_Menu", "click Button_Menu");
		Assert.Equal(new[] { "UI (GamePlay)", "UI (GameOver)", "UI (Menu)" }, Stack());
		Do("click Button_Back");
		Assert.Equal("UI (GameOver)", Top.name);
		Do("click Button_Home");
		Assert.Equal(new[] { "UI (Title)" }, Stack());
		Assert.False(Find("UI (GameOver)").activeSelf || Find("UI (GamePlay)").activeSelf || Find("UI (Menu)").activeSelf);
	}

	[Fact]
	public void Settings_KeptWhenTheAppQuits_AppliedAtTheNextLaunch()
	{
		string f = Saved();
		Launch(prefs: f);
		Do("click Button_Config", "click Checkbox_Music", "click Checkbox_Sound");
		PlayerPrefs.Save();		// the player writes the prefs as the app quits

		Launch(prefs: f);
		SoundManager sm = Global.soundManager;
		Assert.Equal("_menuBGM", sm._bgm.clip.name);
		Assert.Equal(0f, sm._bgm.volume);
		Assert.Equal(0f, Private<float>(sm, "effectVolume"));
		Assert.Equal(0f, Private<float>(GameObject.Find("Audio").GetComponent<AudioChannels>(), "_soundVolume"));
		Do("click Button_Config");
		Assert.False(Toggle("Checkbox_Music").value);
		Assert.False(Toggle("Checkbox_Sound").value);
		Assert.True(Toggle("Checkbox_Push").value);
		Do("click Button_Back", "tap", "click Button_Play1");
		Assert.Equal("_gameBGM", sm._bgm.clip.name);
		Assert.Equal(0f, sm._bgm.volume);
	}

	[Fact]
	public void ResetData_SeedsTheFirstLaunchDefaultsAgain_AndSavesThem()
	{
		string f = Saved("Life", 2, "Coin", 50, "Level", 4, "Cheat_ShowAd", 0);
		Launch(prefs: f);
		Do("click Button_Config", "click Checkbox_Music", "click Checkbox_Push", "click Button_Back", "open gui_GameCheat", "click Button_ResetData");
		GameRecord r = GameRecord.Instance;
		Assert.Equal(new[] { 5, 0, 1, 1, 1, 0, 1 }, new[] { r.Life, r.Coin, r.Level, r.IsPushNotify, r.IsTutorialStart, r.IsTutorialComplete, r.Cheat_ShowAd });
		Assert.Equal(1f, r.IsMusic);
		Assert.Equal(1f, r.IsSound);

		Launch(prefs: f);
		Assert.Equal(5, GameRecord.Instance.Life);
		Assert.Equal(0, GameRecord.Instance.Coin);
		Assert.Equal(1f, Global.soundManager._bgm.volume);
		Assert.True(Global.tutorialController.IsTutorialStart());
	}

	#endregion

	#region Mended joins

	[Fact]
	public void CameraStates_TitleIgnoresContacts_TheRunTakesSteeringAndPickups()
	{
		Launch(prefs: Saved());
		Die(2);
		Assert.False(Global.player.IsDead());
		Assert.Equal("UI (Title)", Top.name);

		Do("tap", "click Button_Play1");
		Assert.Equal(SimpleCamera.eState.Intro, Global.cameraScript._state);
		Do("wait 2.5");
		Assert.Equal(SimpleCamera.eState.Game, Global.cameraScript._state);
		float x = Global.player.transform.position.x;
		Do("axis Horizontal 1", "wait 0.3", "axis Horizontal 0");
		Assert.True(Global.player.transform.position.x > x + 0.3f, "x " + Global.player.transform.position.x);
		Do("touch Coin");
		Assert.Equal("1", Global.gameUIController.gui_Coin.text);
		Die(0);
		Assert.True(Global.player.IsDead());
	}

	[Fact]
	public void Character4_PlaysTheCatHitSound()
	{
		StartRun("PlayerItems", "1,0,0,0,1", "SelectPlayer", 4);
		Assert.Equal("Player4", Global.player.name);
		Die(0.6f);
		Assert.Contains("hitCatSound", Global.soundManager._soundEffect.played);
		Assert.DoesNotContain("hitDogSound", Global.soundManager._soundEffect.played);
	}

	[Fact]
	public void SavedCharacter_IsThePlayer_AndTheSelectScreenOpensOnIt()
	{
		Launch(prefs: Saved("PlayerItems", "1,0,0,1", "SelectPlayer", 3));
		Assert.Equal(3, Global.selectPlayer);
		Assert.Same(Find("Player3").GetComponent<Player>(), Global.player);
		Assert.False(Find("Player0").activeSelf);
		Do("tap");
		Assert.Equal(9f, Find("UI (SelectPlayer)/Player Camera").transform.position.x);
		Assert.True(Active("Desc/Desc3"));
		Assert.False(Active("Desc/Desc0"));
		Assert.True(Active("Start Buttons/Button_Play1/Check"));
		Do("click Button_Play1", "wait 2.5");
		Assert.Equal("Player3", Global.player.name);
		Assert.Same(Global.player.transform, Global.cameraScript.whoToLookAt);
		Assert.Equal(GameController.eGameState.Play, Global.gameController.GetState());
	}

	[Fact]
	public void StarHud_ColoursTheStarsTaken_ANewTypeStartsAgain()
	{
		StartRun();
		UISprite[] stars = Global.gameUIController._starSprite;
		Color red = new Color(1f, 0f, 0f, 1f), blue = new Color(0f, 0f, 1f, 1f), white = new Color(1f, 1f, 1f, 1f);
		Place("Item_Star01");
		Do("touch Item_Star01", "wait 0.6");
		Assert.Equal(new[] { red, white, white }, stars.Select(s => s.color));
		Place("Item_Star01");
		Do("touch Item_Star01", "wait 0.6");
		Assert.Equal(new[] { red, red, white }, stars.Select(s => s.color));
		Place("Item_Star02");
		Do("touch Item_Star02", "wait 0.6");
		Assert.Equal(new[] { blue, white, white }, stars.Select(s => s.color));
	}

	[Fact]
	public void Kakao_DeathInANormalRun_ReachesTheResult()
	{
		KakaoLogin(Saved());
		Do("click Button_Start", "click Button_Play1", "click Button_Start", "wait 2.5");
		Assert.False(Global.tutorialController.IsTutorialStart());
		Die(2);
		Assert.Equal("UI (GameOver Kakao)", Top.name);
		Assert.False(Find("UI (Continue)").activeSelf);
		Assert.Equal(GameRecord.Instance.TotalDistance + "m", Text("UI (GameOver Kakao)/Camera/Anchor/Panel/Label_Distance"));
		Assert.Equal(GameRecord.Instance.BestScore.ToString(), Text("UI (GameOver Kakao)/Camera/Anchor/Panel/Label_HiScore"));
		Assert.Equal(1, GameRecord.Instance.TotalGamePlay);
	}

	[Fact]
	public void IntroCamera_ARunFromTheTitleJumpsThenRuns_ARestartRunsAtOnce()
	{
		Launch(prefs: Saved());
		IntroCamera intro = Find("IntroCamera").GetComponent<IntroCamera>();
		Transform me = Global.player.transform;
		float y = me.position.y, z = me.position.z;
		Do("tap", "click Button_Play1", "wait 0.3");
		Assert.Equal(1, intro._state);
		Assert.True(intro.animation["intro_camera02"].enabled);
		Assert.Equal(GameController.eGameState.Idle, Global.gameController.GetState());
		Assert.Equal(z, me.position.z);
		Assert.Equal(y, me.position.y);
		Do("wait 0.4");
		Assert.True(me.position.y > y + 0.1f, "y " + me.position.y);
		Assert.Equal(GameController.eGameState.Idle, Global.gameController.GetState());
		Do("wait 1.4");
		Assert.Equal(GameController.eGameState.Play, Global.gameController.GetState());
		Assert.Equal(2, intro._state);
		Assert.Equal("UI (GamePlay)", Top.name);
		Do("wait 1");
		Assert.True(me.position.z > -5.95f + 10f);

		Die(2);
		Do("click Button_Skip", "wait 2", "click Button_Restart");
		int jumps = Log.Count(l => l.Contains("onOneJump"));
		Do("click Button_Play1");
		Assert.Equal(GameController.eGameState.Play, Global.gameController.GetState());
		Assert.Equal("UI (GamePlay)", Top.name);
		Do("wait 2");
		Assert.Equal(2, intro._state);
		Assert.Equal(jumps, Log.Count(l => l.Contains("onOneJump")));
	}

	#endregion
}
