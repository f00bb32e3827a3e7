// Unity engine stand-in: the immediate-mode GUI. Nothing is rendered: each frame keeps the list of
// what its OnGUI drew, and a click given by the host goes to the first button that holds it.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public float fixedWidth;
		public float fixedHeight;
	}

	public sealed class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle button = new GUIStyle();
		public GUIStyle horizontalSlider = new GUIStyle();
		public GUIStyle horizontalSliderThumb = new GUIStyle();
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static int depth;
		internal static Vector3? pending;
		internal static Vector3? click;
		internal static List<Drawing> drawn = new List<Drawing>();
		internal static float layoutY;

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add(new Drawing { kind = "texture", name = image.name, rect = position });
		}

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, skin.button);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Pressed(position, text != "" ? text : style.name);
		}

		public static bool Button(Rect position, Texture image)
		{
			return Pressed(position, image.name);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return Pressed(position, image.name);
		}

		/// <summary>
		/// True for the first button of the frame that holds the click; the click is then used up.
		/// </summary>
		internal static bool Pressed(Rect position, string name)
		{
			drawn.Add(new Drawing { kind = "button", name = name, rect = position });
			if (click == null || !position.Holds(click.Value))
			{
				return false;
			}
			click = null;
			return true;
		}
	}

	public static class GUILayout
	{
		/// <summary>
		/// Laid out down from the top left of the screen, at the size the skin's button style fixes.
		/// </summary>
		public static bool Button(Texture image)
		{
			GUIStyle style = GUI.skin.button;
			Rect position = new Rect(0f, GUI.layoutY, style.fixedWidth, style.fixedHeight);
			GUI.layoutY += style.fixedHeight;
			return GUI.Pressed(position, image.name);
		}
	}
}
