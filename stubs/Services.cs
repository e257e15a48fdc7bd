// Stand-in for the Unity engine's services: time, screen, application, input, player prefs,
// resources and logging. What the device would give (language, network, keys, tilt) comes from
// this machine or from the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime = 1 / 60f;
		public static float time;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, IPhonePlayer, Android }
	public enum SystemLanguage { English, French, Spanish, Turkish, Unknown }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static RuntimePlatform platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
			: OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

		// From LANG, as the device's language: es_ES.UTF-8 is Spanish.
		public static SystemLanguage systemLanguage = Environment.GetEnvironmentVariable("LANG") switch
		{
			string l when l.StartsWith("es") => SystemLanguage.Spanish,
			string l when l.StartsWith("fr") => SystemLanguage.French,
			string l when l.StartsWith("tr") => SystemLanguage.Turkish,
			_ => SystemLanguage.English
		};

		public static NetworkReachability internetReachability = NetworkInterface.GetAllNetworkInterfaces()
			.Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
			? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

		public static void LoadLevel(int n) => SceneManager.LoadScene(n);
		public static void OpenURL(string url) => Engine.Write("url " + url);

		public static void Quit()
		{
			Engine.Write("quit");
			Engine.quit = true;
		}
	}

	public enum KeyCode { None, Escape, Z, X, C, LeftArrow, RightArrow }

	// The host sets the input of the next frame; keys down and clicks last one frame.
	public static class Input
	{
		public static HashSet<string> held = new HashSet<string>();
		public static HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

		internal static void EndFrame()
		{
			down.Clear();
			mouseDown = false;
		}

		internal static void Clear()
		{
			EndFrame();
			held.Clear();
			mousePosition = acceleration = Vector3.zero;
		}
	}

	// key=value a line in a plain text file of the working directory.
	public static class PlayerPrefs
	{
		static string file = "playerprefs.txt";
		static Dictionary<string, string> values;

		public static string path
		{
			get => file;
			set { file = value; values = null; }
		}

		static Dictionary<string, string> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (var line in File.ReadAllLines(file))
				{
					int i = line.IndexOf('=');
					if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
				}
			return values;
		}

		public static bool HasKey(string key) => Values().ContainsKey(key);
		public static int GetInt(string key) => Values().TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
		public static string GetString(string key) => Values().TryGetValue(key, out var v) ? v : "";

		public static void SetInt(string key, int value)
		{
			Values()[key] = value.ToString();
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	// Reads the files under Resources/ beside the program, by name without extension.
	public static class Resources
	{
		static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string name)
		{
			var dir = Path.GetDirectoryName(Path.Combine(Folder, name));
			var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(name) + ".*").FirstOrDefault() : null;
			return file == null ? null : new Texture2D { name = Path.GetFileNameWithoutExtension(file) };
		}

		public static object[] LoadAll(string path, Type type)
		{
			var dir = Path.Combine(Folder, path);
			if (!Directory.Exists(dir)) return new object[0];
			return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(f =>
			{
				var o = (Object)Activator.CreateInstance(type);
				o.name = Path.GetFileNameWithoutExtension(f);
				return (object)o;
			}).ToArray();
		}
	}

	// Log lines are the developer's, not the player's: they go to standard error.
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	// Editor drawing: nothing to draw without the editor.
	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
