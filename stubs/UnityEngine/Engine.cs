// Stand-in for the Unity engine (4.x API), which can't run here. It holds only the types and
// members that the game's scripts call, and runs them as the engine would: frames of 1/60 s or Step,
// scenes, timers, prefs, input and IMGUI. What a screen, speaker, browser or ad would show is one
// line on standard output; Debug.Log writes to standard error, as a player log. Engine is the
// host's side: the build's scenes, frames, clicks and keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// The length of a frame in seconds: 1/60 unless the host sets another rate.
		/// </summary>
		public static float Step = 1f / 60f;

		/// <summary>
		/// The build's scene list, in index order: each scene's name and the code that builds it.
		/// </summary>
		public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();

		public static readonly List<GameObject> Objects = new List<GameObject>();

		/// <summary>
		/// What the last frame's OnGUI drew.
		/// </summary>
		public static List<Drawing> Drawn = new List<Drawing>();

		public static bool HasQuit;

		internal static int frame;
		internal static int pendingLevel = -1;
		internal static readonly List<Timer> invokes = new List<Timer>();
		internal static readonly List<Timer> routines = new List<Timer>();
		internal static readonly List<Timer> destroys = new List<Timer>();

		public static IDictionary<string, object> Prefs
		{
			get { return PlayerPrefs.All; }
		}

		/// <summary>
		/// A click at (x, y) in GUI pixels, origin top left. It lands in the next frame's OnGUI.
		/// </summary>
		public static void Click(float x, float y)
		{
			GUI.pending = new Vector3(x, y, 0f);
		}

		public static void Press(KeyCode key)
		{
			Input.pressed.Add(key);
		}

		/// <summary>
		/// Runs one frame. True when a level was loaded at its end.
		/// </summary>
		public static bool Frame()
		{
			frame++;
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.down = Input.pressed;
			Input.pressed = new List<KeyCode>();
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject o in Objects.ToArray())
			{
				if (o.activeSelf)
				{
					scripts.AddRange(o.GetComponents<MonoBehaviour>());
				}
			}
			foreach (MonoBehaviour s in scripts)
			{
				if (!s.awoken)
				{
					s.awoken = true;
					s.Call("Awake");
				}
			}
			foreach (MonoBehaviour s in scripts)
			{
				if (Runs(s) && !s.started)
				{
					s.started = true;
					s.Call("Start");
				}
			}
			foreach (MonoBehaviour s in scripts)
			{
				if (Runs(s) && s.started)
				{
					s.Call("Update");
				}
			}
			RunDue(invokes);
			RunDue(routines);
			GUI.click = GUI.pending;
			GUI.pending = null;
			GUI.drawn = new List<Drawing>();
			foreach (MonoBehaviour s in scripts)
			{
				if (Runs(s) && s.started)
				{
					GUI.layoutY = 0f;
					s.Call("OnGUI");
				}
			}
			Drawn = GUI.drawn;
			RunDue(destroys);
			if (pendingLevel < 0)
			{
				return false;
			}
			LoadLevel(pendingLevel);
			return true;
		}

		/// <summary>
		/// Destroys every object of the scene and builds the scene of that index.
		/// </summary>
		public static void LoadLevel(int index)
		{
			pendingLevel = -1;
			foreach (GameObject o in Objects.ToArray())
			{
				o.Kill();
			}
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = Scenes[index].Key;
			Scenes[index].Value();
			Console.WriteLine("level loaded: " + index + " " + Scenes[index].Key);
		}

		static bool Runs(MonoBehaviour s)
		{
			return s && s.enabled && s.gameObject.activeSelf;
		}

		static void RunDue(List<Timer> timers)
		{
			foreach (Timer t in timers.FindAll(t => t.due <= Time.time && t.frame < frame))
			{
				timers.Remove(t);
				if (t.owner)
				{
					Run(t.run);
				}
			}
		}

		/// <summary>
		/// Runs a script's code; an exception is logged and the frame goes on, as in Unity.
		/// </summary>
		internal static void Run(Action code)
		{
			try
			{
				code();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e is TargetInvocationException ? e.InnerException : e);
			}
		}

		/// <summary>
		/// Steps a coroutine to its next yield and queues the step after it.
		/// </summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add(new Timer(owner, wait != null ? wait.seconds : 0f, frame, () => Resume(owner, routine)));
			}
		}
	}

	/// <summary>
	/// A call due at a time on the scaled clock, not before the frame after the one given.
	/// </summary>
	internal sealed class Timer
	{
		public readonly Object owner;
		public readonly float due;
		public readonly int frame;
		public readonly Action run;

		public Timer(Object owner, float delay, int frame, Action run)
		{
			this.owner = owner;
			this.due = Time.time + delay;
			this.frame = frame;
			this.run = run;
		}
	}

	public sealed class Drawing
	{
		public string kind;
		public string name;
		public Rect rect;

		public override string ToString()
		{
			return kind + " " + name + " " + rect;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum RuntimePlatform
	{
		WindowsEditor = 7,
		Android = 11
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = Engine.Scenes.FindIndex(s => s.Key == name);
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.HasQuit = true;
			Console.WriteLine("quit");
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("url opened: " + url);
		}
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input
	{
		internal static List<KeyCode> pressed = new List<KeyCode>();
		internal static List<KeyCode> down = new List<KeyCode>();

		public static bool anyKey
		{
			get { return down.Count > 0; }
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large = 0,
		InversedSmall = 3
	}

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
			Handheld.style = style;
		}

		public static void StartActivityIndicator()
		{
			Console.WriteLine("activity indicator started: " + style);
		}
	}
}
