// Stand-in for the Unity engine (not rebuilt): the player's part. Application with its scene builders
// and frame loop, Time, Screen, Input set by the host, PlayerPrefs kept in playerprefs.txt, Debug.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		// The host registers a builder for each scene by name.
		public static Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
		public static string loadedLevelName;
		static string pending;
		internal static List<Object> dying = new List<Object>();

		public static void LoadLevel(string name) { pending = name; }

		// The web page's API is not here: the call is printed.
		public static void ExternalCall(string function, params object[] args) {
			System.Console.WriteLine("ExternalCall " + function + "(" + string.Join(", ", args) + ")");
		}

		// Runs one frame: Start where due, Update, LateUpdate, the destroys, then a pending load.
		public static void RunFrame(float seconds) {
			Time.deltaTime = seconds;
			foreach (var b in Behaviours(false)) { b.started = true; b.Call("Start"); }
			foreach (var b in Behaviours(true)) if (b.gameObject.live && !b.destroyed) b.Call("Update");
			foreach (var b in Behaviours(true)) if (b.gameObject.live && !b.destroyed) b.Call("LateUpdate");
			foreach (var o in dying.ToList()) if (!o.destroyed) o.Remove();
			dying.Clear();
			if (pending != null) {
				loadedLevelName = pending;
				pending = null;
				foreach (var g in GameObject.scene.ToList()) g.Remove();
				if (levels.ContainsKey(loadedLevelName)) levels[loadedLevelName]();
				else Debug.Log("There is no scene " + loadedLevelName);
			}
			Input.mouseDown = Input.mouseUp = false;
			Input.buttonUp = null;
		}

		static List<MonoBehaviour> Behaviours(bool started) {
			return GameObject.scene.Where(g => g.live).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.started == started).ToList();
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	// Set by the host for one frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static string buttonUp;
		public static bool GetButtonUp(string name) { return buttonUp == name; }
		public static bool GetMouseButtonDown(int button) { return mouseDown; }
		public static bool GetMouseButtonUp(int button) { return mouseUp; }
	}

	// One Key=Value a line in playerprefs.txt, read on first use and written on each change.
	public static class PlayerPrefs {
		const string FileName = "playerprefs.txt";
		static Dictionary<string, int> values;
		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int>();
					if (File.Exists(FileName))
						foreach (var pair in File.ReadAllLines(FileName).Select(l => l.Split('=')).Where(p => p.Length == 2))
							values[pair[0].Trim()] = int.Parse(pair[1]);
				}
				return values;
			}
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { int v; Values.TryGetValue(key, out v); return v; }
		public static void SetInt(string key, int value) { Values[key] = value; Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		static void Save() { File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
	}
}
