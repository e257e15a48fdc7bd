// Stand-in for the Unity engine's renderer, audio, physics triggers, GUI elements, IMGUI and UI:
// nothing is drawn or heard. What a player would see or hear change is written as a text line
// (see Engine); colliders are boxes of a size that the host sets, centred on their object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64, height = 64;
	}

	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class Font : Object { }
	public class AudioClip : Object { }

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Shader shader;
		public Vector2 mainTextureOffset;
		public void SetTextureOffset(string property, Vector2 offset) => mainTextureOffset = offset;
		internal Material Copy() => (Material)MemberwiseClone();
	}

	public class Renderer : Component
	{
		public Vector3 size = Vector3.one;
		Material own;
		public Material material => own ??= new Material();
		public Material[] materials => new[] { material };
		public Bounds bounds => new Bounds(transform.position, size);
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Collider : Component
	{
		public Vector3 size = Vector3.one;

		internal bool Overlaps(Collider o)
		{
			Vector3 a = transform.position, b = o.transform.position;
			return System.Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && System.Math.Abs(a.y - b.y) * 2 < size.y + o.size.y;
		}
	}

	public class Collision { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop, mute;
		public float volume = 1;

		public void Play() => Engine.Write("music " + clip?.name);
		public void Stop() { }

		public void PlayOneShot(AudioClip sound)
		{
			if (!mute) Engine.Write("sound " + sound?.name);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Color color = Color.white;
		public Rect pixelInset;
		public Texture texture;

		// The object's position is a fraction of the screen; the inset is in pixels from there.
		public Rect GetScreenRect()
		{
			var p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle
	{
		public Font font;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), window = new GUIStyle(), button = new GUIStyle();
	}

	public class GUILayoutOption { }

	// Immediate-mode GUI: each frame's items are collected, and written when they change. GUI y runs
	// down from the top; a button names the point to click in mouse coordinates.
	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin = new GUISkin();
		internal static List<string> items = new List<string>();
		internal static Vector2 origin;

		internal static void Begin()
		{
			items = new List<string>();
			origin = new Vector2(0, 0);
		}

		internal static List<string> End() => items;

		internal static string Quote(string text) => "\"" + Engine.Escape(text) + "\"";

		static Rect Place(Rect r) => new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height);

		public static void DrawTexture(Rect position, Texture image, ScaleMode mode = ScaleMode.StretchToFill) =>
			items.Add("texture " + image?.name + " " + Place(position));

		public static void Label(Rect position, string text) => items.Add("label " + Quote(text) + " " + Place(position));
		public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);

		public static bool Button(Rect position, string text) => Click(position, Quote(text));
		public static bool Button(Rect position, Texture image) => Click(position, image?.name);

		static bool Click(Rect position, string what)
		{
			var r = Place(position);
			int x = (int)(r.x + r.width / 2), y = (int)(Screen.height - (r.y + r.height / 2));
			items.Add("button " + what + " click " + x + " " + y);
			var m = Input.mousePosition;
			return Input.mouseDown && r.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}

	public static class GUILayout
	{
		public static Rect Window(int id, Rect rect, GUI.WindowFunction func, string text, params GUILayoutOption[] options)
		{
			GUI.items.Add("window " + rect);
			var old = GUI.origin;
			GUI.origin = new Vector2(rect.x, rect.y);
			func(id);
			GUI.origin = old;
			return rect;
		}

		public static void Label(string text, params GUILayoutOption[] options) => GUI.items.Add("label " + GUI.Quote(text));
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
