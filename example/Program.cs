// The host: it plays Unity's part for the game. It registers both levels, loads level 0 and runs
// frames of 1/60 s, reading a player's typed commands from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	const string Help = "commands: run N [UpArrow] [LeftArrow] [RightArrow] [Escape] [touch] | click HANDLER | swipe X1 X2 | tilt Y | show | where NAME | quit";

	public static void Main(string[] args) {
		if (args.Contains("--android")) Application.platform = RuntimePlatform.Android;
		Engine.levels[0] = Levels.Menu;
		Engine.levels[1] = Levels.Race;
		Engine.LoadLevel(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			if (w[0] == "run" && w.Length > 1) Run(int.Parse(w[1]), w.Skip(2).ToArray());
			else if (w[0] == "click" && w.Length > 1) Click(w[1]);
			else if (w[0] == "swipe" && w.Length > 2) Swipe(Number(w[1]), Number(w[2]));
			else if (w[0] == "tilt" && w.Length > 1) Input.acceleration = new Vector3(0, Number(w[1]), 0);
			else if (w[0] == "show") Show();
			else if (w[0] == "where" && w.Length > 1) Where(string.Join(" ", w.Skip(1)));
			else Console.WriteLine(Help);
		}
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>Runs the frames holding the keys, and a touch at the screen's centre.</summary>
	static void Run(int frames, string[] held) {
		Input.keys.Clear();
		foreach (string key in held.Where(k => k != "touch")) Input.keys.Add(Enum.Parse<KeyCode>(key));
		for (int i = 0; i < frames && !Engine.quit; i++) {
			Input.touches.Clear();
			if (held.Contains("touch")) Touch(i == 0 ? TouchPhase.Began : TouchPhase.Stationary, Screen.width / 2);
			Engine.Frame();
		}
		Input.touches.Clear();
	}

	/// <summary>One finger from x1 to x2 over ten frames, then lifted.</summary>
	static void Swipe(float x1, float x2) {
		for (int i = 0; i <= 11; i++) {
			Input.touches.Clear();
			Touch(i == 0 ? TouchPhase.Began : i == 11 ? TouchPhase.Ended : TouchPhase.Moved, x1 + (x2 - x1) * Math.Min(i, 10) / 10);
			Engine.Frame();
		}
		Input.touches.Clear();
	}

	static void Touch(TouchPhase phase, float x) {
		Input.touches.Add(new Touch { phase = phase, position = new Vector2(x, Screen.height / 2) });
	}

	/// <summary>An NGUI button: a tap on a button on screen sends its handler to the UI object.</summary>
	static void Click(string handler) {
		GameObject ui = GameObject.Find("UI");
		if (Visible(ui, 0).Any(v => v.g.name == handler)) ui.SendMessage(handler);
		else Console.WriteLine("no button " + handler + " on screen");
	}

	static void Show() {
		foreach ((GameObject g, int depth) in Visible(GameObject.Find("UI"), 0)) {
			string detail = g.GetComponent<UILabel>() is UILabel l ? ": " + l.text
				: g.GetComponent<UIFilledSprite>() is UIFilledSprite f ? " fill " + f.fillAmount.ToString("0.00", CultureInfo.InvariantCulture)
				: g.GetComponent<UISlicedSprite>() != null ? " width " + g.transform.localScale.x : string.Empty;
			Console.WriteLine(new string(' ', depth * 2) + g.name + detail);
		}
		foreach (GameObject g in Engine.scene.Where(g => g.self && g.GetComponent<GUITexture>() != null)) {
			Rect r = g.GetComponent<GUITexture>().pixelInset;
			Console.WriteLine(g.name + " at (" + (int)r.x + ", " + (int)r.y + ")");
		}
	}

	/// <summary>The UI objects on screen: active, with their parents, and not moved far away.</summary>
	static IEnumerable<(GameObject g, int depth)> Visible(GameObject g, int depth) {
		Vector3 p = g.transform.position;
		if (!g.self || Math.Abs(p.x) >= 10000 || Math.Abs(p.y) >= 10000) yield break;
		yield return (g, depth);
		foreach (Transform child in g.transform.children.ToList())
			foreach ((GameObject, int) v in Visible(child.gameObject, depth + 1)) yield return v;
	}

	static void Where(string name) {
		GameObject g = GameObject.Find(name);
		if (g == null) { Console.WriteLine("no " + name); return; }
		string line = name + " " + g.transform.position + " rot " + g.transform.rotation.eulerAngles;
		if (g.renderer != null) line += (g.renderer.enabled ? " shown" : " hidden") + (g.renderer.material.shader != null ? " shader " + g.renderer.material.shader.name : string.Empty);
		if (g.GetComponent<Animation>() is Animation a) line += a.enabled ? " idling" : " still";
		Console.WriteLine(line);
	}
}
