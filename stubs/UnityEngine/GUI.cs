// Stand-in for Unity's immediate-mode GUI: each call is recorded for the frame in screen
// coordinates so that the host can print the screen; Button answers a touch that starts inside it,
// and a slider held under the touch follows it. Unity cannot be had here.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GUIStyleState
	{
		public Texture2D background;
	}

	public sealed class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
	}

	public static class GUI
	{
		static List<string> drawing = new List<string>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 origin;

		/// <summary>What OnGUI drew in the last frame, a line a call.</summary>
		public static IReadOnlyList<string> Drawn { get; private set; } = new List<string>();

		/// <summary>Called after the frame's OnGUI.</summary>
		internal static void EndFrame()
		{
			Drawn = drawing;
			drawing = new List<string>();
			groups.Clear();
			origin = default;
		}

		static Rect OnScreen(Rect r) => new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height);

		static Rect Record(string kind, Rect position, string what)
		{
			var r = OnScreen(position);
			drawing.Add($"{kind} {r} {what}");
			return r;
		}

		public static void DrawTexture(Rect position, Texture2D image) => Record("texture", position, image?.name ?? "(none)");

		public static void Label(Rect position, string text, GUIStyle style) => Record("label", position, "\"" + text + "\"");

		public static bool Button(Rect position, string text, GUIStyle style) =>
			Record("button", position, style.normal.background?.name ?? "\"" + text + "\"").Contains(Input.guiPosition) && Input.GetMouseButtonDown(0);

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) =>
			Slider("hslider", position, value, leftValue, rightValue, false);

		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) =>
			Slider("vslider", position, value, topValue, bottomValue, true);

		/// <summary>A held touch inside it sets the value, from the left (or top) end to the other.</summary>
		static float Slider(string kind, Rect position, float value, float from, float to, bool vertical)
		{
			var r = OnScreen(position);
			var p = Input.guiPosition;
			if (Input.GetMouseButton(0) && r.Contains(p))
				value = from + (to - from) * (vertical ? (p.y - r.y) / r.height : (p.x - r.x) / r.width);
			Record(kind, position, value.ToString("0.##"));
			return value;
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(origin);
			origin = new Vector2(origin.x + position.x, origin.y + position.y);
		}

		public static void EndGroup() => origin = groups.Pop();
	}
}
