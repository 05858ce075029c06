using System.IO;
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
	[Fact]
	public void Launch_LoadsGameInThePlainFlavourAndLoadingInKakao_KeepingOnlyKorean()
	{
		// The language is read back from the saved progress, as the start writes it.
		string prefs = Saved();
		Launch(language: SystemLanguage.Korean, prefs: prefs);
		Assert.NotNull(GameObject.Find("LevelMaker"));
		PlayerPrefs.Save();
		Assert.Contains("Language\ts\tKorean\n", File.ReadAllText(prefs));
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal("UI (Title)", Top.name);

		// Any other system language (here French, which the stand-in does not name) is kept as English.
		Launch(kakao: true, language: (SystemLanguage)14, prefs: prefs);
		Assert.NotNull(GameObject.Find("Loading"));
		PlayerPrefs.Save();
		Assert.Contains("Language\ts\tEnglish\n", File.ReadAllText(prefs));
	}
}
