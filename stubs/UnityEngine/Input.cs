// Stand-in for the Unity engine, not Unity itself: input fed by the host each frame, the screen's
// size and the frame's time step.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape,
		Keypad1,
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public class Input
	{
		/// <summary>Screen pixels counted from the bottom-left, set by the host.</summary>
		public static Vector3 mousePosition;

		/// <summary>Whether the host holds Fire1 down this frame.</summary>
		public static bool held;

		/// <summary>The keys the host pressed this frame.</summary>
		public static List<KeyCode> pressed = new List<KeyCode>();

		public static Touch[] touches = new Touch[0];

		private static bool heldBefore;

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttonName == "Fire1" && held && !heldBefore;
		}

		public static bool GetButton(string buttonName)
		{
			return buttonName == "Fire1" && held;
		}

		public static bool GetButtonUp(string buttonName)
		{
			return buttonName == "Fire1" && !held && heldBefore;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed.Contains(key);
		}

		internal static void endFrame()
		{
			heldBefore = held;
			pressed.Clear();
		}
	}

	public class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	public class Time
	{
		public static float deltaTime = 1f / 30f;
		public static float smoothDeltaTime = 1f / 30f;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
	}
}
