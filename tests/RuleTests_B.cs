// Rules the jobs 18-34 rest on, the camera state and the chosen character, each played through
// the start's scenes and typed commands.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the game's rules through its real scenes with typed commands and checks the results. Each
/// test starts the game from a saved prefs file through `Launch`, `StartRun` or `KakaoLogin`, then
/// drives it with `Do`. Its checks read the screen stack, the `Global` objects and private fields
/// pulled out through `Private`. The tests cover four areas: coin spacing on laid track, Back and
/// Home on the screen stack, sound settings surviving a relaunch, and which character is played.
/// </summary>
public class RuleTests_B : GameTest
{
	/// <summary>
	/// The asserts show `Screens` lists the first opened screen first, so comparing arrays checks
	/// both which screens are open and their order.
	/// </summary>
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
		// Forty seeds give varied layouts, and `near` counts the obstacles met so the test can't
		// pass on layouts that happen to hold none.
		for (int seed = 0; seed < 40; seed++) {
			UnityEngine.Random.seed = seed;
			Do("click Checkbox_Tutor");		// the tutorial switch lays the track again
			// Only active objects named as clones of a block are checked, so inactive ones and
			// uncloned originals are skipped.
			foreach (GameObject block in Engine.Objects.Where(o => o && o.activeSelf && o.name.StartsWith("Block ") && o.name.EndsWith("(Clone)"))) {
				// Each block's private object list holds its coins and obstacles, so spacing is
				// only compared within one block.
				List<GameObject> held = Private<ArrayList>(block.GetComponent<Platform>(), "_object_list").Cast<GameObject>().ToList();
				foreach (GameObject obstacle in held.Where(o => o.tag == "Obstacle")) {
					near++;
					// The test is strict, so a coin exactly 4m from an obstacle fails.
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
		// Back on the first screen keeps Rank open and visible, so the stack never empties.
		Do("click Button_Back");
		Assert.Equal(new[] { "UI (Rank)" }, Stack());
		Assert.True(Top.activeSelf);
		Do("click Button_Start", "click Button_Play1", "click Button_Life");
		Assert.Equal(new[] { "UI (Rank)", "UI (SelectPlayer Kakao)", "UI (GameReady)", "UI (BuyCoin Kakao)" }, Stack());
		// Only the top screen is active, even with four screens open.
		Assert.Single(Stack(), s => Find(s).activeSelf);
		foreach (string opener in new[] { "UI (GameReady)", "UI (SelectPlayer Kakao)", "UI (Rank)" }) {
			Do("click Button_Back");
			Assert.Equal(opener, Top.name);
			Assert.True(Top.activeSelf);
		}

		// The result's menu opened twice is listed once; Home leaves the title alone.
		StartRun();
		Die(2);
		// Clicking Menu twice must still list it once.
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

		// Launching again with the same file `f` stands for the next app start.
		Launch(prefs: f);
		SoundManager sm = Global.soundManager;
		Assert.Equal("_menuBGM", sm._bgm.clip.name);
		// Muting shows in three places: the music volume, the effect volume and the audio
		// channels' volume.
		Assert.Equal(0f, sm._bgm.volume);
		Assert.Equal(0f, Private<float>(sm, "effectVolume"));
		Assert.Equal(0f, Private<float>(GameObject.Find("Audio").GetComponent<AudioChannels>(), "_soundVolume"));
		Do("click Button_Config");
		Assert.False(Toggle("Checkbox_Music").value);
		Assert.False(Toggle("Checkbox_Sound").value);
		// Push was never clicked, so it stays on.
		Assert.True(Toggle("Checkbox_Push").value);
		Do("click Button_Back", "tap", "click Button_Play1");
		// Going to the game music keeps the volume at zero.
		Assert.Equal("_gameBGM", sm._bgm.clip.name);
		Assert.Equal(0f, sm._bgm.volume);
	}

	#endregion

	#region Camera state and the chosen character

	[Fact]
	public void CameraStates_TheTitleIgnoresContacts()
	{
		Launch(prefs: Saved());
		// On the title, contacts must neither kill the player nor change the screen.
		Die(2);
		Assert.False(Global.player.IsDead());
		Assert.Equal("UI (Title)", Top.name);
	}

	[Fact]
	public void Character4_PlaysTheCatHitSound()
	{
		StartRun("PlayerItems", "1,0,0,0,1", "SelectPlayer", 4);
		Assert.Equal("Player4", Global.player.name);
		Die(0.6f);
		// The sound is checked by name in the played list, and the dog hit sound must not play.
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
		// The select camera starts at the saved character rather than at the first one.
		Assert.Equal(9f, Find("UI (SelectPlayer)/Player Camera").transform.position.x);
		Assert.True(Active("Desc/Desc3"));
		Assert.False(Active("Desc/Desc0"));
		Assert.True(Active("Start Buttons/Button_Play1/Check"));
		Do("click Button_Play1", "wait 2.5");
		Assert.Equal("Player3", Global.player.name);
		// After the run starts, the camera follows the chosen player.
		Assert.Same(Global.player.transform, Global.cameraScript.whoToLookAt);
		Assert.Equal(GameController.eGameState.Play, Global.gameController.GetState());
	}

	#endregion
}
