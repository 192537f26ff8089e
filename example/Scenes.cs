// The scenes, which are engine files and not here: each builder makes the objects that the scene's
// scripts look up, named after the fields that they fill. Panels stand at their own places in the
// world, each with its own camera drawing over the main one.
using UnityEngine;

/// <summary>
/// Builders for each scene. RunFrame calls the one for a pending load only after removing every
/// object of the old scene. So each builder starts from an empty scene, and every reference it
/// hands a script points at an object it made itself.
/// </summary>
public static class Scenes {
	public static void Register() {
		Application.levels["StartScreen"] = StartScreen;
		Application.levels["startMenu"] = StartMenu;
		// Level 1 gets ten walkers and a target of ten, passes Level2 to its upgrade panel as the
		// level to load, and shows the tutorial. Level2 gets thirty walkers, passes startMenu, and
		// adds the boss to the GameScript that Level returns.
		Application.levels["Level1"] = () => Level("Level 1", 10, 10, "Level2", true);
		Application.levels["Level2"] = () => Boss(Level("Level 2", 30, 30, "startMenu", false));
	}

	// An object at a screen point of the given camera, or of the main camera at (640, 360).
	static GameObject At(string name, float x, float y, GameObject cam = null) {
		var g = new GameObject(name);
		var c = cam == null ? new Vector3(640, 360, -10) : cam.transform.position;
		// The camera stands at the screen's centre, so the offset from (640, 360) is added to its
		// position. With no camera, At("charlie", 860, 300) lands at (860, 300, 0). Under the
		// upgrade camera at x 2640, the point (800, 600) lands at (2800, 600, 0).
		g.transform.position = new Vector3(c.x + x - 640, c.y + y - 360, 0);
		// Parenting after placing keeps the world position. It also ties the object's activity to
		// the camera's, since SetActiveRecursively walks children and an object counts as live
		// only while its parent does.
		if (cam != null) g.transform.parent = cam.transform;
		return g;
	}

	static TextMesh Text(string name, float x, float y, string text, GameObject cam = null) {
		// Host.Line reads this text and leaves it out while it is empty.
		var t = At(name, x, y, cam).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	static GameObject Button(string name, float x, float y, string label = "", GameObject cam = null) {
		var g = Text(name, x, y, label, cam).gameObject;
		// Physics.Raycast takes a hit within half the size of the object's position, so this box
		// reaches 20 units each way. Buttons set 50 apart, such as the difficulty pair at 150 and
		// 250, do not overlap.
		g.AddComponent<BoxCollider>().size = new Vector3(40, 40, 1);
		return g;
	}

	static GameObject Cam(string name, float x, float depth) {
		var g = new GameObject(name);
		// At y 360 on a 1280 by 720 screen, Host.InView gives a camera at x the world from x - 640
		// to x + 640 and y 0 to 720. Panels stand 2000 apart from 2640 up, so no view overlaps the
		// main camera's or another panel's.
		g.transform.position = new Vector3(x, 360, -10);
		// Depth sets the order of Host.Cameras, highest first. Host.Line keeps only cameras at or
		// above the main camera's depth; panels use 1, the scroll and win cameras -1.
		g.AddComponent<Camera>().depth = depth;
		return g;
	}

	static void StartScreen() {
		new GameObject("startScreen").AddComponent<StartScreen>();
		new GameObject("progress").AddComponent<Progress>();
	}

	static void StartMenu() {
		var cam = Cam("mainCamera", 640, 0);
		// Camera.mainCamera finds the camera by this tag, and Host.Line measures the other
		// cameras' depths against it.
		cam.tag = "MainCamera";
		var menu = cam.AddComponent<StartMenu>();
		cam.AddComponent<LockCameraAspectRatio>();
		menu.startGame = Button("startGame", 200, 600, "Start Game");
		menu.upgradeButton = Button("upgradeButton", 200, 520, "Upgrade");
		menu.macheteStore = Button("macheteStore", 200, 440, "Machete Store");
		menu.aboutButton = Button("aboutButton", 200, 360, "About");
		// The minus and plus buttons have no label. The difficulty number between them is a text
		// without a collider, so clicks reach only the two buttons.
		menu.diffiMinus = Button("diffiMinus", 150, 280);
		menu.diffNum = Text("diffNum", 200, 280, "");
		menu.diffiPlus = Button("diffiPlus", 250, 280);
		menu.upgradeNot = Text("upgradeNot", 200, 680, "Upgrade points to spend!").gameObject;
		menu.upgradeNot.AddComponent<pulseText>();
		// On the menu the upgrade panel loads no level and the store gets no upgrade panel; both
		// are built inactive.
		menu.upgradeCam = UpgradeCam(true, "");
		menu.macheteCam = MacheteCam(true, null);
		menu.aboutCam = Cam("aboutCam", 6640, 1);
		Text("aboutText", 800, 400, "About: how to play and who made it", menu.aboutCam);
		menu.aboutCam.AddComponent<aboutScript>().continu = Button("aboutContinue", 1000, 100, "Continue", menu.aboutCam);
		// Deactivated after its children are made, so GameObject.Find, FindObjectsOfType and the
		// frame loop skip the whole about panel until it is turned on.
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
			// Rows run down from y 550 in steps of 60, so row 3 stands at 370. Each button is
			// named after its stat, as plusHealth or questionDefense, for Host.Click to find.
			screen.pluses[i] = Button("plus" + stats[i], 1000, 550 - 60 * i, "", cam);
			screen.minuses[i] = Button("minus" + stats[i], 1050, 550 - 60 * i, "", cam);
			screen.qs[i] = Button("question" + stats[i], 1100, 550 - 60 * i, "", cam);
			screen.descriptions[i] = stats[i] + ": " + descriptions[i];
		}
		screen.stats = Text("stats", 800, 600, "", cam);
		screen.available = Text("available", 800, 650, "", cam);
		screen.description = Text("description", 800, 250, "", cam);
		// The panels' Continue buttons carry distinct names, since GameObject.Find returns the
		// first live object of a name and a level holds several panels.
		screen.continu = Button("upgradeContinue", 1000, 100, "Continue", cam);
		cam.SetActiveRecursively(false);
		return cam;
	}

	static GameObject MacheteCam(bool onMenu, GameObject upgradeCam) {
		var cam = Cam("macheteCam", 4640, 1);
		var store = cam.AddComponent<macheteScript>();
		store.onMenu = onMenu;
		// In a level the store gets that level's upgrade panel; on the menu it gets null.
		store.upgradeCam = upgradeCam;
		store.rating = Text("rating", 800, 600, "", cam);
		store.upgradeCost = Text("upgradeCost", 800, 550, "", cam);
		store.curGold = Text("curGold", 800, 500, "", cam);
		store.upgrade = Button("upgrade", 1000, 400, "Upgrade Machete", cam);
		store.continu = Button("storeContinue", 1000, 100, "Continue", cam);
		cam.SetActiveRecursively(false);
		return cam;
	}

	// Enemies walk in from x 1200 at 60 a second, one every two seconds, the top hat last and far
	// behind; the hero stands at x 860 with the level's buttons along the bottom of the screen.
	static GameScript Level(string title, int enemies, int enemyTarget, string next, bool tutorial) {
		var cam = Cam("mainCamera", 640, 0);
		cam.tag = "MainCamera";
		var game = cam.AddComponent<GameScript>();
		game.interfaceCam = cam;
		// The scroll camera stands where the main camera does but one depth lower. So Host.Click
		// picks the main camera, and Host.Line ignores the scroll camera's view.
		game.scrollCam = Cam("scrollCam", 640, -1);
		game.curSpeed = 5;
		game.enemyTarget = enemyTarget;
		game.enemyGroup = new GameObject("enemyGroup");
		// With ten enemies, nine walkers stand from x 1200 to 2160 with ids 1 to 9, Trolls on even
		// i and Zombies on odd. The top hat takes id 10 at 1200 + 1200 + 600 = 3000, and the
		// tiger, in its own group, takes id 11.
		for (int i = 0; i < enemies - 1; i++) Walker(i % 2 == 0 ? "Troll" : "Zombie", 1200 + 120 * i, i + 1, game.enemyGroup);
		Walker("TopHatZombie", 1200 + 120 * enemies + 600, enemies, game.enemyGroup);
		game.tigers = new GameObject("tigers");
		Walker("Tiger", 1750, enemies + 1, game.tigers);

		game.charlie = At("charlie", 860, 300);
		var hero = game.charlie.AddComponent<Charlie>();
		game.charlie.AddComponent<Sprite>();
		game.charlie.AddComponent<MeshRenderer>();
		hero.bText = Text("bText", 200, 120, "");
		hero.dText = Text("dText", 300, 120, "");
		game.pText = Text("pText", 100, 680, "");
		game.gText = Text("gText", 300, 680, "");
		game.levelText = Text("levelText", 600, 680, "");
		// The material has no _Cutoff set, so GetFloat gives 0 and Host.Line shows health 100%. A
		// cutoff of 0.25 would show 75%.
		var bar = At("healthBar", 1100, 680).AddComponent<HealthBar>();
		bar.cS = game.charlie;
		bar.mat = new Material();
		game.macheteButton = Button("macheteButton", 100, 80);
		game.bloodButton = Button("bloodButton", 200, 80);
		game.drugButton = Button("drugButton", 300, 80);
		game.buttonX = Button("buttonX", 1150, 80);
		foreach (var b in new[] { game.macheteButton, game.bloodButton, game.drugButton, game.buttonX }) b.AddComponent<Sprite>();
		// Screen x -700 is world x -700, outside the main camera's view from 0 to 1280. So
		// Host.Line leaves the title and the Level Up text out until something moves them in.
		game.levelTitle = Text("levelTitle", -700, 500, title).gameObject;
		game.levelUp = Text("levelUp", -700, 450, "Level Up!").gameObject;

		game.SoundHelper = new GameObject("SoundHelper");
		game.SoundHelper.AddComponent<AudioSource>();
		game.levelUpS = new GameObject("levelUpS").AddComponent<AudioSource>();
		// New empty assets, so each sound and texture field holds an object rather than null.
		game.machete1 = new AudioClip();
		game.machete2 = new AudioClip();
		game.machete3 = new AudioClip();
		game.carrotEat = new AudioClip();
		game.gunShot = new AudioClip();
		game.success = new AudioClip();
		game.blood1 = new Texture2D();
		game.blood2 = new Texture2D();
		game.blood3 = new Texture2D();

		// Prefabs stay inactive until Instantiate clones them.
		game.candrop = Button("candrop", 0, 0, "Can");
		game.candrop.AddComponent<CanDrop>();
		game.tigerdrop = Button("tigerdrop", 0, 0, "Tiger blood");
		game.tigerdrop.AddComponent<TigerDrop>();
		game.damTicker = Ticker("damTicker");
		game.expTicker = Ticker("expTicker");
		game.cTicker = Ticker("cTicker");
		game.hitBlood = new GameObject("hitBlood");
		game.hitBlood.AddComponent<ParticleEmitter>();
		// Three child emitters with delays of 0.1, 0.2 and 0.3 seconds. As children, they are
		// copied with hitBlood by Instantiate and switched off with it below.
		for (int i = 1; i <= 3; i++) {
			var drop = new GameObject("blood" + i);
			drop.transform.parent = game.hitBlood.transform;
			var emitter = drop.AddComponent<emitDelay>();
			emitter.blood = drop.AddComponent<ParticleEmitter>();
			emitter.masterBlood = false;
			emitter.delayTime = 0.1f * i;
		}
		game.ringExplosion = new GameObject("ringExplosion");
		game.ringExplosion.AddComponent<ParticleEmitter>();
		game.throwItem = new GameObject("throwItem");
		game.throwItem.AddComponent<thrownObject>();
		// An inactive prefab is skipped by Find, FindObjectsOfType and the frame loop. Instantiate
		// activates its clone and points the clone's references at the clone's own parts.
		foreach (var prefab in new[] { game.candrop, game.tigerdrop, game.damTicker, game.expTicker, game.cTicker, game.hitBlood, game.ringExplosion, game.throwItem })
			prefab.SetActiveRecursively(false);

		if (tutorial) {
			// The tutorial camera is left active at depth 1, so its page shows with the level's
			// own texts from the first frame.
			var tut = Cam("tutorialCam", 8640, 1).AddComponent<tutorialScript>();
			for (int i = 0; i < 4; i++) {
				// Every page stands at screen (640, 400) of the tutorial camera, which is world
				// (8640, 400). Page 1 gets a nonzero scale and the others 0, and Host.Line skips a
				// text with a zero x or y scale, so only page 1 shows at first.
				tut.tuts[i] = Text("tutorial" + (i + 1), 640, 400, "Tutorial page " + (i + 1) + " of 4", tut.gameObject).gameObject;
				tut.tuts[i].transform.localScale = i == 0 ? new Vector3(.33f, .4f, .4f) : new Vector3(0, 0, 0);
			}
			tut.continu = Button("tutorialContinue", 1000, 100, "Continue", tut.gameObject).transform;
			tut.level = game.levelText.gameObject;
			tut.points = game.pText.gameObject;
			tut.gold = game.gText.gameObject;
		}
		// The dead panel carries both the main text and the boss's text, and starts inactive.
		game.deadCam = Panel("deadCam", 10640, 1, "deathContinue", "You Died", "Killed by the boss");
		game.deadCam.SetActiveRecursively(false);
		// The level's upgrade panel holds the next scene's name, and the store is linked to it.
		game.upgradeCam = UpgradeCam(false, next);
		game.macheteCam = MacheteCam(false, game.upgradeCam);
		new GameObject("scratch").AddComponent<scratchGrow>().start = true;
		return game;
	}

	static void Walker(string kind, float x, int id, GameObject group) {
		var g = new GameObject(kind);
		g.transform.position = new Vector3(x, 300, 0);
		g.transform.parent = group.transform;
		g.AddComponent<Sprite>();
		var enemy = g.AddComponent<Enemy>();
		// Every walker starts with health 5 and experience 10, on the hero's line at y 300.
		enemy.health = 5;
		enemy.experience = 10;
		enemy.enemyID = id;
		// The death particles are a child at the walker's own position, so they move with it and
		// are removed with it.
		enemy.deathParticles = Emitter("deathParticles", g);
	}

	static GameObject Emitter(string name, GameObject parent) {
		var g = new GameObject(name);
		// Placed before parenting, so the child keeps a zero local offset from its parent.
		g.transform.position = parent.transform.position;
		g.transform.parent = parent.transform;
		g.AddComponent<ParticleEmitter>();
		return g;
	}

	// The boss stands to the hero's right, hidden with the flash and the god ray until its turn; the
	// win panel's camera is active beneath the main camera until the boss raises it.
	static void Boss(GameScript game) {
		var boss = new GameObject("jefferson").AddComponent<jeffersonScript>();
		boss.whiteFlash = At("whiteFlash", 640, 360);
		boss.thomas = Text("thomas", 1000, 300, "Boss").gameObject;
		boss.thomas.AddComponent<Sprite>();
		boss.godRay = At("godRay", 860, 500);
		// A zero scale keeps the boss's text out of Host.Line, and keeps the flash and god ray
		// hidden, until their scale is raised.
		foreach (var g in new[] { boss.whiteFlash, boss.thomas, boss.godRay }) g.transform.localScale = new Vector3(0, 0, 0);
		boss.thomasdeath = Emitter("thomasdeath", boss.thomas);
		boss.charliedeath = Emitter("charliedeath", game.charlie);
		// The win camera stays active at depth -1, below the main camera's 0, so Host.Line leaves
		// its You Win! text out until that depth is raised.
		boss.winCam = Panel("winCam", 12640, -1, "winContinue", "You Win!", null);
	}

	static GameObject Ticker(string name) {
		var g = new GameObject(name);
		// The text starts empty, so a ticker shows nothing in Host.Line until its text is set.
		g.AddComponent<TextMesh>();
		g.AddComponent<DamageTicker>();
		return g;
	}

	// A panel with deathScript: the main text, and the boss's text where there is one.
	static GameObject Panel(string name, float x, float depth, string continu, string main, string boss) {
		var cam = Cam(name, x, depth);
		var death = cam.AddComponent<deathScript>();
		death.mainText = Text("mainText", 640, 500, main, cam).gameObject;
		// The win panel passes null and gets no boss text, so its deathScript's jefferText stays
		// unset.
		if (boss != null) death.jefferText = Text("jefferText", 640, 450, boss, cam).gameObject;
		death.continu = Button(continu, 1000, 100, "Continue", cam);
		return cam;
	}
}
