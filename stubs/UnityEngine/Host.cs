// Stand-in for the Unity engine, not Unity itself: the player loop that the host (the example, the
// tests) runs, and what a player would see and hear, kept where the host can read it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Draw
	{
		public string texture;
		public string text;
		public Rect rect;
		public Rect uv;

		public override string ToString()
		{
			string what = texture != null ? "texture " + texture : "label \"" + text + "\"";
			return what + " at " + rect + (texture != null && (uv.width < 1f || uv.height < 1f) ? " frame " + uv : "");
		}
	}

	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pending = new List<Object>();
		internal static bool playing;

		/// <summary>What the last frame drew, in screen pixels from the top-left.</summary>
		public static List<Draw> draws = new List<Draw>();

		/// <summary>Sounds played, the movie, the scene asked for, the quit and the ad banner, in order.</summary>
		public static List<string> events = new List<string>();

		/// <summary>Awakes the scene's active objects, then tells each that the application resumed.</summary>
		public static void StartScene()
		{
			playing = true;
			foreach (GameObject go in objects.ToArray())
			{
				go.wake();
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (go.active)
				{
					go.SendMessage("OnApplicationPause", false);
				}
			}
		}

		/// <summary>Update, a step of each coroutine, OnGUI, then the destroys.</summary>
		public static void Frame()
		{
			foreach (MonoBehaviour b in behaviours())
			{
				if (!b.started)
				{
					b.started = true;
					b.call("Start");
				}
				b.call("Update");
			}
			foreach (MonoBehaviour b in behaviours())
			{
				foreach (IEnumerator routine in b.coroutines.ToArray())
				{
					if (!routine.MoveNext())
					{
						b.coroutines.Remove(routine);
					}
				}
			}
			draws.Clear();
			foreach (MonoBehaviour b in behaviours())
			{
				GUI.scale = new Vector2(1f, 1f);
				GUI.offset = Vector2.zero;
				b.call("OnGUI");
			}
			foreach (Object obj in pending.ToArray())
			{
				GameObject go = obj as GameObject;
				if (go != null)
				{
					destroy(go);
				}
			}
			pending.Clear();
			Input.endFrame();
		}

		private static List<MonoBehaviour> behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (go.active && b != null && b.awoken)
					{
						list.Add(b);
					}
				}
			}
			return list;
		}

		private static void destroy(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
			{
				destroy(child.gameObject);
			}
			foreach (Component c in go.components)
			{
				c.call("OnDestroy");
				c.destroyed = true;
			}
			go.destroyed = true;
			go.transform.parent = null;
			objects.Remove(go);
		}
	}
}
