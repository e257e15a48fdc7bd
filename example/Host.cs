// Reads the player's commands and runs frames on the engine stand-in, as the device would.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Start resets the engine before it loads the scene, so a second call begins again at frame 0 with
/// fresh input.
/// </summary>
public static class Host
{
	public static void Start(int scene)
	{
		// The commands' numbers are parsed with a dot for decimals, and vectors print that way
		// too, whatever the machine's locale is.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		Engine.LoadScene(scene);
	}

	public static void Frames(int n)
	{
		// The loop stops early once the game asks to quit, so a long wait ends with the game.
		for (int i = 0; i < n && !Engine.quit; i++)
			Engine.Frame();
	}

	public static void Run(string line)
	{
		// Runs of spaces count as one separator, and a blank line does nothing.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "wait":
				Frames(int.Parse(w[1]));
				break;
			case "key":
				// Left and right are read as held keys, so `key left` holds left for one frame.
				// Any other name is parsed as a KeyCode, ignoring case, and is pressed for one
				// frame.
				if (w[1] == "left" || w[1] == "right") Hold(w[1], 1);
				else { Input.down.Add(Enum.Parse<KeyCode>(w[1], true)); Frames(1); }
				break;
			case "hold":
				Hold(w[1], int.Parse(w[2]));
				break;
			case "click":
				Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
				Input.mouseDown = true;
				Frames(1);
				break;
			case "press":
				Press(w[1]);
				break;
			case "tilt":
				// This only sets the tilt and runs no frame, so the change shows on the next
				// frames that run.
				Input.acceleration = new Vector3(float.Parse(w[1]), 0, 0);
				break;
			case "objects":
				foreach (var o in Engine.Objects)
				{
					var p = o.transform.position;
					var t = o.GetComponent<GUITexture>();
					var r = t ? t.GetScreenRect() : default;
					string rect = t ? $" rect {r.x:0},{r.y:0},{r.width:0},{r.height:0}" : "";
					Engine.Write($"object {o.name} {o.tag} {p}{rect}");
				}
				break;
			default:
				Engine.Write("unknown command: " + line);
				break;
		}
	}

	static void Hold(string key, int frames)
	{
		Input.held.Add(key);
		Frames(frames);
		// The key stays held through all the frames and is released only after them.
		Input.held.Remove(key);
	}

	// A UI button's onClick, as its wiring in the scene would call it.
	public static void Press(string name)
	{
		// A button counts only if the current scene registered it and its object is active,
		// because Engine.Objects lists only active objects.
		if (!Scenes.buttons.TryGetValue(name, out var button) || !Engine.Objects.Any(o => o.name == button.name))
		{
			Engine.Write(name + " isn't there");
			return;
		}
		button.click();
		Frames(1);
	}
}
