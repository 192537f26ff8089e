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

	public static string[] Texts() { return Host.Line().Split(": ", 2)[1].Split(" | "); }

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
