using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part of starting the game: registers the scenes, runs the frame loop, turns typed commands
/// into input and prints what the screen shows.
/// </summary>
public static class Host
{
	public static void Main(string[] args)
	{
		int i = Array.IndexOf(args, "--screen");
		if (i >= 0 && i + 1 < args.Length)
		{
			string[] wh = args[i + 1].Split('x');
			Screen.width = int.Parse(wh[0]);
			Screen.height = int.Parse(wh[1]);
		}
		Start();
		Console.Write(Show());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "") continue;
			Console.WriteLine("> " + line.Trim());
			Do(line);
			Console.Write(Show());
		}
	}

	/// <summary>Registers the scenes and loads scene 0.</summary>
	public static void Start()
	{
		urlsShown = 0;
		Engine.scenes.Add(("启动", Scenes.Qi_Dong));
		for (int level = 1; level <= Quan_Ju.int_关卡数; level++) Engine.scenes.Add(("战场" + level, Scenes.Zhan_Chang));
		Engine.scenes.Add(("主界面", Scenes.Zhu_Jie_Mian));
		Engine.LoadLevel(0);
		Run(5);
	}

	static int urlsShown;

	/// <summary>Carries out one typed command, then lets a few frames pass.</summary>
	public static void Do(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float F(int k) { return float.Parse(w[k], CultureInfo.InvariantCulture); }
		switch (w[0])
		{
			case "tap":
				string name = line.Trim().Substring(4).Trim();
				GameObject g = Find(name);
				Camera cam = ActiveCamera();
				if (g == null || cam == null) { Console.WriteLine("没有这个按钮: " + name); return; }
				Engine.mousePosition = cam.WorldToScreenPoint(g.transform.position);
				Engine.fire1 = true;
				Run(1);
				Engine.fire1 = false;
				break;
			case "key":
				Engine.keysDown.Add(w[1]);
				Run(1);
				Engine.keysDown.Clear();
				break;
			case "hold":
				Engine.keysHeld.Add(w[1]);
				Run(Frames(F(2)));
				Engine.keysHeld.Remove(w[1]);
				break;
			case "tilt":
				Engine.acceleration = new Vector3(F(1), F(2), 0);
				break;
			case "wait":
				Run(Frames(F(1)));
				break;
			case "pause":
				Engine.Pause();
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("命令: tap NAME | key NAME | hold KEY SECONDS | tilt X Y | wait SECONDS | pause | quit");
				return;
		}
		Run(4);
	}

	static int Frames(float seconds) { return (int)Math.Round(seconds / Engine.frameTime); }

	public static void Run(int frames)
	{
		for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
	}

	/// <summary>The active object of that name, a button (with a collider) first.</summary>
	public static GameObject Find(string name)
	{
		GameObject found = null;
		foreach (GameObject g in Engine.Objects)
			if (g.active && g.name == name)
			{
				if (g.GetComponent<Collider>() != null) return g;
				found = found ?? g;
			}
		return found;
	}

	static Camera ActiveCamera()
	{
		foreach (GameObject g in Engine.Objects) if (g.active && g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
		return null;
	}

	/// <summary>The scene's name, then every active object with a collider or a TextMesh that is in view, a line
	/// for each screen row from the top: [y] name (x): text; any URL opened; the quit.</summary>
	public static string Show()
	{
		StringBuilder s = new StringBuilder();
		if (Application.loadedLevel >= 0) s.AppendLine("== " + Engine.scenes[Application.loadedLevel].name + " ==");
		Camera cam = ActiveCamera();
		List<(Vector3 at, string line)> seen = new List<(Vector3, string)>();
		foreach (GameObject g in Engine.Objects)
		{
			Collider c = g.GetComponent<Collider>();
			TextMesh t = g.GetComponent<TextMesh>();
			if (!g.active || cam == null || ((c == null || !c.enabled) && t == null)) continue;
			Vector3 p = cam.WorldToScreenPoint(g.transform.position);
			if (p.z <= 0 || p.x < -1 || p.y < -1 || p.x > Screen.width + 1 || p.y > Screen.height + 1) continue;
			seen.Add((new Vector3((int)p.x, (int)p.y, 0), g.name + " (" + (int)p.x + ")" + (t != null ? ": " + t.text.Replace("\n", " ") : "")));
		}
		seen.Sort((a, b) => a.at.y != b.at.y ? b.at.y.CompareTo(a.at.y) : a.at.x.CompareTo(b.at.x));
		for (int i = 0; i < seen.Count; i++)
		{
			bool sameRow = i > 0 && (int)seen[i - 1].at.y == (int)seen[i].at.y;
			s.Append(sameRow ? " | " : (i > 0 ? "\n" : "") + "[" + (int)seen[i].at.y + "] ").Append(seen[i].line);
		}
		if (seen.Count > 0) s.AppendLine();
		for (; urlsShown < Engine.urls.Count; urlsShown++) s.AppendLine("打开网页: " + Engine.urls[urlsShown]);
		if (Engine.quit) s.AppendLine("游戏已退出");
		return s.ToString();
	}
}
