// One test a job of the game (see the jobs list), played from the example's scenes.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the game with Run's script commands, then checks the text lines collected in
/// Screen and the game's static fields.
/// </summary>
public class JobTests : Play
{
	[Fact]
	public void MenuShowsItsLabelsPlaysMusicAndQuitsOnEscape()
	{
		Host.Start(0);
		Run("wait 70");
		Assert.Contains("text startText: START", Screen);
		Assert.Contains("text scoresText: SCORES", Screen);
		// A fresh start should neither show nor enable Continue.
		Assert.DoesNotContain("continueText", Screen);
		Assert.False(Engine.Find("btnContinue").activeSelf);
		Assert.Contains("music music-menu", Screen);
		Assert.False(Engine.Find("fade").activeSelf);
		Run("key escape");
		// Escape on the menu reaches Application.Quit, which in the stubs sets Engine.quit.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TextsFollowTheMachinesLanguage()
	{
		// Each language is set before Host.Start, so the menu's texts are chosen from it. Unknown
		// must give the English texts.
		foreach (var (language, start, scores) in new[] {
			(SystemLanguage.Spanish, "COMENZAR", "PUNTUACIONES"), (SystemLanguage.French, "JOUEZ", "SCORES"),
			(SystemLanguage.Turkish, "BASLA", "PUANLAR"), (SystemLanguage.Unknown, "START", "SCORES") })
		{
			NewRun();
			Application.systemLanguage = language;
			Host.Start(0);
			Run("wait 1");
			Assert.Equal(start, Engine.Find("startText").GetComponent<UnityEngine.UI.Text>().text);
			Assert.Equal(scores, Engine.Find("scoresText").GetComponent<UnityEngine.UI.Text>().text);
		}
	}

	[Fact]
	public void NewGameLoadsLevelOneWithFreshValues()
	{
		// These stale values must be replaced by the new game's defaults.
		GameManager.currentLevel = 7;
		GameManager.currentLifes = 2;
		Host.Start(0);
		Run("wait 70", "press start", "wait 59");
		// After 70 + 59 waits scene 1 is not loaded yet, but after two more it is. This pins when
		// the load happens.
		Assert.DoesNotContain("scene 1", Screen);
		Run("wait 2");
		Assert.Contains("text loadingText: LEVEL 1\\nloading...", Screen);
		Assert.Contains("scene 1", Screen);
		// Field order is level, score, lifes, counters, nuclears: a new game gives 1, 0, 10, 10,
		// 10.
		Assert.Equal((1, 0, 10, 10, 10), (GameManager.currentLevel, GameManager.currentScore, GameManager.currentLifes, GameManager.currentCounters, GameManager.currentNuclears));
	}

	[Fact]
	public void ContinueLoadsTheSavedProgress()
	{
		Begin(level: 7, lifes: 3, nuclears: 4, score: 120);
		Assert.Contains("text continueText: CONTINUE", Screen);
		Assert.Contains("text loadingText: LEVEL 7\\nloading...", Screen);
		// Counters come back as 10 although Begin is given no value for them.
		Assert.Equal((7, 120, 3, 10, 4), (GameManager.currentLevel, GameManager.currentScore, GameManager.currentLifes, GameManager.currentCounters, GameManager.currentNuclears));
		// The totals expected across tests (0/4 on level 1, 20 on level 5, 0/28 here on level 7)
		// are four submarines per level: 7 × 4 = 28.
		Assert.Contains("text lefts: 0/28", Screen);
	}

	[Fact]
	public void MoreGamesOpensTheStoreOfThisPlatform()
	{
		Host.Start(0);
		Run("wait 1", "press more");
		Assert.Contains("url http://store.example/games/android/", Screen);
	}

	[Fact]
	public void HelpWaitsOnTheFirstLevelOnly()
	{
		Host.Start(0);
		Run("wait 70", "press start", "wait 200");
		// Level 1 stops in STATE_HELP, and no "lefts" line is written until help is dismissed.
		Assert.Equal(Simulator.STATE_HELP, Simulator.state);
		Assert.True(Engine.Find("help").activeInHierarchy);
		Assert.DoesNotContain("text lefts", Screen);
		Run("press help", "wait 100");
		Assert.Equal(Simulator.STATE_PLAYING, Simulator.state);
		Assert.Contains("text lefts: 0/4", Screen);
		// Clicks at 358 304 and 665 304 hit a dialog's two buttons. Across these tests the first
		// accepts (back to menu, retry, save) and the second declines.
		Run("key escape", "wait 40", "click 358 304", "wait 100", "press start", "wait 70");
		// Starting again from the menu reaches STATE_OPENING with help inactive, so help is not
		// shown a second time.
		Assert.Equal(Simulator.STATE_OPENING, Simulator.state);
		Assert.False(Engine.Find("help").activeSelf);
	}

	[Fact]
	public void SubmarinesComeInSquadronsTurnAndDoTricks()
	{
		Begin();
		bool turned = false, trick = false;
		for (int i = 0; i < 1500; i++)
		{
			Run("wait 1");
			var subs = All<Submarine>();
			Assert.True(subs.Count <= Simulator.SUBMARINES_AT_ONCE_LIMIT);
			// A submarine right of centre heading left while its squadron's origin is left of
			// centre has turned back.
			turned |= subs.Any(s => s.transform.position.x > 0 && s.currentDirection == GameManager.DIRECTION_LEFT && s.transform.parent.position.x < 0);
			// A trick is a horizontal loop, a dive, or a tilt of more than one degree on z.
			trick |= subs.Any(s => s.IsOnHLooping() || s.IsGoingDown() || s.transform.eulerAngles.z > 1);
		}
		Assert.True(turned && trick);
		Assert.Equal(4, Simulator.SUBMARINES_GENERATED);
		Assert.Contains(All<SquadronManager>(), s => s.planes.Length == 2);
		// Unshot, they climb to the top of their band and turn down below the surface: none counts as defeated.
		Level(4);
		Run("wait 9000");
		Assert.Equal((Simulator.STATE_PLAYING, 0), (Simulator.state, Simulator.SUBMARINES_DEFEATED));
	}

	[Fact]
	public void ShipMovesWithKeysAndTiltWithinItsBounds()
	{
		Begin();
		Run("hold right 30");
		// Thirty frames of the right key move the ship about 2.7 units.
		Assert.InRange(Ship.transform.position.x, 2.6f, 2.8f);
		Run("hold right 300");
		// Assert.Equal compares floats exactly, so the ship must stop exactly at the bound of 9,
		// and later at -9.
		Assert.Equal(9, Ship.transform.position.x);
		Run("hold left 600");
		Assert.Equal(-9, Ship.transform.position.x);
		Run("tilt -0.1", "wait 10", "tilt 0");
		// A tilt of -0.1 held for 10 waits moves the ship right, from -9 to about -7.2.
		Assert.InRange(Ship.transform.position.x, -7.3f, -7.1f);
	}

	[Fact]
	public void ChargesSinkSubmarinesAndNuclearWeaponsDrop()
	{
		Begin();
		Hunt(() => GameManager.currentScore > 0, 3000);
		Assert.Contains("sound sound-counters", Screen);
		Assert.Contains("sound sound-explosion-underwater", Screen);
		// The score is written with seven digits. One sunk submarine is worth 10, and four give
		// the 40 checked on level completion.
		Assert.Contains("text scores: 0000010", Screen);
		Run("wait 300");
		Assert.True(Simulator.SUBMARINES_DEFEATED >= 1);
		Assert.Contains("text lefts: 1/4", Screen);
		Click("buttonMine");
		Assert.Contains("sound sound-nuclear-missile", Screen);
		Assert.Single(Engine.Objects, o => o.tag == "mine_nuclear");
		Run("wait 130", "press missile");
		// Ten nuclears at the start become 9 after the mine and the missile.
		Assert.Equal(9, GameManager.currentNuclears);
		Assert.Single(Engine.Objects, o => o.name == "missileNuclear");
		Assert.False(Engine.Find("btnMissile").activeSelf);
	}

	[Fact]
	public void EnemyMissilesBurstAtTheSurfaceOrHitTheShip()
	{
		Begin();
		Run("wait 300");
		Assert.Contains(Engine.Objects, o => o.name == "enemyMissile");
		var plain = FireAtShip(false);
		Run("wait 120");
		// A destroyed object compares equal to null through the stub's == operator, so this checks
		// that the missile burst and was removed.
		Assert.True(plain == null);
		Assert.Equal(10, GameManager.currentLifes);
		FireAtShip(true);
		Run("wait 120");
		Assert.Equal(9, GameManager.currentLifes);
		Assert.Contains("sound sound-ship-damage", Screen);
		// The damage effect is parented to the ship, so it follows it.
		Assert.Contains(Engine.Objects, o => o.name == "effectDamage" && o.transform.parent == Ship.transform);
		var blocked = FireAtShip(false, 8);
		Click("buttonCharge");
		Run("wait 120");
		Assert.True(blocked == null);
		// The missile fired with 8 is stopped by the charge, which counts one effective counter.
		Assert.Equal(1, Simulator.COUNTER_EFFECTIVE);
	}

	[Fact]
	public void BonusSubmarineReleasesAPowerUpForTheShip()
	{
		Begin();
		var sim = Find<Simulator>();
		// The bonus squadron is placed right under the ship, so the power-up released from it can
		// reach the ship.
		var squadron = Object.Instantiate(sim.submarine_bonus, new Vector3(Ship.transform.position.x, 0, 0), Quaternion.identity);
		Run("wait 1");
		var sub = squadron.GetComponent<SquadronManager>().planes[0];
		// The hit is dealt directly at the submarine's own position, without firing a charge.
		sub.ReceivingImpact(sub.transform.position.x, sub.transform.position.y);
		Run("wait 1");
		var pow = Find<PowManager>();
		int type = pow.powType, lifes = GameManager.currentLifes, nuclears = GameManager.currentNuclears;
		Run("wait 300");
		Assert.True(pow == null);
		Assert.Contains("sound sound-power-up", Screen);
		// A life power-up adds 1 life, a nuclear one adds 2 nuclears, and a speed one turns on the
		// ship's speed state.
		Assert.Equal(lifes + (type == PowManager.TYPE_LIFE ? 1 : 0), GameManager.currentLifes);
		Assert.Equal(nuclears + (type == PowManager.TYPE_NUCLEAR ? 2 : 0), GameManager.currentNuclears);
		Assert.Equal(type == PowManager.TYPE_SPEED, Ship.IsOnSpeedPow());
	}

	[Fact]
	public void LevelCompletesWhenAllItsSubmarinesAreDefeated()
	{
		Begin();
		Hunt(() => Simulator.SUBMARINES_DEFEATED == 4, 6000);
		Run("wait 400");
		Assert.Contains("music music-level-completed", Screen);
		Assert.Contains("text levelInfo: LEVEL 2", Screen);
		Assert.Equal(2, GameManager.currentLevel);
		// Level 2 loads scene 1 again, so "scene 1" appears twice in Screen.
		Assert.Equal(2, Count(Screen, "scene 1"));
		Assert.Equal(40, GameManager.currentScore);
	}

	[Fact]
	public void EveryFifthLevelAsksToSaveProgress()
	{
		Begin(level: 5, score: 100);
		Hunt(() => Simulator.SUBMARINES_DEFEATED == 20, 20000);
		Run("wait 300");
		Assert.Equal(Simulator.STATE_SAVE_PROGRESS, Simulator.state);
		Assert.Contains("gui label \"¿Save progress?\"", Screen);
		// storedLevel is set to 0 first, so reading 6 afterwards proves the click on save wrote
		// it.
		PlayerPrefs.SetInt("storedLevel", 0);
		Run("click 358 304");
		Assert.Contains("ad interstitial requested", Screen);
		Assert.Equal((6, GameManager.currentScore), (PlayerPrefs.GetInt("storedLevel"), PlayerPrefs.GetInt("storedScore")));
		// 100 to start plus 20 submarines at 10 each gives at least 300.
		Assert.True(GameManager.currentScore >= 300);
		Assert.True(GameManager.allowContinue);
		Run("wait 400");
		Assert.Contains("text levelInfo: LEVEL 6", Screen);
		Assert.Equal(6, GameManager.currentLevel);
	}

	[Fact]
	public void BossShowsItsProfileAndTakesSeveralHits()
	{
		Begin(level: 10);
		Run("wait 150");
		Assert.Equal(Simulator.STATE_BOSS_INFO, Simulator.state);
		Assert.Contains("text infoBoss: Name:             Midgard Surt", Screen);
		Assert.Equal("01", Find<GraphicsInterface>().infoImage.sprite.name);
		Run("wait 200", "press boss", "wait 150");
		Assert.Equal(Simulator.STATE_PLAYING, Simulator.state);
		var boss = All<Submarine>().Single(s => s.isBoss);
		Hunt(() => GraphicsInterface.bossHealth < 1, 6000);
		Run("wait 2");
		Assert.True(boss.IsAlive());
		// The fire bar is 256 pixels wide at full health and shrinks with bossHealth, formatted to
		// one decimal: a health of 0.75 gives 192.
		Assert.Contains($"gui texture firebar-scale 490,55.2,{256 * GraphicsInterface.bossHealth:0.#},12", Screen);
		Hunt(() => !boss.IsAlive(), 20000);
		int defeated = Simulator.SUBMARINES_DEFEATED;
		Run("wait 300");
		Assert.True(boss == null);
		// The boss counts as one defeated submarine.
		Assert.Equal(defeated + 1, Simulator.SUBMARINES_DEFEATED);
	}

	[Fact]
	public void GameOverOffersToRetryTheLevel()
	{
		Begin(level: 3, lifes: 1, score: 50);
		// The torque is set on the death effect's prefab, so the copies spawned from it carry 45
		// through Instantiate's field copy.
		Ship.effectDeath.GetComponent<Addtorque>().torqueY = 45;
		FireAtShip(true);
		Run("wait 120");
		Assert.False(Ship.isAlive);
		Assert.Contains("sound sound-ship-death", Screen);
		Assert.Contains("gui label \"GAME\\nOVER\"", Screen);
		Run("wait 30");
		Assert.NotEmpty(All<Addtorque>());
		Assert.All(All<Addtorque>(), a => Assert.InRange(a.transform.eulerAngles.y, 45, 46));
		Run("wait 210");
		Assert.Contains("gui label \"Retry level?\"", Screen);
		Run("click 358 304", "wait 1");
		Assert.Equal(2, Count(Screen, "scene 1"));
		// Retry restores level 3, 1 life and a score of 50, the values the level began with.
		Assert.Equal((3, 1, 50), (GameManager.currentLevel, GameManager.currentLifes, GameManager.currentScore));
		Run("wait 150");
		FireAtShip(true);
		// After a second death, declining the retry returns to the menu scene.
		Run("wait 400", "click 665 304", "wait 200");
		// Only the most recent scene line counts, since Screen holds every scene loaded during the
		// test.
		Assert.EndsWith("scene 0", Screen.Split('\n').Last(l => l.Contains("scene")));
	}

	[Fact]
	public void EscapePausesWithBackToMenu()
	{
		Begin();
		Run("key escape", "wait 40");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("gui label \"Back to menu?\"", Screen);
		var x = Ship.transform.position.x;
		Run("hold right 30");
		// With timeScale at 0 the held key must not move the ship.
		Assert.Equal(x, Ship.transform.position.x);
		Run("click 665 304", "hold right 30");
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual(x, Ship.transform.position.x);
		// Declining right after Escape, with no wait, must still leave the time scale at 1.
		Run("key escape", "click 665 304", "wait 40");
		Assert.Equal(1, Time.timeScale);
		Run("key escape", "click 358 304", "wait 100");
		Assert.EndsWith("scene 0", Screen.TrimEnd().Split('\n').Last(l => l.Contains("scene")));
	}

	[Fact]
	public void AchievementsAreCheckedWhileOnlineStoredAndLoaded()
	{
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Begin();
		// SCORE_BONUS is raised so the accuracy achievements unlock within the 400 waits.
		Simulator.SCORE_BONUS = 20;
		Run("wait 400");
		Assert.Contains("sound sound-achievement", Screen);
		Assert.True(Achievement.UNL_MR_ACCURACY_1 && Achievement.UNL_MR_ACCURACY_2);
		Assert.Equal(1, PlayerPrefs.GetInt("UNL_MR_ACCURACY_2"));
		// Clearing the flag in memory and starting the menu again shows it is read back from the
		// value stored in PlayerPrefs.
		Achievement.UNL_MR_ACCURACY_2 = false;
		NewRun();
		Host.Start(0);
		Run("wait 1");
		Assert.True(Achievement.UNL_MR_ACCURACY_2);
	}

	[Fact]
	public void DemoStepsThroughTheExplosionsAndWraps()
	{
		Host.Start(2);
		Run("wait 1");
		Assert.Contains("text label: 1:Explosion1", Screen);
		Run("key z", "wait 1");
		// Pressing z on the first explosion wraps back to the tenth.
		Assert.Contains("text label: 10:Explosion10", Screen);
		// From 10, two presses of x wrap through 1 to 2. After c, two objects named Explosion2
		// exist.
		Run("key x", "key x", "key c", "wait 1");
		Assert.Contains("text label: 2:Explosion2", Screen);
		Assert.Equal(2, Engine.Objects.Count(o => o.name == "Explosion2"));
		Run("wait 30");
		// The texture offset steps through 24 frames at ten a second: at a time of 3.1, 31 mod 24
		// = 7 gives 7/24.
		Assert.Equal((int)(Time.time * 10) % 24 / 24f, Engine.Find("Explosion2").GetComponent<Renderer>().material.mainTextureOffset.x);
		Run("wait 70");
		// After 70 more waits every explosion object has been destroyed.
		Assert.DoesNotContain(Engine.Objects, o => o.name.StartsWith("Explosion"));
	}
}
