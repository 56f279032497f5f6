using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does, as a new process, with its saved values in a file of its own.</summary>
static class Game
{
	static Dictionary<FieldInfo, object> initial;

	public static void New(int width = 800, int height = 480)
	{
		Engine.prefsPath = Path.Combine(Path.GetTempPath(), "tank-test-" + Guid.NewGuid().ToString("N"), "prefs.txt");
		Restart(width, height);
	}

	/// <summary>The program started again: the scripts' static values as at first, the saved file kept.</summary>
	public static void Restart(int width = 800, int height = 480)
	{
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (Assembly a in new[] { typeof(Quan_Ju).Assembly, typeof(CmBillingAndroid).Assembly })
				foreach (Type t in a.GetTypes())
					if (t.Namespace != "UnityEngine")
						foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
							if (!f.IsLiteral && !f.IsInitOnly) initial[f] = Copy(f.GetValue(null));
		}
		foreach (KeyValuePair<FieldInfo, object> kv in initial) kv.Key.SetValue(null, Copy(kv.Value));
		Engine.Reset(1);
		Screen.width = width;
		Screen.height = height;
		Host.Start();
	}

	static object Copy(object v) { return v is Array a ? a.Clone() : v; }

	public static void Do(params string[] commands) { foreach (string c in commands) Host.Do(c); }

	public static GameObject Find(string name) { return Host.Find(name); }

	public static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }

	public static T One<T>() where T : class
	{
		foreach (GameObject g in Engine.Objects) { T c = g.GetComponent<T>(); if (c != null) return c; }
		return null;
	}

	public static string Scene { get { return Engine.scenes[Application.loadedLevel].name; } }

	public static string Saved { get { return File.ReadAllText(Engine.prefsPath); } }

	/// <summary>A new game past the logo, on the main menu.</summary>
	public static void Menu()
	{
		New();
		Do("tap 关闭声音", "wait 4");
	}

	/// <summary>The battle of level 1, entered from the menu with the first tank.</summary>
	public static Zhan_Chang_Guan_Li Battle()
	{
		Menu();
		Do("tap 开始游戏", "wait 1.5", "tap 选定战车", "tap 进入战场");
		return Zhan_Chang_Guan_Li.this_战场管理器;
	}
}
