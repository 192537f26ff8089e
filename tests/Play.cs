using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene from the given save and reads what the example prints.
static class Play {
	public static void Start(string scene, params (string key, int value)[] save) {
		PlayerPrefs.DeleteAll();
		foreach (var p in save) PlayerPrefs.SetInt(p.key, p.value);
		Scenes.Register();
		Host.Load(scene);
		Host.Wait(0.1f);
	}

	// A saved game just started, the tutorial seen, plus the given changes.
	public static void Level(params (string key, int value)[] save) { LevelIn("Level1", save); }

	public static void LevelIn(string scene, params (string key, int value)[] save) {
		(string, int)[] game = { ("Saved", 1), ("Tutorials", 1), ("Difficulty", 1), ("Level", 1), ("TigerBlood", 1), ("Adonis", 1), ("Inventory", 1), ("Defense", 1), ("Machete", 1) };
		Start(scene, game.Concat(save).ToArray());
	}

	public static GameScript Game { get { return Camera.mainCamera.GetComponent<GameScript>(); } }
	public static Charlie Hero { get { return Game.charlie.GetComponent<Charlie>(); } }

	public static void Until(Func<bool> done, float seconds = 60) {
		for (float t = 0; !done(); t += Host.Frame) {
			Assert.True(t < seconds, "still waiting after " + seconds + " s");
			Host.Wait(Host.Frame);
		}
	}

	// Presses Attack in every frame with an enemy in contact.
	public static void Fight(Func<bool> done) {
		for (float t = 0; !done(); t += Host.Frame) {
			Assert.True(t < 120, "still fighting after 120 s");
			if (Game.curEnemy > 0) Host.Press("Attack");
			else Host.Wait(Host.Frame);
		}
	}

	public static StringWriter Output() {
		var output = new StringWriter();
		Console.SetOut(output);
		return output;
	}

	public static string[] Texts() { return Host.Line().Split(": ", 2)[1].Split(" | "); }
}
