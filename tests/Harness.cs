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

public abstract class GameTest : IDisposable
{
	protected readonly List<string> Log = new List<string>();
	readonly Commands commands = new Commands();
	readonly List<string> files = new List<string>();

	public void Dispose()
	{
		files.ForEach(File.Delete);
	}

	/// <summary>A saved install with the tutorial done, plus the given keys (int values, or strings for item arrays).</summary>
	protected string Saved(params object[] kv)
	{
		string f = Path.GetTempFileName();
		files.Add(f);
		string lines = "IsTutorialComplete\ti\t1\nIsTutorialStart\ti\t0\n";
		for (int i = 0; i < kv.Length; i += 2)
			lines += kv[i] + (kv[i + 1] is int ? "\ti\t" : "\ts\t") + kv[i + 1] + "\n";
		File.WriteAllText(f, lines);
		return f;
	}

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

	/// <summary>Launches that install and starts a run with the saved character from the title; the intro is over.</summary>
	protected void StartRun(params object[] kv)
	{
		Launch(prefs: Saved(kv));
		Do("tap", "click Button_Play1", "wait 2.5");
	}

	/// <summary>The Kakao flavour: consent and login lead to the ranking lobby.</summary>
	protected void KakaoLogin(string prefs = null, RuntimePlatform platform = RuntimePlatform.LinuxEditor)
	{
		Launch(kakao: true, platform: platform, prefs: prefs);
		Do("click Checkbox_Agree1", "click Checkbox_Agree2", "click Button_Yes", "click Button_Login", "frames 3");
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

	protected static bool Active(string nameOrPath)
	{
		return Find(nameOrPath).activeInHierarchy;
	}

	protected static UIToggle Toggle(string path) { return Find(path).GetComponent<UIToggle>(); }

	protected static int Rows(string table) { return Find(table).transform.childCount; }

	protected static T Private<T>(object o, string field)
	{
		return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	}

	/// <summary>The screens of the NGUI stack, the top one last.</summary>
	protected static List<GameObject> Screens
	{
		get { return Private<List<GameObject>>(Global.nguiController, "_stack"); }
	}

	protected static GameObject Top
	{
		get { return Screens.LastOrDefault(); }
	}

	/// <summary>Every clip played on the runner's effect channel ("Audio").</summary>
	protected static string[] Channel
	{
		get { return GameObject.Find("Audio").GetComponents<AudioSource>().SelectMany(s => s.played).ToArray(); }
	}

	/// <summary>Frames until cond holds (at most the given game seconds); whether it holds.</summary>
	protected static bool Until(Func<bool> cond, float seconds = 30f)
	{
		for (int i = 0; i < seconds * 60f && !cond(); i++) Engine.Frame();
		return cond();
	}

	/// <summary>The runner meets a hazard of the track (a dead zone, enemy, golem or obstacle); the continue
	/// popup (or the result) follows 1.5 s later, the default wait.</summary>
	protected void Die(float wait = 1.5f)
	{
		string tag = new[] { "Dead Zone", "Enemy", "Golem", "Obstacle" }
			.First(t => Engine.Objects.Any(o => o && o.tag == t && o.activeInHierarchy && o.GetComponent<Collider>() != null));
		Do("touch " + tag);
		if (wait > 0f) Do("wait " + wait.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	/// <summary>A clone of the scene's prefab, laid by the game's pool where the runner is (so the nearest of its kind).</summary>
	protected static GameObject Place(string prefab)
	{
		Transform p = Engine.Objects.First(o => o.name == prefab && o.transform.parent && o.transform.parent.name == "Prefabs").transform;
		Transform me = Global.player.GetControlPlayer().transform;
		return GameObject.Find("PoolManager").GetComponent<PoolManager>().Spawn(p, me.position, me.rotation).gameObject;
	}

	Vector3 lastTrigger;

	/// <summary>Plays on, taking each turn of the track at its trigger, until cond holds (at most the given game seconds).</summary>
	protected bool Follow(Func<bool> cond, float seconds = 30f)
	{
		for (float t = 0f; t < seconds && !cond(); t += 1f / 60f) {
			Engine.Frame();
			GameObject trigger = TurnTrigger();
			if (trigger && trigger.transform.position != lastTrigger) {
				// The dragon turns by itself at the trigger; the runner is told the side.
				lastTrigger = trigger.transform.position;
				Do("touch Turn Trigger", Global.levelMaker.GetCurrent_TurnBlockType() == Platform.BlockType.BT_LEFT_TURN ? "key Q" : "key E");
			}
		}
		return cond();
	}

	/// <summary>Runs on to the turn trigger of the block and enters it (so Follow does not take it again).</summary>
	protected void EnterTurnTrigger()
	{
		Assert.True(Until(() => TurnTrigger()));
		lastTrigger = TurnTrigger().transform.position;
		Do("touch Turn Trigger");
	}

	/// <summary>The turn trigger the runner (or the dragon) has reached, if any.</summary>
	protected static GameObject TurnTrigger()
	{
		Vector3 me = Global.player.GetControlPlayer().transform.position;
		return Engine.Objects.FirstOrDefault(o => o && o.activeInHierarchy && o.name == "Turn Trigger(Clone)"
			&& Vector3.Distance(new Vector3(o.transform.position.x, me.y, o.transform.position.z), me) < 2.5f);
	}

	/// <summary>The turn from one heading to another, in degrees (-180, 180].</summary>
	protected static float DeltaAngle(float from, float to)
	{
		float d = ((to - from) % 360f + 360f) % 360f;
		return d > 180f ? d - 360f : d;
	}

	/// <summary>Runs on until the runner is on a turn block; the side it turns to.</summary>
	protected static string NextTurnBlock()
	{
		Assert.True(Until(() => Global.levelMaker.Check_TurnBlock()));
		return Global.levelMaker.GetCurrent_TurnBlockType() == Platform.BlockType.BT_LEFT_TURN ? "left" : "right";
	}

	/// <summary>Whether the runner (or the dragon) stands within a laid block of the track.</summary>
	protected static bool OnTrack()
	{
		Vector3 me = Global.player.GetControlPlayer().transform.position;
		return Engine.Objects.Any(o => o && o.activeInHierarchy && o.GetComponent<Platform>() != null
			&& Mathf.Abs(o.transform.position.x - me.x) <= 5.01f && Mathf.Abs(o.transform.position.z - me.z) <= 5.01f);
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
