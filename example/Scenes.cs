// The scenes, which are engine files and not here: each builder makes the objects that the scene's
// scripts look up, named after the fields that they fill. Panels stand at their own places in the
// world, each with its own camera drawing over the main one.
using UnityEngine;

public static class Scenes {
	public static void Register() {
		Application.levels["StartScreen"] = StartScreen;
		Application.levels["startMenu"] = StartMenu;
	}

	// An object at a screen point of the given camera, or of the main camera at (640, 360).
	static GameObject At(string name, float x, float y, GameObject cam = null) {
		var g = new GameObject(name);
		var c = cam == null ? new Vector3(640, 360, -10) : cam.transform.position;
		g.transform.position = new Vector3(c.x + x - 640, c.y + y - 360, 0);
		if (cam != null) g.transform.parent = cam.transform;
		return g;
	}

	static TextMesh Text(string name, float x, float y, string text, GameObject cam = null) {
		var t = At(name, x, y, cam).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	static GameObject Button(string name, float x, float y, string label = "", GameObject cam = null) {
		var g = Text(name, x, y, label, cam).gameObject;
		g.AddComponent<BoxCollider>().size = new Vector3(40, 40, 1);
		return g;
	}

	static GameObject Cam(string name, float x, float depth) {
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, 360, -10);
		g.AddComponent<Camera>().depth = depth;
		return g;
	}

	static void StartScreen() {
		new GameObject("startScreen").AddComponent<StartScreen>();
		new GameObject("progress").AddComponent<Progress>();
	}

	static void StartMenu() {
		var cam = Cam("mainCamera", 640, 0);
		cam.tag = "MainCamera";
		var menu = cam.AddComponent<StartMenu>();
		cam.AddComponent<LockCameraAspectRatio>();
		menu.startGame = Button("startGame", 200, 600, "Start Game");
		menu.upgradeButton = Button("upgradeButton", 200, 520, "Upgrade");
		menu.macheteStore = Button("macheteStore", 200, 440, "Machete Store");
		menu.aboutButton = Button("aboutButton", 200, 360, "About");
		menu.diffiMinus = Button("diffiMinus", 150, 280);
		menu.diffNum = Text("diffNum", 200, 280, "");
		menu.diffiPlus = Button("diffiPlus", 250, 280);
		menu.upgradeNot = Text("upgradeNot", 200, 680, "Upgrade points to spend!").gameObject;
		menu.upgradeNot.AddComponent<pulseText>();
		menu.upgradeCam = UpgradeCam(true, "");
		menu.macheteCam = MacheteCam(true, null);
		menu.aboutCam = Cam("aboutCam", 6640, 1);
		Text("aboutText", 800, 400, "About: how to play and who made it", menu.aboutCam);
		menu.aboutCam.AddComponent<aboutScript>().continu = Button("aboutContinue", 1000, 100, "Continue", menu.aboutCam);
		menu.aboutCam.SetActiveRecursively(false);
	}

	static GameObject UpgradeCam(bool onMenu, string levelToLoad) {
		var cam = Cam("upgradeCam", 2640, 1);
		var screen = cam.AddComponent<UpgradeScript>();
		screen.onMenu = onMenu;
		screen.levelToLoad = levelToLoad;
		string[] stats = { "Health", "Attack", "Inventory", "Defense" };
		string[] descriptions = { "more health to lose", "harder machete swings", "more items to carry", "less damage taken" };
		for (int i = 0; i < 4; i++) {
			screen.pluses[i] = Button("plus" + stats[i], 1000, 550 - 60 * i, "", cam);
			screen.minuses[i] = Button("minus" + stats[i], 1050, 550 - 60 * i, "", cam);
			screen.qs[i] = Button("question" + stats[i], 1100, 550 - 60 * i, "", cam);
			screen.descriptions[i] = stats[i] + ": " + descriptions[i];
		}
		screen.stats = Text("stats", 800, 600, "", cam);
		screen.available = Text("available", 800, 650, "", cam);
		screen.description = Text("description", 800, 250, "", cam);
		screen.continu = Button("upgradeContinue", 1000, 100, "Continue", cam);
		cam.SetActiveRecursively(false);
		return cam;
	}

	static GameObject MacheteCam(bool onMenu, GameObject upgradeCam) {
		var cam = Cam("macheteCam", 4640, 1);
		var store = cam.AddComponent<macheteScript>();
		store.onMenu = onMenu;
		store.upgradeCam = upgradeCam;
		store.myCam = cam.camera;
		store.rating = Text("rating", 800, 600, "", cam);
		store.upgradeCost = Text("upgradeCost", 800, 550, "", cam);
		store.curGold = Text("curGold", 800, 500, "", cam);
		store.upgrade = Button("upgrade", 1000, 400, "Upgrade Machete", cam);
		store.continu = Button("storeContinue", 1000, 100, "Continue", cam);
		cam.SetActiveRecursively(false);
		return cam;
	}
}
