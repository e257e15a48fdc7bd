// Plays the example's scenes on the engine stand-in as a player would, one test at a time: each test
// gets its own PlayerPrefs file and the statics that the game keeps across scenes set afresh.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	readonly StringWriter screen = new StringWriter();
	readonly string prefs = Path.GetTempFileName();

	protected Play()
	{
		PlayerPrefs.path = prefs;
		Engine.output = screen;
		NewRun();
		WindowManager.isInitialized = false;
		HelpManager.FIRST_TIME = true;
		Simulator.state = Simulator.STATE_OPENING;
		GameManager.IS_DEMO = false;
		Application.systemLanguage = SystemLanguage.English;
		Application.internetReachability = NetworkReachability.NotReachable;
		UnityEngine.Random.generator = new System.Random(1);
		Scenes.Register();
	}

	// A new run of the program: the game initializes itself again on its next scene.
	protected static void NewRun()
	{
		typeof(GameManager).GetField("isInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		TextLibrary.isInitialized = false;
	}

	public void Dispose()
	{
		Engine.output = Console.Out;
		File.Delete(prefs);
	}

	protected string Screen => screen.ToString();

	protected void Run(params string[] commands)
	{
		foreach (var command in commands) Host.Run(command);
	}

	protected static T Find<T>() where T : Component =>
		Engine.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c);

	protected static List<T> All<T>() where T : Component =>
		Engine.Objects.Select(o => o.GetComponent<T>()).Where(c => c).ToList();

	protected static Ship Ship => Find<Ship>();

	// From the menu into the play of a level: a new game, or the progress saved in PlayerPrefs.
	protected void Begin(int level = 0, int lifes = 10, int nuclears = 10, int score = 0)
	{
		if (level > 0)
			foreach (var (key, value) in new[] { ("storedLevel", level), ("storedScore", score), ("storedLifes", lifes), ("storedCounters", 10), ("storedNuclears", nuclears) })
				PlayerPrefs.SetInt(key, value);
		Host.Start(0);
		Run("wait 70", level > 0 ? "press continue" : "press start", "wait 70", "press help", "wait 200");
	}

	// The level scene at a level, after the help of the run's first level, once it has faded in.
	protected Simulator Level(int level)
	{
		GameManager.Initialize();
		GameManager.currentLevel = level;
		HelpManager.FIRST_TIME = false;
		Host.Start(1);
		Run("wait 200");
		return Find<Simulator>();
	}

	protected static GameObject Spawn(GameObject prefab, float x, float y) =>
		UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

	// The centre of a GUI texture's rect, as `objects` shows it.
	protected void Click(string button)
	{
		var r = Engine.Find(button).GetComponent<GUITexture>().GetScreenRect();
		Run($"click {(int)(r.x + r.width / 2)} {(int)(r.y + r.height / 2)}");
	}

	// Steers the ship over the nearest living submarine and drops charges where it will be.
	protected void Hunt(Func<bool> done, int frames)
	{
		for (int i = 0; i < frames && !done(); i++)
		{
			var ship = Ship.transform.position.x;
			var target = All<Submarine>().Where(s => s.IsAlive() && System.Math.Abs(s.transform.position.x) < 9)
				.OrderBy(s => System.Math.Abs(s.transform.position.x - ship)).FirstOrDefault();
			if (target == null) { Run("wait 1"); continue; }
			float ahead = target.transform.position.x + (target.currentDirection == GameManager.DIRECTION_RIGHT ? 1 : -1) * target.currentSpeed * 1.4f;
			if (System.Math.Abs(ahead - ship) < 0.5f) Click("buttonCharge");
			else Run(ahead > ship ? "key right" : "key left");
		}
	}

	// The missile prefab that a squadron's launchers fire.
	protected static GameObject Missile(GameObject squadron) =>
		squadron.GetComponent<SquadronManager>().planes[0].transform.GetChild(0).GetComponent<Launcher>().@object;

	// An enemy missile that a launcher fires, here from under the ship.
	protected static GameObject FireAtShip(bool nuclear, float below = 3)
	{
		var sim = Find<Simulator>();
		var missile = Missile(nuclear ? sim.submarine_3 : sim.submarine_0);
		return UnityEngine.Object.Instantiate(missile, Ship.transform.position - new Vector3(0, below, 0), Quaternion.identity);
	}

	protected static int Count(string text, string part) => text.Split('\n').Count(l => l.Contains(part));
}
