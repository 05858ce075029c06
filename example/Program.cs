// The start: plays the Unity player's part. It sets the device (platform, language, screen, saved
// prefs, Kakao data), loads the first scene, prints every log line, and takes typed commands.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string kakaoData = null;
		for (int i = 0; i < args.Length; i++) {
			string a = args[i];
			if (a == "--kakao") GameConstant.FOR_KAKAO = 1;
			else if (i + 1 >= args.Length) return Usage(a);
			else if (a == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i], true);
			else if (a == "--language") Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i], true);
			else if (a == "--prefs") PlayerPrefs.Load(args[++i]);
			else if (a == "--kakao-data") kakaoData = args[++i];
			else if (a == "--screen") {
				string[] wh = args[++i].Split('x');
				Screen.width = int.Parse(wh[0]);
				Screen.height = int.Parse(wh[1]);
			}
			else return Usage(a);
		}
		KakaoService.DataFile = kakaoData ?? FindSample();
		Engine.Log = line => Console.WriteLine("  " + line);

		Scenes.Launch();
		Engine.Frames(4);
		Commands commands = new Commands();
		string cmd;
		while ((cmd = Console.ReadLine()) != null) {
			int hash = cmd.IndexOf('#');
			if (hash >= 0) cmd = cmd.Substring(0, hash);
			cmd = cmd.Trim();
			if (cmd.Length == 0) continue;
			Console.WriteLine("> " + cmd);
			if (cmd == "quit") break;
			try {
				commands.Run(cmd);
			}
			catch (Exception e) {
				Exception inner = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine("error: " + (inner is ArgumentException ? inner.Message : inner.ToString()));
			}
			Engine.Frame();
		}
		// As the Unity player does when the app quits.
		PlayerPrefs.Save();
		return 0;
	}

	static int Usage(string arg)
	{
		Console.Error.WriteLine("unknown or incomplete option " + arg + "\noptions: --kakao --platform NAME --language NAME --screen WxH --prefs FILE --kakao-data FILE");
		return 2;
	}

	/// <summary>stubs/kakao-sample.json, looked for above the program's directory, then the current one.</summary>
	static string FindSample()
	{
		foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent) {
				string f = Path.Combine(d.FullName, "stubs", "kakao-sample.json");
				if (File.Exists(f)) return f;
			}
		return null;
	}
}
