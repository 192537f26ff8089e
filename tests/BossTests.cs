/*
 * Plays Level2 to the boss with Level at 49 and then at 50. At 49 the boss kills the hero, and the
 * death panel shows only its boss text. At 50 the boss falls, the hero rises 350 units and wins,
 * and the Continue buttons lead through the store and upgrade panels back to startMenu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests {
	static void ReachTheBoss(int level) {
		Play.LevelIn("Level2", ("Level", level), ("Defense", 20), ("TigerBlood", 20));
		Play.Until(() => Play.Game.enemiesPassed >= 27, 90);
		// The boss's text, kept at zero scale by Scenes, must not show before its turn.
		Assert.DoesNotContain("Boss", Play.Texts());
		Play.Until(() => Play.Texts().Contains("Boss"), 2);
	}

	[Fact]
	public void BelowLevel50TheBossKillsTheHero() {
		ReachTheBoss(49);
		Play.Until(() => Play.Game.endSet, 10);
		Host.Wait(0.1f);
		Assert.Equal(0, Play.Game.charlie.transform.lossyScale.x);
		Assert.Contains("Killed by the boss", Play.Texts());
		Assert.DoesNotContain("You Died", Play.Texts());
		Host.Click("deathContinue");
		Assert.Contains("Cost to Upgrade: 10", Play.Texts());
	}

	[Fact]
	public void FromLevel50TheHeroKillsTheBossRisesAndWins() {
		ReachTheBoss(50);
		float y = Play.Game.charlie.transform.position.y;
		Play.Until(() => Play.Texts().Contains("You Win!"), 15);
		Assert.DoesNotContain("Boss", Play.Texts());
		Assert.Equal(y + 350, Play.Game.charlie.transform.position.y);
		Assert.False(Play.Game.endSet);
		Host.Click("winContinue");
		Assert.Contains("Cost to Upgrade: 10", Play.Texts());
		Host.Click("storeContinue");
		Host.Click("upgradeContinue");
		Assert.Equal("startMenu", Application.loadedLevelName);
	}
}
