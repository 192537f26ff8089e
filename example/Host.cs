// The host's part of the Unity player, which is not here: it registers the scene builders, loads the
// first scene and turns each typed command into frames of input, then prints what the cameras show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host {
	public const float Frame = 1f / 30;
	static readonly string[] buttons = { "Attack", "Machete", "Blood", "Drug" };

	public static void Main() {
		Scenes.Register();
		Load("StartScreen");
		Wait(0.1f);
		Console.WriteLine(Line());
		for (string line; (line = Console.ReadLine()) != null; ) Console.WriteLine(Do(line));
	}

	public static string Do(string command) {
		var words = command.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		if (words[0] == "click" && Click(arg)) return Line();
		if (words[0] == "click") return "There is no active object named " + arg;
		if (words[0] == "press" && buttons.Contains(arg)) Press(arg);
		else if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Wait(seconds);
		else return "Unknown command: " + command;
		return Line();
	}

	public static void Load(string scene) {
		Application.LoadLevel(scene);
		Application.RunFrame(0);
	}

	// The mouse goes down in one frame and up in the next, over the object as the camera with the
	// highest depth whose view holds it shows it; a third frame runs what the click led to (a panel's
	// Start, a redraw).
	public static bool Click(string name) {
		var target = GameObject.Find(name);
		var cam = target == null ? null : Cameras().FirstOrDefault(c => InView(c, target.transform.position));
		if (cam == null) return false;
		var p = target.transform.position - cam.transform.position;
		Input.mousePosition = new Vector3(p.x + Screen.width / 2f, p.y + Screen.height / 2f, 0);
		Input.mouseDown = true;
		Application.RunFrame(Frame);
		Input.mouseUp = true;
		Application.RunFrame(Frame);
		Application.RunFrame(Frame);
		return true;
	}

	public static void Press(string button) {
		Input.buttonUp = button;
		Application.RunFrame(Frame);
	}

	public static void Wait(float seconds) {
		for (int i = 0; i < Math.Max(1, Math.Round(seconds / Frame)); i++) Application.RunFrame(Frame);
	}

	// The scene, the visible texts of the cameras not below the main camera, and the health bar.
	public static string Line() {
		var main = Camera.mainCamera;
		var cams = Cameras().Where(c => main == null || c.depth >= main.depth).ToList();
		var texts = Object.FindObjectsOfType(typeof(TextMesh)).Cast<TextMesh>()
			.Where(t => t.text != "" && t.transform.lossyScale.x != 0 && t.transform.lossyScale.y != 0 && cams.Any(c => InView(c, t.transform.position)))
			.Select(t => t.text.Replace("\n", ", "));
		var bars = Object.FindObjectsOfType(typeof(HealthBar)).Cast<HealthBar>()
			.Select(b => "health " + Math.Round(100 * (1 - b.mat.GetFloat("_Cutoff"))) + "%");
		return Application.loadedLevelName + ": " + string.Join(" | ", texts.Concat(bars));
	}

	static IEnumerable<Camera> Cameras() {
		return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().OrderByDescending(c => c.depth);
	}

	static bool InView(Camera c, Vector3 p) {
		var d = p - c.transform.position;
		return Math.Abs(d.x) <= Screen.width / 2f && Math.Abs(d.y) <= Screen.height / 2f;
	}
}
