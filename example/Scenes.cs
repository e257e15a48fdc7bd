// The game's scenes and prefabs, built in code as the engine would load them from its scene files:
// 0 the menu, 1 the level, 2 the explosion demo. Clips, fonts, textures and sprites are blank
// placeholders named for what they stand for.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Register has to run before Host.Start, because loading a scene calls the builder stored for its
/// number. Each builder also replaces buttons, so Host.Press knows only the buttons of the scene
/// built last.
/// </summary>
public static class Scenes
{
	// The scene's UI buttons: the object that must be active, and what its onClick calls.
	public static Dictionary<string, (string name, Action click)> buttons = new Dictionary<string, (string, Action)>();

	public static void Register()
	{
		SceneManager.builders[GameManager.LOAD_MENU] = Menu;
		SceneManager.builders[GameManager.LOAD_LEVELS] = Level;
		// The demo has no GameManager constant, so it is keyed by the literal 2, the number
		// Program passes for `demo`.
		SceneManager.builders[2] = Demo;
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		// The parent is set before localPosition, so x and y are offsets from the parent, and a
		// top-level object sits at x, y themselves.
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>
	/// This gives an asset with nothing set but its name, for example
	/// Blank&lt;Texture2D&gt;("heart").
	/// </summary>
	static T Blank<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

	static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

	static Collider Box(GameObject o, float width, float height)
	{
		var box = o.AddComponent<Collider>();
		// The chained assignment gives the Renderer and the Collider the same width × height × 1
		// size.
		box.size = o.AddComponent<Renderer>().size = new Vector3(width, height, 1);
		return box;
	}

	static FadeTexture Fade(string name, GameObject parent)
	{
		var o = Make(name, parent);
		// The Image starts opaque black, with alpha 1, so the screen starts covered. FadeTexture
		// reads and writes this Image's alpha, so the Image goes on first.
		o.AddComponent<Image>().color = new Color(0, 0, 0, 1);
		return o.AddComponent<FadeTexture>();
	}

	static void Music(params string[] clips) =>
		Make("MusicManager").AddComponent<MusicManager>().auxAudioClips = clips.Select(Blank<AudioClip>).ToArray();

	// An effect that plays and removes itself after life seconds.
	static GameObject Effect(string name, float life, params Type[] scripts)
	{
		var o = Make(name);
		o.AddComponent<Renderer>();
		// Life becomes ScheduleDestroyObject's timeLife in seconds. Any extra script types follow,
		// added by type.
		o.AddComponent<ScheduleDestroyObject>().timeLife = life;
		foreach (var s in scripts) o.AddComponent(s);
		return o;
	}

	static void Menu()
	{
		// MainMenu's fields point at labels inside canvasMenu. btnMore gets no field and is
		// reached only through the `more` button.
		var menu = Make("MainMenu").AddComponent<MainMenu>();
		var canvas = Make("canvasMenu");
		menu.startText = Label("startText", Make("btnStart", canvas));
		menu.btnContinue = Make("btnContinue", canvas);
		menu.continueText = Label("continueText", menu.btnContinue);
		menu.scoresText = Label("scoresText", Make("btnScores", canvas));
		Make("btnMore", canvas);
		menu.loadingText = Label("loadingText", canvas);
		menu.fade = Fade("fade", canvas);
		Music("music-menu", "music-level-completed");
		// Host.Press skips a key whose object is inactive, so while btnContinue is inactive,
		// `press continue` only reports that it isn't there.
		buttons = new Dictionary<string, (string, Action)>
		{
			["start"] = ("btnStart", menu.ClickOnStart),
			["continue"] = ("btnContinue", menu.ClickOnContinue),
			["scores"] = ("btnScores", menu.ClickOnScores),
			["more"] = ("btnMore", menu.LaunchMoreGames),
		};
	}

	static void Level()
	{
		var sim = Make("Simulator").AddComponent<Simulator>();
		var gi = Make("GraphicsInterface").AddComponent<GraphicsInterface>();
		gi.simulator = sim;

		// Simulator's fade and texts
		var fade = Make("fade");
		fade.AddComponent<GUITexture>().texture = Blank<Texture2D>("black");
		sim.fade = fade.AddComponent<GUITextureControl>();
		sim.fade.fullScreen = true;
		sim.fade.fadeSpeed = 0.02f;
		// Top-level GUIText objects are placed in viewport units. So (0.5, 0.4) is centred across
		// the screen and a little below loading's neighbour levelInfo at (0.5, 0.5).
		sim.loading = Make("loading", null, 0.5f, 0.4f).AddComponent<GUITextControl>();
		sim.loading.gameObject.AddComponent<GUIText>();
		sim.loading.textID = TextLibrary.TEXT_LOADING;
		sim.levelInfo = Make("levelInfo", null, 0.5f, 0.5f).AddComponent<GUITextControl>();
		sim.levelInfo.gameObject.AddComponent<GUIText>();
		sim.levelInfo.textID = TextLibrary.TEXT_LEVEL;

		// HUD
		sim.canvasGUI = Make("canvasGUI");
		gi.lifes = Label("lifes", sim.canvasGUI);
		gi.missiles = Label("missiles", sim.canvasGUI);
		gi.scores = Label("scores", sim.canvasGUI);
		gi.lefts = Label("lefts", sim.canvasGUI);
		var slide = gi.scores.gameObject.AddComponent<InitAndFinalLocation>();
		slide.initLocation = new Vector2(0.2f, -0.1f);
		slide.finalLocation = new Vector2(-0.2f, -0.1f);

		// Boss info
		var info = Make("canvasInfoBoss");
		info.AddComponent<CanvasBossInfoController>();
		gi.canvasInfoBoss = info;
		gi.infoImage = Make("infoImage", info).AddComponent<Image>();
		gi.infoBoss = Label("infoBoss", info);
		gi.panelBossInfo = Make("panelBossInfo", info);
		// btnClose is a child of panelBossInfo under canvasInfoBoss, so `press boss` finds it only
		// while both of them are active.
		Make("btnClose", gi.panelBossInfo);
		gi.fade = Fade("fadeBoss", info);
		gi.GUIHeartTexture = Blank<Texture2D>("heart");
		gi.GUICounterTexture = Blank<Texture2D>("counter");
		gi.GUINuclearTexture = Blank<Texture2D>("nuclear");
		gi.interfaceBossInfo = Blank<GUISkin>("skin-boss-info");
		gi.interfaceWindowPopup = Blank<GUISkin>("skin-popup");
		gi.blackAlpha = Blank<Texture2D>("black-alpha");
		gi.firebarBottom = Blank<Texture2D>("firebar-bottom");
		gi.firebarScale = Blank<Texture2D>("firebar-scale");
		gi.style = new GUIStyle();

		// Help
		var help = Make("help");
		var helpManager = help.AddComponent<HelpManager>();
		Make("helpArrow", help).AddComponent<VerticalSlide>();
		// The button is placed at (0.9, 0.1) of the viewport, and the inset (-32, -32, 64, 64)
		// makes a 64-pixel square centred on that point.
		var close = Make("btnHelpClose", help, 0.9f, 0.1f);
		close.AddComponent<GUITexture>().pixelInset = new Rect(-32, -32, 64, 64);
		close.AddComponent<ButtonCustomized>();

		// Sea
		Box(Make("surface", null, 0, 16, "surface"), 80, 0.5f);
		Box(Make("seabed", null, 0, -4, "seabed"), 80, 1);

		// Effects
		var smoke = Effect("effectSmoke", 3, typeof(AlphaControl));
		var smokeAlpha = smoke.GetComponent<AlphaControl>();
		smokeAlpha.rate = 0.2f;
		smokeAlpha.alphaSpeed = 2;
		smokeAlpha.maxAlpha = 1;
		smokeAlpha.minAlpha = 0.4f;
		var water = Effect("effectExplosionWater", 1, typeof(AnimatedTextureUV));
		var hit = Effect("effectExplosionEndured", 1);
		var explosion = Effect("effectExplosion", 1);
		var scoreUp = Make("scoreUp", explosion);
		scoreUp.AddComponent<Renderer>();
		scoreUp.AddComponent<TextMesh>().text = "+10";
		scoreUp.AddComponent<ScoreUp>();
		var death = Effect("effectDeath", 2, typeof(Addtorque));
		death.GetComponent<Addtorque>().timeStopTorque = 1;
		// The nuclear blast's 8 × 8 box is far larger than a weapon's 0.4 × 0.5, and every Weapon
		// below gets it as effectExplosionBig.
		var big = Make("explosionNuclear", null, 0, 0, "exp_missile_nuclear");
		Box(big, 8, 8);
		big.AddComponent<MineNuclearExplosion>();
		big.AddComponent<ShockWave>();
		// Engine.Prefab takes each of these out of the scene's objects, so they never update or
		// expire on their own and serve only as templates.
		foreach (var o in new[] { smoke, water, hit, explosion, death, big }) Engine.Prefab(o);

		// Weapons
		var counters = Make("counterGroup", null, 0, 0, "counter_group");
		counters.AddComponent<ScheduleDestroyObject>().timeLife = 8;
		// This makes three charges, at x -0.8, 0 and 0.8, under one counterGroup, which is itself
		// destroyed after 8 s. Each charge also gets DestroyOutOfCamera with timeLife 6.
		for (int i = -1; i <= 1; i++)
		{
			var charge = Weapon("charge", "counter", counters, 0.8f * i, 3, 0.02f, big);
			charge.AddComponent<DestroyOutOfCamera>().timeLife = 6;
		}
		// A positive speed falls and a negative one rises. So the player's mine and missile go
		// down from the ship at y 17, and the enemy missiles go up from the submarines.
		var mine = Weapon("mineNuclear", "mine_nuclear", null, 0, 2, 0.01f, big);
		var missile = Weapon("missileNuclear", "missile_nuclear", null, 0, 3, 0.02f, big);
		var shot = Weapon("enemyMissile", "enemy_missile", null, 0, -2, 0.01f, big);
		var nuclearShot = Weapon("enemyMissileNuclear", "missile_nuclear", null, 0, -2, 0.01f, big);
		// This enemy missile shares the missile_nuclear tag with the player's missileNuclear;
		// isEnemyWeapon, set below, is what marks it as the enemy's.
		nuclearShot.GetComponent<ImpactManagerForComplex>().isNuclearMissile = true;
		nuclearShot.AddComponent<ScheduleDestroyObject>().timeLife = 8;
		// bossShot is not built by Weapon: it has no effectExplosionBig and moves by
		// ProjectilMachinegun, upwards at speed 4.
		var bossShot = Make("bossShot", null, 0, 0, "enemy_missile");
		Box(bossShot, 0.2f, 0.4f);
		bossShot.AddComponent<ImpactManagerForComplex>().isEnemyWeapon = true;
		bossShot.GetComponent<ImpactManagerForComplex>().effectExplosionWater = water;
		var gun = bossShot.AddComponent<ProjectilMachinegun>();
		gun.currentDirection = GameManager.DIRECTION_UP;
		gun.currentSpeed = 4;
		foreach (var o in new[] { shot, nuclearShot })
		{
			o.GetComponent<ImpactManagerForComplex>().isEnemyWeapon = true;
			o.GetComponent<ImpactManagerForComplex>().effectExplosionWater = water;
		}
		foreach (var o in new[] { counters, mine, missile, shot, nuclearShot, bossShot }) Engine.Prefab(o);

		// Power-up: the bonus submarine's explosion releases it, and it rises to the ship
		var pow = Make("pow", null, 0, 0, "pow");
		Box(pow, 1, 1);
		var powManager = pow.AddComponent<PowManager>();
		powManager.powSpeed = Make("powSpeed", pow);
		powManager.powLife = Make("powLife", pow);
		powManager.powNuclear = Make("powNuclear", pow);
		var rise = pow.AddComponent<Projectil>();
		rise.currentDirection = GameManager.DIRECTION_UP;
		rise.currentSpeed = 1.5f;
		pow.AddComponent<DestroyOutOfCamera>().timeLife = 10;
		// The child effect is destroyed after 1 s, while the pow itself lives on under
		// DestroyOutOfCamera with timeLife 10.
		Make("effectExplosion", pow).AddComponent<ScheduleDestroyObject>().timeLife = 1;
		Engine.Prefab(pow);

		// Squadrons and bosses
		GameObject Squadron(string name, int count, float speed, float endured, bool boss, GameObject launched, GameObject burst)
		{
			// Squadron builds count submarines in a row, the i-th at x = -3 × i and y 9 within the
			// root, so a pair sits at x 0 and -3. Each gets a Launcher 0.5 above it that fires
			// launched with rate 3 and init 2. Burst becomes each submarine's effectExplosion.
			var root = Make(name);
			var squadron = root.AddComponent<SquadronManager>();
			squadron.planes = new Submarine[count];
			for (int i = 0; i < count; i++)
			{
				var o = Make("submarine", root, -3 * i, 9, "submarine");
				Box(o, 2.5f, 0.8f);
				// planes holds these same Submarine components in creation order, and
				// SquadronManager turns and chains them through this array.
				var sub = squadron.planes[i] = o.AddComponent<Submarine>();
				sub.currentSpeed = speed;
				sub.sinkSpeed = -2;
				sub.endured = endured;
				sub.isBoss = boss;
				sub.effectSmoke = smoke;
				sub.effectExplosion = burst;
				sub.effectExplosionWater = water;
				sub.effectExplosionEndured = hit;
				var launcher = Make("Launcher", o, 0, 0.5f).AddComponent<Launcher>();
				launcher.@object = launched;
				launcher.rate = 3;
				launcher.init = 2;
			}
			// The whole squadron tree leaves the scene as one prefab.
			return Engine.Prefab(root);
		}
		sim.submarine_0 = Squadron("submarine_0", 2, 2, 1, false, shot, explosion);
		sim.submarine_1 = Squadron("submarine_1", 2, 2.5f, 1, false, shot, explosion);
		sim.submarine_2 = Squadron("submarine_2", 2, 3, 1, false, shot, explosion);
		sim.submarine_3 = Squadron("submarine_3", 2, 2, 2, false, nuclearShot, explosion);
		sim.submarine_4 = Squadron("submarine_4", 2, 2.5f, 2, false, nuclearShot, explosion);
		// The bonus submarine bursts into the pow prefab instead of the plain explosion, which is
		// how the power-up is released.
		sim.submarine_bonus = Squadron("submarine_bonus", 1, 3, 1, false, shot, pow);
		// Bosses are single submarines with isBoss set. Endured grows from 5 for boss_1 to 15 for
		// boss_10, and boss_4, 5, 8, 9 and 10 fire the nuclear enemy missile.
		sim.boss_1 = Squadron("boss_1", 1, 1.5f, 5, true, bossShot, explosion);
		sim.boss_2 = Squadron("boss_2", 1, 1.5f, 6, true, bossShot, explosion);
		sim.boss_3 = Squadron("boss_3", 1, 1.5f, 7, true, bossShot, explosion);
		sim.boss_4 = Squadron("boss_4", 1, 1.5f, 8, true, nuclearShot, explosion);
		sim.boss_5 = Squadron("boss_5", 1, 1.5f, 9, true, nuclearShot, explosion);
		sim.boss_6 = Squadron("boss_6", 1, 2, 10, true, bossShot, explosion);
		sim.boss_7 = Squadron("boss_7", 1, 2, 11, true, bossShot, explosion);
		sim.boss_8 = Squadron("boss_8", 1, 2, 12, true, nuclearShot, explosion);
		sim.boss_9 = Squadron("boss_9", 1, 2, 13, true, nuclearShot, explosion);
		sim.boss_10 = Squadron("boss_10", 1, 2, 15, true, nuclearShot, explosion);

		// Ship
		var shipObject = Make("Ship", null, 0, 17, "ship");
		Box(shipObject, 2, 1);
		var ship = shipObject.AddComponent<Ship>();
		ship.simulator = sim;
		// effectDamage is the one effect that is made here rather than with the others, and it
		// becomes a prefab inline.
		ship.effectDamage = Engine.Prefab(Effect("effectDamage", 1));
		ship.effectDeath = death;
		ship.effectSmoke = smoke;
		gi.ship = ship;
		var missilePos = Make("missilePos", shipObject, 1.5f, 0);
		missilePos.SetActive(false);

		// Fire buttons
		var group = Make("buttons");
		group.AddComponent<GUIButtonsGroup>().simulator = sim;
		var btnMissile = Make("btnMissile");
		// btnMissile starts inactive, so `press missile` reports that it isn't there until
		// something activates it. Every fire button holds it as buttonMissile.
		btnMissile.SetActive(false);
		GUIButtonControl Fire(string name, float x, GameObject weapon, float cooldown)
		{
			// Each button is a child of the group that GUIButtonsGroup slides from y -1 to 0, so
			// it starts at y -0.9, below the screen, and ends at 0.1. Its 96-pixel square is
			// centred on that point.
			var o = Make(name, group, x, 0.1f);
			o.AddComponent<GUITexture>().pixelInset = new Rect(-48, -48, 96, 96);
			var button = o.AddComponent<GUIButtonControl>();
			button.ship = ship;
			button.weapon = weapon;
			button.timeDisabled = cooldown;
			button.missilePos = missilePos.transform;
			button.buttonMissile = btnMissile;
			return button;
		}
		// From right to left, the buttons are charge at 0.868, mine at 0.75 and nuclear missile at
		// 0.63. Only the last is kept, for the missile button below.
		Fire("buttonCharge", 0.868f, counters, 1);
		Fire("buttonMine", 0.75f, mine, 2);
		var launch = Fire("buttonNuclear", 0.63f, missile, 2);

		// Sound, music and fonts
		Music("music-boss", "music-level-completed");
		Make("EffectManager").AddComponent<EffectManager>().auxAudioClips = new[] {
			"sound-ship-damage", "sound-ship-death", "sound-explosion-nuclear", "sound-explosion-underwater",
			"sound-explosion-surface", "sound-mine", "sound-counters", "sound-nuclear-missile", "sound-charge",
			"sound-power-up", "sound-achievement", "sound-shoot" }.Select(Blank<AudioClip>).ToArray();
		var fonts = Make("FontsManager").AddComponent<FontsManager>();
		// Each size gets three fonts; for example, Fonts("small") gives font-small-small,
		// font-small-medium and font-small-big.
		Font[] Fonts(string size) => new[] { "small", "medium", "big" }.Select(f => Blank<Font>("font-" + size + "-" + f)).ToArray();
		fonts.fontsSmall = Fonts("small");
		fonts.fontsMed = Fonts("medium");
		fonts.fontsBig = Fonts("big");

		// These replace the menu's entries, so `press start` during the level reports that it
		// isn't there.
		buttons = new Dictionary<string, (string, Action)>
		{
			["help"] = ("btnHelpClose", helpManager.ClickOnClose),
			["boss"] = ("btnClose", gi.ClickToCloseInfoBoss),
			["missile"] = ("btnMissile", launch.LaunchMissile),
		};
	}

	// A weapon that falls (speed > 0) or rises (speed < 0) and bursts as ImpactManagerForComplex says.
	static GameObject Weapon(string name, string tag, GameObject parent, float x, float speed, float acceleration, GameObject big)
	{
		// Weapons get a 0.4 × 0.5 box. Only the sign of speed picks the direction: speed -2 gives
		// DIRECTION_UP at 2, and speed 3 gives DIRECTION_DOWN at 3.
		var o = Make(name, parent, x, 0, tag);
		Box(o, 0.4f, 0.5f);
		var impact = o.AddComponent<ImpactManagerForComplex>();
		impact.effectExplosionBig = big;
		var projectil = o.AddComponent<Projectil>();
		projectil.currentDirection = speed > 0 ? GameManager.DIRECTION_DOWN : GameManager.DIRECTION_UP;
		projectil.currentSpeed = System.Math.Abs(speed);
		projectil.acceleration = acceleration;
		return o;
	}

	static void Demo()
	{
		var demo = Make("DemoSceneCode").AddComponent<DemoSceneCode>();
		// The label sits near the top-left corner of the viewport. The ten effects, Explosion1 to
		// Explosion10, last 1.5 s each and are kept in demo.Effect as the transforms of prefabs.
		demo.Text1 = Make("label", null, 0.05f, 0.95f).AddComponent<GUIText>();
		for (int i = 0; i < 10; i++)
			demo.Effect[i] = Engine.Prefab(Effect("Explosion" + (i + 1), 1.5f, typeof(AnimatedTextureUV))).transform;
	}
}
