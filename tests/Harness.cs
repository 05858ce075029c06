// The tests' harness: each test launches the game as the start does (the same scenes, a new
// install unless it names a prefs file) and plays it with the start's typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected readonly List<string> Log = new List<string>();
	readonly Commands commands = new Commands();

	/// <summary>A fresh launch: what the Unity player would lose with its process is cleared first.</summary>
	protected void Launch(bool kakao = false, RuntimePlatform platform = RuntimePlatform.LinuxEditor,
		SystemLanguage language = SystemLanguage.English, string prefs = null, int screenWidth = 720, int screenHeight = 1280)
	{
		Engine.Reset();
		typeof(GameRecord).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		foreach (FieldInfo f in typeof(Global).GetFields())
			f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		Global.Reset();
		Global.newSelectEquipItem = -1;
		Player.isEnableInput = Player.isMagneticItem = Player.isShieldItem = Player.isDashItem = false;
		KakaoService.Logout();
		KakaoService.Sent.Clear();
		KakaoService.DataFile = Sample;
		GPaymentManager.isInited = false;
		Singletone<AndroidInAppPurchaseManager>.instance.inventory = new AndroidInventory();
		GameConstant.FOR_KAKAO = kakao ? 1 : 0;
		Application.platform = platform;
		Application.systemLanguage = language;
		Screen.width = screenWidth;
		Screen.height = screenHeight;
		if (prefs != null) PlayerPrefs.Load(prefs);
		Engine.Log = Log.Add;
		Scenes.Launch();
		// StartUp seeded the track from the clock; a test's track is the same every time.
		UnityEngine.Random.seed = 1;
		Engine.Frames(4);
	}

	/// <summary>Typed commands, as the start runs them: one frame after each.</summary>
	protected void Do(params string[] lines)
	{
		foreach (string line in lines) {
			commands.Run(line);
			Engine.Frame();
		}
	}

	/// <summary>An object by name or path, as the typed commands find it (active ones first).</summary>
	protected static GameObject Find(string nameOrPath)
	{
		return (GameObject)typeof(Commands).GetMethod("Find", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { nameOrPath, false });
	}

	protected static string Text(string nameOrPath)
	{
		return Find(nameOrPath).GetComponent<UILabel>().text;
	}

	/// <summary>The screen on top of the NGUI stack.</summary>
	protected static GameObject Top
	{
		get {
			List<GameObject> stack = (List<GameObject>)typeof(NguiController).GetField("_stack", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Global.nguiController);
			return stack.LastOrDefault();
		}
	}

	/// <summary>stubs/kakao-sample.json, above the test build's directory or else above this file (a build kept elsewhere).</summary>
	static string Sample
	{
		get {
			foreach (string start in new[] { AppContext.BaseDirectory, SourceDir() })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent) {
					string f = Path.Combine(d.FullName, "stubs", "kakao-sample.json");
					if (File.Exists(f)) return f;
				}
			return null;
		}
	}

	static string SourceDir([System.Runtime.CompilerServices.CallerFilePath] string file = "")
	{
		return Path.GetDirectoryName(file);
	}
}
