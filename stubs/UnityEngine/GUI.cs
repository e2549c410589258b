// Stand-in for the Unity engine: immediate-mode GUI. Nothing is rendered; each draw is recorded with
// its rect on the screen, and a click that the host places makes the first control under it answer.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class GUI
	{
		/// <summary>A draw: its kind, its rect on the screen, and the texture's name or the text.</summary>
		public record Draw(string kind, Rect rect, string what)
		{
			public override string ToString() =>
				kind + " " + string.Join(",", new[] { rect.x, rect.y, rect.width, rect.height }.Select(v => (int)System.Math.Round(v))) + " " + what;
		}

		public static readonly List<Draw> draws = new List<Draw>();
		/// <summary>The pending click, in screen coordinates; the first control that holds it uses it up.</summary>
		public static Vector2? click;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 origin;

		/// <summary>Records a draw; for a control, says whether it takes the pending click.</summary>
		static bool Record(string kind, Rect r, string what)
		{
			var onScreen = new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height);
			draws.Add(new Draw(kind, onScreen, what));
			if (kind is not ("Button" or "Toggle") || click is not Vector2 c || !onScreen.Contains(c)) return false;
			click = null;
			return true;
		}

		static string Shown(string text, GUIStyle style) => text != "" ? text : style.normal.background?.name ?? "";

		public static void Box(Rect position, string text, GUIStyle style) => Record("Box", position, Shown(text, style));
		public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, Shown(text, style));
		public static void DrawTexture(Rect position, Texture image) => Record("DrawTexture", position, image?.name ?? "");
		public static bool Button(Rect position, string text, GUIStyle style) => Record("Button", position, Shown(text, style));
		public static bool Button(Rect position, Texture image, GUIStyle style) => Record("Button", position, image?.name ?? "");
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) => Record("Toggle", position, Shown(text, style)) != value;

		public static void BeginGroup(Rect position)
		{
			groups.Push(origin);
			origin = new Vector2(origin.x + position.x, origin.y + position.y);
		}

		public static void EndGroup() => origin = groups.Pop();
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public static GUIStyle none = new GUIStyle();
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}
}
