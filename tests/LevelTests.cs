/*
 * Tests that drive Level1 through Play and Host. Each test resets PlayerPrefs and loads a scene,
 * then feeds clicks, key presses and elapsed time. It then checks GameScript and Charlie fields,
 * the texts on screen and the saved prefs. Game and Hero are looked up again on every access, so
 * they still point at live objects after a scene reload.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests {
	static GameScript Game { get { return Play.Game; } }
	static Charlie Hero { get { return Play.Hero; } }

	[Fact]
	public void TutorialHoldsTheLevelUntilReadOnce() {
		// Play.Start is used instead of Play.Level because Level marks the tutorial as seen; with
		// only Saved set, the tutorial opens on page 1.
		Play.Start("Level1", ("Saved", 1));
		float x = Game.enemyGroup.transform.position.x;
		for (int page = 2; page <= 4; page++) {
			Host.Click("tutorialContinue");
			Assert.Contains("Tutorial page " + page + " of 4", Play.Texts());
		}
		// Attack and a full second of time must not move the enemy group while the tutorial is
		// open, and the Points HUD stays hidden.
		Host.Press("Attack");
		Host.Wait(1);
		Assert.Equal(x, Game.enemyGroup.transform.position.x);
		Assert.DoesNotContain("Points: 0", Play.Texts());
		Host.Click("tutorialContinue");
		Assert.Contains("Points: 0", Play.Texts());
		// On reload with the same prefs the tutorial does not come back, and the enemies start
		// moving left.
		Host.Load("Level1");
		Host.Wait(0.1f);
		Assert.False(GameObject.Find("tutorialCam"));
		Assert.True(Game.enemyGroup.transform.position.x < x);
	}

	[Fact]
	public void TitleSlidesInAndOutWhileEnemiesAndBackgroundScroll() {
		Play.Level();
		// Starting x positions are recorded 0.1 s after load, so each delta below covers 2.5 s.
		// The asserts round to one decimal.
		float enemies = Game.enemyGroup.transform.position.x, tigers = Game.tigers.transform.position.x, background = Game.scrollCam.transform.position.x;
		Host.Wait(0.5f);
		Assert.Contains("Level 1", Play.Texts());
		Host.Wait(2);
		Assert.DoesNotContain("Level 1", Play.Texts());
		Assert.Equal(-700, Game.levelTitle.transform.position.x);
		Assert.Equal(-150, Game.enemyGroup.transform.position.x - enemies, 1);
		Assert.Equal(-180, Game.tigers.transform.position.x - tigers, 1);
		Assert.Equal(10, Game.scrollCam.transform.position.x - background, 1);
	}

	[Fact]
	public void AttackKillsEnemiesInContactThatHurtTheHero() {
		Play.Level();
		// Contact alone costs the hero 15, which shows as "-15" and then "health 85%".
		Play.Until(() => Game.curEnemy > 0);
		Host.Wait(Host.Frame);
		Assert.Equal(new[] { "-15", "health 85%" }, Play.Texts()[^2..]);
		Host.Press("Attack");
		// The enemy's hit number is the last text starting with "-". Points then equal 10 + damage
		// - 5, so a hit of 8 gives 13.
		int damage = -int.Parse(Play.Texts().Last(t => t.StartsWith("-")));
		Assert.InRange(damage, 7, 9);
		Assert.Equal(10 + damage - 5, Game.points);
		Assert.Equal(10, Hero.experience);
		Assert.Contains("10 EXP!", Play.Texts());
		Host.Wait(1.1f);
		Assert.DoesNotContain("10 EXP!", Play.Texts());
		Play.Until(() => Game.curEnemy > 0);
		// The on-screen X button attacks like the key, and the second enemy in contact brings
		// killCount to 2.
		Host.Click("buttonX");
		Assert.Equal(2, Game.killCount);
	}

	[Fact]
	public void EnemyDamageGoesByKindDifficultyAndDefenseWithAFloor() {
		// Each row is enemy kind, difficulty, defense and expected tigerBlood lost. TigerBlood 20
		// keeps the hero alive through the hit.
		foreach (var (kind, difficulty, defense, damage) in new[] { ("Troll", 2, 4, 27), ("Zombie", 3, 8, 39), ("Tiger", 1, 1, 30), ("TopHatZombie", 1, 9, 144) }) {
			Play.Level(("Difficulty", difficulty), ("Defense", defense), ("TigerBlood", 20));
			Assert.Equal(damage, Hit(kind));
		}
		// Even with defense 20 a troll hit at difficulty 1 still takes between 1 and 5.
		Play.Level(("Defense", 20));
		Assert.InRange(Hit("Troll"), 1, 5);
	}

	/// <summary>
	/// Waits for the enemies to exist, forces contact with the first object named kind, and returns
	/// the tigerBlood lost one frame later.
	/// </summary>
	static int Hit(string kind) {
		Host.Wait(1);
		int before = Hero.tigerBlood;
		Game.addEnemyToHit(GameObject.Find(kind));
		Host.Wait(Host.Frame);
		return before - Hero.tigerBlood;
	}

	[Fact]
	public void EnemyHealthAndExperienceScaleWithDifficultyUpTo35() {
		// Difficulty 3 gives a troll 15 health and 30 experience; difficulty 4 gives 20 and 35.
		Play.Level(("Difficulty", 3));
		Assert.Equal(15, GameObject.Find("Troll").GetComponent<Enemy>().health);
		Assert.Equal(30, GameObject.Find("Troll").GetComponent<Enemy>().experience);
		Play.Level(("Difficulty", 4));
		Assert.Equal(20, GameObject.Find("Troll").GetComponent<Enemy>().health);
		Assert.Equal(35, GameObject.Find("Troll").GetComponent<Enemy>().experience);
	}

	[Fact]
	public void DrugBlowsUpTheNearestEnemyAndBloodRefillsHealth() {
		Play.Level();
		Play.Until(() => Game.closestEnemy != null);
		var nearest = Game.closestEnemy;
		// Pressing Drug moves the pulse highlight from the machete button to the drug button.
		// Attack uses the drug and moves the highlight back.
		Host.Press("Drug");
		Host.Wait(Host.Frame);
		Assert.NotNull(Game.drugButton.GetComponent<pulseSelect>());
		Assert.Null(Game.macheteButton.GetComponent<pulseSelect>());
		Host.Press("Attack");
		Assert.Null(Game.drugButton.GetComponent<pulseSelect>());
		Assert.NotNull(Game.macheteButton.GetComponent<pulseSelect>());
		// The nearest enemy must be destroyed within 2 s, which leaves 50 points.
		Play.Until(() => nearest == null, 2);
		Assert.Equal(50, Game.points);
		Play.Until(() => Hero.tigerBlood < 100);
		// With Inventory 1 the single blood refills tigerBlood to 100, and the highlight returns
		// to the machete.
		Host.Click("bloodButton");
		Host.Press("Attack");
		Assert.Equal(100, Hero.tigerBlood);
		Assert.Equal(0, Hero.numBlood);
		Assert.Null(Game.bloodButton.GetComponent<pulseSelect>());
		Assert.NotNull(Game.macheteButton.GetComponent<pulseSelect>());
		Assert.Equal("health 100%", Play.Texts().Last());
	}

	[Fact]
	public void AnEmptyItemFallsBackToTheMachete() {
		Play.Level();
		// The first Drug and Attack uses the only drug. After 0.6 s, choosing Drug again with none
		// left falls back to weapon 0 and the Attack1 animation.
		Host.Press("Drug");
		Host.Press("Attack");
		Assert.Equal(0, Hero.numDrug);
		Host.Wait(0.6f);
		Host.Press("Drug");
		Host.Press("Attack");
		Assert.Equal(0, Game.curWeap);
		Assert.Equal("Attack1", Game.charlie.GetComponent<Sprite>().animation);
	}

	[Fact]
	public void CansGiveGoldAndMoreExperienceInFlightThenVanish() {
		Play.Level(("Gold", 5));
		Play.Until(() => Game.curEnemy > 0);
		// The enemy in contact is forced to drop cans before it dies. The first can caught takes
		// experience from 10 to 14, a later one only adds 2. Gold goes from 5 to 7 and is saved.
		// Uncaught cans are gone 3.5 s later.
		var enemy = Game.enemiesToHurt[0].GetComponent<Enemy>();
		enemy.hasDrop = true;
		enemy.dropAmt = 3;
		Host.Press("Attack");
		Host.Click("candrop");
		Assert.Equal(14, Hero.experience);
		Host.Wait(1.5f);
		Host.Click("candrop");
		Assert.Equal(16, Hero.experience);
		Assert.Contains("Gold: 7", Play.Texts());
		Assert.Equal(7, PlayerPrefs.GetInt("Gold"));
		Host.Wait(3.5f);
		Assert.Null(GameObject.Find("candrop"));
	}

	[Fact]
	public void TigerDropGivesBloodUpToTheInventory() {
		// After the tiger drop is clicked, numBlood is 2 and "NOM NOMS!!!" is shown.
		Play.Level(("Inventory", 3), ("TigerBlood", 20));
		Play.Fight(() => GameObject.Find("tigerdrop"));
		Host.Click("tigerdrop");
		Assert.Equal(2, Hero.numBlood);
		Assert.Contains("NOM NOMS!!!", Play.Texts());
	}

	[Fact]
	public void ExperiencePastTheThresholdRaisesAndSavesTheLevel() {
		// Starting at level 4 with 0 upgrades, five kills reach level 5 with rank Tiny Slayer.
		// They save one upgrade point and swap the hero texture to blood2.
		Play.Level(("Level", 4), ("Upgrades", 0), ("TigerBlood", 10));
		Play.Fight(() => Game.killCount == 5);
		Host.Wait(0.3f);
		Assert.Contains("Level 5 Tiny Slayer", Play.Texts());
		Assert.Contains("Level Up!", Play.Texts());
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, PlayerPrefs.GetInt("Upgrades"));
		Assert.Same(Game.blood2, Game.charlie.GetComponent<MeshRenderer>().material.mainTexture);
		Host.Wait(1);
		Assert.DoesNotContain("Level Up!", Play.Texts());
	}

	[Fact]
	public void RanksFollowTheLevelBands() {
		// Band edges checked: 0, 9, 49, 50 and 20000.
		foreach (var (level, rank) in new[] { (0, "Wimpy Slayer"), (9, "Tiny Slayer"), (49, "High Priest Assassin Zombie Slayer"), (50, "High Priest Vatican Assassin Slayer"), (20000, "Paid For This Rank Zombie Slayer") }) {
			Play.Level(("Level", level));
			Assert.Equal(rank, Game.rank);
		}
	}

	[Fact]
	public void PassingTheTargetOpensTheStoreThenTheUpgradeScreenLoadsLevel2() {
		Play.Level(("TigerBlood", 10), ("TotalPoints", 100));
		// Output must be captured before the fight so that the ExternalCall lines are recorded.
		var output = Play.Output();
		Play.Fight(() => Game.enemiesPassed >= 10);
		// The store is not open at 1.9 s and is open by 2.1 s. TotalPoints is then 100 plus this
		// level's points.
		Host.Wait(1.9f);
		Assert.False(GameObject.Find("macheteCam"));
		Host.Wait(0.2f);
		Assert.Contains("Cost to Upgrade: 10", Play.Texts());
		Assert.Equal(100 + Game.points, PlayerPrefs.GetInt("TotalPoints"));
		Assert.Contains("ExternalCall kongregate.stats.submit(score, " + Game.points + ")\nExternalCall kongregate.stats.submit(gold, 0)", output.ToString());
		Host.Click("storeContinue");
		Host.Click("upgradeContinue");
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void DeathOpensThePanelWhoseContinueLeadsBackToTheMenu() {
		// The default save has TigerBlood 1, so the hero dies without any attack. Exactly two
		// stats submits are printed.
		Play.Level();
		var output = Play.Output();
		Play.Until(() => Game.endSet);
		Host.Wait(0.1f);
		Assert.Contains("You Died", Play.Texts());
		Assert.DoesNotContain("Killed by the boss", Play.Texts());
		Assert.Equal(2, output.ToString().Split("ExternalCall kongregate.stats.submit").Length - 1);
		Host.Click("deathContinue");
		Assert.Contains("Cost to Upgrade: 10", Play.Texts());
		Host.Click("storeContinue");
		Assert.Contains("Available Upgrades: NONE", Play.Texts());
		Host.Click("upgradeContinue");
		Assert.Equal("startMenu", Application.loadedLevelName);
	}

	[Fact]
	public void EffectsPulseSwingAndBleedInTime() {
		Play.Start("startMenu", ("Saved", 1), ("Upgrades", 1));
		// With one upgrade point the start-menu notice is red with a green channel of 0.1 to 0.4
		// after 0.3 s.
		var notice = GameObject.Find("upgradeNot").GetComponent<TextMesh>().font.material;
		Host.Wait(0.3f);
		Assert.Equal(1, notice.color.r);
		Assert.InRange(notice.color.g, 0.1f, 0.4f);
		Play.Level();
		var pulse = Game.macheteButton.GetComponent<pulseSelect>();
		var scratch = GameObject.Find("scratch").transform;
		Host.Wait(0.6f);
		Assert.True(pulse.upPulse);
		Assert.InRange(Game.macheteButton.GetComponent<Sprite>().color.g, 0.4f, 0.8f);
		// Over 45 frames the machete pulse must turn down at least once. The scratch z must sweep
		// from about 7.226 to 9.901.
		var frames = Enumerable.Range(0, 45).Select(i => { Host.Wait(Host.Frame); return (pulse.upPulse, scratch.position.z); }).ToList();
		Assert.Contains(frames, f => !f.upPulse);
		Assert.Equal(7.22554f, frames.Min(f => f.z), 3);
		Assert.Equal(9.90143f, frames.Max(f => f.z), 3);
		Play.Until(() => Game.curEnemy > 0);
		Host.Press("Attack");
		// blood1 emits 0.15 s after the hit, and blood3 starts only by 0.35 s.
		Host.Wait(0.15f);
		Assert.True(GameObject.Find("blood1").GetComponent<ParticleEmitter>().emit);
		Assert.False(GameObject.Find("blood3").GetComponent<ParticleEmitter>().emit);
		Host.Wait(0.2f);
		Assert.True(GameObject.Find("blood3").GetComponent<ParticleEmitter>().emit);
	}
}
