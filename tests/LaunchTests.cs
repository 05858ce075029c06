using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
	[Fact]
	public void Launch_LoadsGameInThePlainFlavourAndLoadingInKakao_KeepingOnlyKorean()
	{
		Launch(language: SystemLanguage.Korean);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("Korean", PlayerPrefs.GetString("Language"));
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal("UI (Title)", Top.name);

		Launch(kakao: true, language: SystemLanguage.French);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("English", PlayerPrefs.GetString("Language"));
	}
}
