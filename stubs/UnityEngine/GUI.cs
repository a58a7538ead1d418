// Stand-in for the Unity engine, not Unity itself: immediate-mode GUI calls, kept as draws in
// screen pixels for the host to read.
namespace UnityEngine
{
	public class GUI
	{
		internal static Vector2 scale = new Vector2(1f, 1f);
		internal static Vector2 offset;

		internal static Rect toScreen(Rect r)
		{
			return new Rect(offset.x + r.x * scale.x, offset.y + r.y * scale.y, r.width * scale.x, r.height * scale.y);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			DrawTextureWithTexCoords(position, image, new Rect(0f, 0f, 1f, 1f));
		}

		/// <summary>Draws the part of the image that texCoords picks, in 0 to 1 units from the bottom-left.</summary>
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
			Host.draws.Add(new Draw { texture = image.name, rect = toScreen(position), uv = texCoords });
		}

		public static void Label(Rect position, string text)
		{
			Host.draws.Add(new Draw { text = text, rect = toScreen(position) });
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Label(position, text);
		}

		/// <summary>True on the frame that a tap on the button is released.</summary>
		public static bool Button(Rect position, string text)
		{
			Label(position, text);
			Vector2 pointer = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Input.GetButtonUp("Fire1") && toScreen(position).Contains(pointer);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Button(position, text);
		}
	}

	public class GUIUtility
	{
		/// <summary>Scales what is drawn after it in this OnGUI around the pivot.</summary>
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			GUI.offset = new Vector2(pivotPoint.x + scale.x * (GUI.offset.x - pivotPoint.x), pivotPoint.y + scale.y * (GUI.offset.y - pivotPoint.y));
			GUI.scale = new Vector2(scale.x * GUI.scale.x, scale.y * GUI.scale.y);
		}
	}

	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
		public GUIStyle GetStyle(string styleName)
		{
			return new GUIStyle();
		}
	}
}
