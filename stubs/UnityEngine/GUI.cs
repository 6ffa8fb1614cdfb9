// Stand-in for Unity's immediate-mode GUI (engine stand-in): each call records one line of what this frame drew.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		internal static readonly List<string> drawn = new List<string>();
		public static GUISkin skin;

		static void Draw(string what, Rect r, string content) {
			drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.#},{2:0.#},{3:0.#},{4:0.#}) {5}", what, r.x, r.y, r.width, r.height, content));
		}

		public static void DrawTexture(Rect position, Texture image) {
			Draw("DrawTexture", position, image != null ? image.name : "");
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			Draw("Label", position, text);
		}

		// the host has no clicks on IMGUI: a button is drawn and never pressed
		public static bool Button(Rect position, string text, GUIStyle style) {
			Draw("Button", position, text);
			return false;
		}
	}
}
