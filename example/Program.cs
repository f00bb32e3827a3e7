// The start: does the engine's part that no script can. It registers the build's scenes, loads
// scene 0 and feeds the frames with commands typed on standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Main turns each line of standard input into input between frames: click and key queue it through
/// Engine and run one Step, so it reaches that frame's Update and OnGUI; wait runs whole frames,
/// and move and show act without advancing time. The loop stops at end of input or once
/// Application.Quit sets Engine.HasQuit.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// Invariant culture, so that float.TryParse reads a dot as the decimal point on any
		// machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register(args.Contains("menu_all"));
		Engine.LoadLevel(0);
		Step();
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A word that doesn't parse becomes NaN. Contains finds it because it compares with
			// float.Equals, under which NaN equals NaN, so a click or move with a bad number falls
			// through to the unknown-command line.
			float[] number = word.Skip(1).Select(w => float.TryParse(w, out float n) ? n : float.NaN).ToArray();
			KeyCode key;
			GameObject player = GameObject.Find("Player");
			if (word.Length == 3 && word[0] == "click" && !number.Contains(float.NaN))
			{
				Engine.Click(number[0], number[1]);
				Step();
			}
			else if (word.Length == 2 && word[0] == "key" && Enum.TryParse(word[1], out key))
			{
				Engine.Press(key);
				Step();
			}
			else if (word.Length == 2 && word[0] == "wait" && number[0] >= 0f)
			{
				// Frames are counted at the unscaled Step, so wait 1 at 1/60 s runs 60 frames
				// whatever the timeScale, and wait 0.01 rounds 0.6 up to one frame.
				for (int frame = (int)Math.Round(number[0] / Engine.Step); frame > 0 && !Engine.HasQuit; frame--)
				{
					Step();
				}
			}
			else if (word.Length == 4 && word[0] == "move" && !number.Contains(float.NaN) && player != null)
			{
				// Set between frames; nothing runs until the next command that steps.
				player.transform.position = new Vector3(number[0], number[1], number[2]);
			}
			else if (line.Trim() == "show")
			{
				Show();
			}
			else
			{
				Console.WriteLine("unknown command: " + line);
			}
		}
	}

	/// <summary>
	/// One frame; where it loads a level, the new scene's first frame too, so that it has drawn.
	/// </summary>
	static void Step()
	{
		if (Engine.Frame())
		{
			Engine.Frame();
		}
	}

	static void Show()
	{
		Console.WriteLine("scene {0} {1}, time {2:F2}, timeScale {3}", Application.loadedLevel, Application.loadedLevelName, Time.time, Time.timeScale);
		foreach (GameObject o in Engine.Objects.Where(o => o.activeSelf))
		{
			IEnumerable<string> parts = o.GetComponents<Component>().Select(c => c.GetType().Name + (c is Behaviour && !((Behaviour)c).enabled ? " (off)" : ""));
			Animation animation = o.GetComponent<Animation>();
			if (animation != null)
			{
				parts = parts.Concat(animation.Cast<AnimationState>().Where(s => animation.IsPlaying(s.name)).Select(s => "plays " + s.name));
			}
			Console.WriteLine("object {0} {1}: {2}", o.name, o.transform.position, string.Join(", ", parts));
		}
		foreach (Drawing drawing in Engine.Drawn)
		{
			Console.WriteLine("drawn " + drawing);
		}
		foreach (GUIText text in Engine.Objects.SelectMany(o => o.GetComponents<GUIText>()))
		{
			Console.WriteLine("text " + text.text);
		}
		// Sorted by key, since a Dictionary's enumeration order is not defined.
		foreach (KeyValuePair<string, object> pref in Engine.Prefs.OrderBy(p => p.Key))
		{
			Console.WriteLine("pref {0} = {1}", pref.Key, pref.Value);
		}
	}
}
