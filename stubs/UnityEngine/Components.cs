// Stand-in for the Unity engine, not Unity itself: art, sound, camera and physics components,
// each holding plainly what its name says.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Resources
	{
		public static Object Load(string path)
		{
			// Only a Texture2D from a PNG file is tried in this stub, unlike Unity, which loads
			// any asset type from Resources folders.
			return Load(path, typeof(Texture2D));
		}

		/// <summary>The texture Resources/path.png beside the program, its size read from the PNG header; null where there is none.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file) || !systemTypeInstance.IsAssignableFrom(typeof(Texture2D)))
			{
				return null;
			}
			byte[] head = new byte[24];
			using (FileStream stream = File.OpenRead(file))
			{
				stream.ReadExactly(head, 0, head.Length);
			}
			Texture2D texture = new Texture2D(bigEndian(head, 16), bigEndian(head, 20));
			texture.name = Path.GetFileName(path);
			return texture;
		}

		private static int bigEndian(byte[] b, int at)
		{
			return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
		}
	}

	public class Material : Object
	{
		private Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Vector2 mainTextureScale = new Vector2(1f, 1f);
		public Vector2 mainTextureOffset;

		public Texture GetTexture(string propertyName)
		{
			Texture texture;
			textures.TryGetValue(propertyName, out texture);
			return texture;
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material();
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Each sound that plays unmuted goes into Host.events.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float volume = 1f;

		public void Play()
		{
			hear(clip, loop);
		}

		public void PlayOneShot(AudioClip clip)
		{
			hear(clip, false);
		}

		private void hear(AudioClip sound, bool looping)
		{
			if (sound != null && !mute)
			{
				// Nothing is heard in this stub and volume is ignored; Unity plays the clip.
				Host.events.Add("sound " + sound.name + (looping ? " looping" : ""));
			}
		}
	}

	/// <summary>A plain orthographic camera looking along +z; orthographicSize is half the height it sees.</summary>
	public class Camera : Component
	{
		private static Camera current;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;

		/// <summary>The one made current, else the first active camera.</summary>
		public static Camera mainCamera
		{
			get
			{
				if (current != null && current.gameObject.active)
				{
					return current;
				}
				GameObject go = Host.objects.Find(o => o.active && o.GetComponent<Camera>() != null);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public static void SetupCurrent(Camera cur)
		{
			current = cur;
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			// Always orthographic and unrotated in this stub; Unity uses the camera's projection
			// and full transform.
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			return new Vector3((d.x / halfWidth + 1f) * Screen.width / 2f, (d.y / orthographicSize + 1f) * Screen.height / 2f, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			Vector3 d = new Vector3((position.x * 2f / Screen.width - 1f) * halfWidth, (position.y * 2f / Screen.height - 1f) * orthographicSize, position.z);
			return transform.position + d;
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Component, IEnumerable
	{
		public List<AnimationState> states = new List<AnimationState>();

		public IEnumerator GetEnumerator()
		{
			return states.GetEnumerator();
		}
	}

	public enum ForceMode
	{
		Force,
	}

	/// <summary>Adds up the forces and torques it is given.</summary>
	public class Rigidbody : Component
	{
		public Vector3 force;
		public Vector3 torque;

		public void AddForce(float x, float y, float z, ForceMode mode)
		{
			// The mode is ignored and the force only summed; nothing moves, unlike Unity's
			// physics.
			force += new Vector3(x, y, z);
		}

		public void AddRelativeTorque(Vector3 torque)
		{
			this.torque += torque;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}
}
