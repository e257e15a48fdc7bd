// Stand-in for the Unity engine's player loop: scenes, frames and the order of the messages in a
// frame, trigger checks, invokes, coroutines, IMGUI and the text lines that stand in for the screen
// and the speakers. Plain and deterministic: one frame is 1/60 s of game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		public static TextWriter output = Console.Out;
		public static int frame;
		public static bool quit;
		internal static bool building;
		internal static int pendingScene = -1;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<Timed> invokes = new List<Timed>();
		internal static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<Component, string> shownTexts = new Dictionary<Component, string>();
		static List<string> shownGui = new List<string>();

		internal class Timed { public MonoBehaviour owner; public string method; public float due, rate; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float wake; public int frame; }

		public static void Write(string line) => output.WriteLine(frame + " " + line);

		// The active objects of the scene, for the host's `objects` command and the tests.
		public static List<GameObject> Objects => objects.Where(o => o.activeInHierarchy).ToList();

		public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

		// Takes an object that the host made out of the scene: it is a prefab and never runs itself.
		public static GameObject Prefab(GameObject o)
		{
			foreach (var g in o.Tree()) objects.Remove(g);
			return o;
		}

		// Starts over: no scene, frame 0, time 0, default input.
		public static void Reset()
		{
			Clear();
			frame = 0;
			quit = false;
			pendingScene = -1;
			Time.time = 0;
			Time.timeScale = 1;
			Input.Clear();
		}

		static void Clear()
		{
			foreach (var o in objects) Kill(o);
			objects.Clear();
			pendingDestroy.Clear();
			invokes.Clear();
			routines.Clear();
			touching.Clear();
			shownTexts.Clear();
			shownGui.Clear();
		}

		// Loads scene n now: the old objects go, the host's builder makes the new ones, then they wake.
		public static void LoadScene(int n)
		{
			Clear();
			Write("scene " + n);
			building = true;
			SceneManager.builders[n]();
			building = false;
			foreach (var o in objects.ToList()) Awaken(o);
		}

		internal static void Awaken(GameObject root)
		{
			foreach (var o in root.Tree().ToList())
				if (o.activeInHierarchy)
					foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
						if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
		}

		static void Kill(GameObject o)
		{
			o.destroyed = true;
			foreach (var c in o.components) c.destroyed = true;
		}

		internal static MethodInfo Find(Type type, string name, int args)
		{
			for (var t = type; t != null; t = t.BaseType)
			{
				var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
				if (m != null) return m;
			}
			return null;
		}

		static void Send(Component c, string name, params object[] args)
		{
			var m = Find(c.GetType(), name, args.Length);
			if (m == null) return;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		static List<MonoBehaviour> Running() =>
			Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed && b.isActiveAndEnabled).ToList();

		public static void Frame()
		{
			frame++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			foreach (var b in Running())
				if (!b.started) { b.started = true; Send(b, "Start"); }
			foreach (var b in Running())
				if (b.started && b.isActiveAndEnabled && !b.destroyed) Send(b, "Update");
			Triggers();
			foreach (var t in invokes.ToList())
			{
				if (t.due > Time.time || !invokes.Contains(t)) continue;
				if (t.rate > 0) t.due += t.rate; else invokes.Remove(t);
				if (!t.owner.destroyed) Send(t.owner, t.method);
			}
			foreach (var r in routines.ToList())
				if (r.frame < frame && r.wake <= Time.time && routines.Contains(r)) Step(r);
			GUI.Begin();
			foreach (var b in Running())
				if (b.started) Send(b, "OnGUI");
			ShowGui(GUI.End());
			ShowTexts();
			foreach (var o in pendingDestroy.ToList())
			{
				if (o is GameObject g)
				{
					g.transform.parent?.children.Remove(g.transform);
					foreach (var d in g.Tree().ToList()) { Kill(d); objects.Remove(d); }
				}
				else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			pendingDestroy.Clear();
			invokes.RemoveAll(t => t.owner.destroyed);
			routines.RemoveAll(r => r.owner.destroyed);
			if (pendingScene >= 0)
			{
				int n = pendingScene;
				pendingScene = -1;
				LoadScene(n);
			}
			Input.EndFrame();
		}

		// Runs a coroutine up to its next yield.
		internal static void Step(Routine r)
		{
			r.frame = frame;
			if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext()) { routines.Remove(r); return; }
			r.wake = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		// Box triggers: both objects hear of an overlap when it begins.
		static void Triggers()
		{
			var boxes = Objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
			void Tell(Collider self, Collider other)
			{
				foreach (var m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
					if (!m.destroyed && m.isActiveAndEnabled) Send(m, "OnTriggerEnter", other);
			}
			foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)))
			{
				Tell(a, b);
				Tell(b, a);
			}
			touching = now;
		}

		static void ShowGui(List<string> items)
		{
			if (items.SequenceEqual(shownGui)) return;
			shownGui = items;
			if (items.Count == 0) Write("gui none");
			foreach (var item in items) Write("gui " + item);
		}

		static void ShowTexts()
		{
			foreach (var o in Objects)
				foreach (var c in o.components)
				{
					string text = c is Text t && t.enabled ? t.text : c is GUIText g && g.enabled ? g.text : null;
					if (text == null) continue;
					if (!shownTexts.TryGetValue(c, out var old) || old != text) Write("text " + o.name + ": " + Escape(text));
					shownTexts[c] = text;
				}
			foreach (var c in shownTexts.Keys.ToList())
				if (c.destroyed || !c.gameObject.activeInHierarchy) shownTexts.Remove(c);
		}

		internal static string Escape(string s) => (s ?? "").Replace("\n", "\\n");
	}
}

namespace UnityEngine.SceneManagement
{
	// The host registers here the builder of each scene, as the engine would load it from its file.
	public static class SceneManager
	{
		public static Dictionary<int, Action> builders = new Dictionary<int, Action>();
		public static void LoadScene(int n) => Engine.pendingScene = n;
	}
}
