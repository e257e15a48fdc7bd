// The rules that the jobs rest on, part by part.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its own scene through the helpers of Play, so the statics, PlayerPrefs file and
/// random seed start afresh for every case.
/// </summary>
public class RuleTests : Play
{
	[Fact]
	public void LevelNumberSetsTheLimitAndTheBoss()
	{
		// Each tuple is level, expected SUBMARINES_LEVEL_LIMIT, boss level or not, and bossLevel;
		// only level 40 is also a mini boss level, and bossLevel is checked only where there is a
		// boss.
		foreach (var (level, limit, boss, bossLevel) in new[] {
			(1, 4, false, 1), (10, 41, true, 1), (40, 60, true, 4), (60, 241, true, 6), (100, 401, true, 5) })
		{
			var sim = Level(level);
			Assert.Equal((limit, boss, level == 40), (Simulator.SUBMARINES_LEVEL_LIMIT, sim.isBossLevel, sim.isMiniBossLevel));
			if (boss) Assert.Equal(bossLevel, sim.bossLevel);
		}
		// The loop's last scene, level 100, is still loaded here, so a boss must already be among
		// its submarines.
		Assert.Contains(All<Submarine>(), s => s.isBoss);
		Level(40);
		// After 1500 frames of level 40, every submarine on screen is a boss, and exactly four
		// have been generated and are still present.
		Run("wait 1500");
		Assert.All(All<Submarine>(), s => Assert.True(s.isBoss));
		Assert.Equal((4, 4), (All<Submarine>().Count, Simulator.SUBMARINES_GENERATED));
	}

	[Fact]
	public void LevelEndAsksToSaveOnEveryFifthLevel()
	{
		Level(4);
		// Reaching the limit of defeated submarines ends the level: level 4 goes straight to the
		// next level, while level 5 stops to ask about saving.
		Simulator.SUBMARINES_DEFEATED = Simulator.SUBMARINES_LEVEL_LIMIT;
		Run("wait 300");
		Assert.Equal(Simulator.STATE_NEXT_LEVEL, Simulator.state);
		Level(5);
		Simulator.SUBMARINES_DEFEATED = Simulator.SUBMARINES_LEVEL_LIMIT;
		Run("wait 300");
		Assert.Equal(Simulator.STATE_SAVE_PROGRESS, Simulator.state);
		// After this click no level is stored in PlayerPrefs, yet an interstitial ad is requested
		// and the game still moves on to level 6.
		Run("click 665 304", "wait 400");
		Assert.False(PlayerPrefs.HasKey("storedLevel"));
		Assert.Contains("ad interstitial requested", Screen);
		Assert.Equal(6, GameManager.currentLevel);
	}

	[Fact]
	public void GameManagerSavesLoadsAndEndsTheDemo()
	{
		// Without saved progress, Initialize offers no continue.
		GameManager.Initialize();
		Assert.False(GameManager.allowContinue);
		(GameManager.currentLevel, GameManager.currentScore, GameManager.currentLifes) = (5, 300, 4);
		GameManager.SaveProgress();
		NewRun();
		// A new run starts again at level 1 with no score, but the stored progress now allows
		// continuing.
		GameManager.Initialize();
		Assert.Equal((1, 0), (GameManager.currentLevel, GameManager.currentScore));
		Assert.True(GameManager.allowContinue);
		// Loading gives level 6 for the saved level 5, with the score and lifes unchanged.
		GameManager.LoadGame();
		Assert.Equal((6, 300, 4), (GameManager.currentLevel, GameManager.currentScore, GameManager.currentLifes));
		Host.Start(0);
		GameManager.currentLevel = 4;
		GameManager.NextLevel();
		Run("wait 1");
		Assert.EndsWith("scene 1", Screen.TrimEnd());
		// As a demo, leaving level 4 returns to the menu scene and resets the level to 1 instead
		// of loading the level scene.
		GameManager.IS_DEMO = true;
		GameManager.currentLevel = 4;
		GameManager.NextLevel();
		Run("wait 1");
		Assert.EndsWith("scene 0", Screen.TrimEnd());
		Assert.Equal(1, GameManager.currentLevel);
	}

	[Fact]
	public void ScoreStringCarriesTheIdsAndSevenTimesTheScore()
	{
		GameManager.currentScore = 12;
		// A score of 12 gives the last group 84, seven times 12; each group is one character from
		// the set shown followed by two digits.
		Assert.Matches(new Regex("^[1p045678j]14[1p045678j]14[1p045678j]84$"), GameManager.GenerateScoreString());
	}

	[Fact]
	public void TextLibraryPicksOneTableByLanguage()
	{
		foreach (var (language, yes) in new[] { ("es", "Si"), ("fr", "Oui"), ("tr", "Evet"), ("de", "Yes") })
		{
			// Clearing the flag is what lets Initialize load a new table; "de" has no table of its
			// own and gets the English words.
			TextLibrary.isInitialized = false;
			GameManager.LANGUAGE = language;
			TextLibrary.Initialize();
			Assert.Equal(yes, TextLibrary.GetString(TextLibrary.TEXT_YES));
			Assert.Contains("Midgard Surt", TextLibrary.GetString(TextLibrary.TEXT_FIRST_BOSS_ID + 1));
			Assert.Contains("Luther Metzger", TextLibrary.GetString(TextLibrary.TEXT_FIRST_BOSS_ID + 10));
			Assert.NotEmpty(TextLibrary.GetString(TextLibrary.TEXT_SCORES));
		}
		// Without clearing the flag, Initialize keeps the table loaded last, so "fr" still answers
		// in English here.
		GameManager.LANGUAGE = "fr";
		TextLibrary.Initialize();
		Assert.Equal("Yes", TextLibrary.GetString(TextLibrary.TEXT_YES));
	}

	[Fact]
	public void WindowRectsFitA1024x768Screen()
	{
		TextLibrary.Initialize();
		WindowManager.Initialize();
		// Each rect prints as x, y, width and height; the button rects are relative to the popup
		// window.
		Assert.Equal("205,250,614,268", WindowManager.rectPopupWindow.ToString());
		Assert.Equal("51,169,204,89", WindowManager.rectButtonYes.ToString());
		Assert.Equal("358,169,204,89", WindowManager.rectButtonNo.ToString());
		Assert.Equal("154,130,307,134", WindowManager.rectButtonAccept.ToString());
		Assert.Equal("856,4,61,61", WindowManager.rectButtonClose.ToString());
		Assert.Equal("12,69,590,53", WindowManager.rectTextArea.ToString());
		Assert.Equal("937,681,85,85", WindowManager.rectButtonCredits.ToString());
		Assert.Equal("0,0,846,564", WindowManager.rectFullGameBanner.ToString());
		Assert.Equal("close", WindowManager.closeTexture.name);
		Assert.Equal(TextLibrary.GetString(TextLibrary.TEXT_NO), WindowManager.yesNoOptions[1]);
	}

	[Fact]
	public void CustomToolsPadAndTakeDigits()
	{
		// Scores shorter than seven digits are padded with zeros, and longer ones are kept whole.
		Assert.Equal("0000042", CustomTools.GetScoreDigit(42));
		Assert.Equal("1234567", CustomTools.GetScoreDigit(1234567));
		Assert.Equal("12345678", CustomTools.GetScoreDigit(12345678));
		Assert.Equal(4, CustomTools.GetFirstDecimalDigit(4567));
		Assert.Equal(7, CustomTools.GetFirstDecimalDigit(7));
		Assert.Equal(1, CustomTools.GetFirstDecimalDigit(10));
		// Angles wrap into the range 0 to 360: -30 gives 330, and 400 gives 40.
		Assert.Equal(330, CustomTools.ClampAngle(-30));
		Assert.Equal(40, CustomTools.ClampAngle(400));
		Assert.Equal(824, CustomTools.GetScreenWidthPos(-0.2f));
		Assert.Equal(300, CustomTools.GetScreenHeightPos(300));
		// Timer values below 10 get a leading zero; 12 comes back unpadded.
		Assert.Equal("07", CustomTools.GetTimerDigit(7));
		Assert.Equal(12, CustomTools.GetTimerDigit(12));
	}

	[Fact]
	public void WeaponsAndEnemyFireFollowTheTriggerRules()
	{
		var sim = Level(1);
		var weapon = (string name) => Engine.Find(name).GetComponent<GUIButtonControl>().weapon;
		var squadron = Spawn(sim.submarine_3, 0, -4).GetComponent<SquadronManager>();
		Run("wait 1");
		// A nuclear weapon dropped over the squadron destroys every plane and leaves a single
		// nuclear explosion.
		Spawn(weapon("buttonNuclear"), squadron.planes[0].transform.position.x, 5.5f);
		Run("wait 30");
		Assert.All(squadron.planes, p => Assert.False(p.IsAlive()));
		Assert.Contains("sound sound-explosion-nuclear", Screen);
		Assert.Single(Engine.Objects, o => o.name == "explosionNuclear");
		var sub = Spawn(sim.submarine_3, 12, -4).GetComponent<SquadronManager>().planes[0];
		Run("wait 1");
		// A mine dropped over a submarine far to the side is gone within 10 frames while the
		// submarine lives, and sets off no second nuclear explosion.
		var mine = Spawn(weapon("buttonMine"), sub.transform.position.x, 5.3f);
		Run("wait 10");
		Assert.True(mine == null && sub.IsAlive());
		Assert.Single(Engine.Objects, o => o.name == "explosionNuclear");
		var nuclear = Spawn(Missile(sim.submarine_3), -6, 2);
		var charges = Spawn(weapon("buttonCharge"), -6, 3);
		Run("wait 5");
		// Charges do not destroy an enemy nuclear missile, while a plain missile inside a nuclear
		// explosion is gone within 2 frames; a destroyed object compares equal to null.
		Assert.True(nuclear != null);
		var plain = Spawn(Missile(sim.submarine_0), 6, 2);
		Spawn(Engine.Find("explosionNuclear"), 6, 2.5f);
		Run("wait 2");
		Assert.True(plain == null);
		Run("wait 200");
		// After 200 frames no object tagged counter remains, and COUNTER_EFFECTIVE is back to 0.
		Assert.DoesNotContain(Engine.Objects, o => o.tag == "counter");
		Assert.Equal(0, Simulator.COUNTER_EFFECTIVE);
	}

	[Fact]
	public void SubmarinesEndureHitsAndBossesShowTheirHealth()
	{
		var sim = Level(50);
		Run("wait 100");
		var boss = All<Submarine>().Single(s => s.isBoss);
		// Each impact takes a tenth of the boss's health: three leave 0.7, and ten kill it and add
		// four times SCORE_BOSS to the desired score.
		for (int i = 0; i < 3; i++) boss.ReceivingImpact(0, 9);
		Assert.Equal(0.7f, GraphicsInterface.bossHealth, 3);
		int score = Simulator.desireScore;
		for (int i = 0; i < 7; i++) boss.ReceivingImpact(0, 9);
		Assert.False(boss.IsAlive());
		Assert.Equal((0f, score + 4 * Simulator.SCORE_BOSS), (GraphicsInterface.bossHealth, Simulator.desireScore));
		var squadron = Spawn(sim.submarine_3, 0, 0).GetComponent<SquadronManager>();
		Run("wait 1");
		var sub = squadron.planes[0];
		sub.ReceivingImpact(0, 9);
		Assert.True(sub.IsAlive());
		// One impact leaves this submarine alive with one more child than the one it had.
		Assert.Equal(1, sub.transform.childCount - 1);
		int defeated = Simulator.SUBMARINES_DEFEATED;
		sub.ReceivingImpact(0, 9);
		Assert.False(sub.IsAlive());
		// A killed submarine is counted as defeated only later: after 300 frames both it and the
		// boss are removed and the count has risen by two.
		Assert.Equal(defeated, Simulator.SUBMARINES_DEFEATED);
		Run("wait 300");
		Assert.True(sub == null && boss == null);
		Assert.Equal(defeated + 2, Simulator.SUBMARINES_DEFEATED);
	}

	[Fact]
	public void SquadronChainsItsPlanesFrontToBack()
	{
		var sim = Level(1);
		var squadron = Spawn(sim.submarine_0, 0, 0).GetComponent<SquadronManager>();
		Run("wait 1");
		var (a, b) = (squadron.planes[0], squadron.planes[1]);
		squadron.SquadronDirection(GameManager.DIRECTION_LEFT);
		squadron.SetLeader(GameManager.DIRECTION_LEFT);
		// Turning the squadron left turns its first plane to 180 degrees; the leader's side
		// decides which plane follows which.
		Assert.Equal((GameManager.DIRECTION_LEFT, 180f), (a.currentDirection, a.transform.localEulerAngles.y));
		Assert.True(b.nextPlane == a && a.nextPlane == null);
		squadron.SetLeader(GameManager.DIRECTION_RIGHT);
		Assert.True(a.nextPlane == b && b.nextPlane == null);
		b.ReceivingImpact(0, 9);
		// Killing the follower clears the link that pointed to it.
		Assert.True(a.nextPlane == null);
		a.transform.localEulerAngles = new Vector3(20, 180, 30);
		// GoUp brings a tilted plane back to level flight, keeping only its heading, within 200
		// frames.
		a.GoUp();
		Run("wait 200");
		Assert.Equal(new Vector3(0, 180, 0), a.transform.localEulerAngles);
	}

	[Fact]
	public void AchievementsNeedTheNetworkAndTheirLevel()
	{
		Level(1);
		Simulator.SCORE_BONUS = 20;
		Run("wait 400");
		// Without the network, the bonus score of level 1 unlocks no accuracy achievement.
		Assert.False(Achievement.UNL_MR_ACCURACY_1);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Level(50);
		Run("wait 70");
		Simulator.state = Simulator.STATE_NEXT_LEVEL;
		Run("wait 50");
		// With the network reachable, ending level 50 unlocks the lieutenant rank only, and stores
		// it in PlayerPrefs as 1.
		Assert.True(Achievement.UNL_LIEUTENANT && !Achievement.UNL_COMMANDER);
		Assert.Equal(1, PlayerPrefs.GetInt("UNL_LIEUTENANT"));
	}
}
