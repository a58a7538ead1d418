// Stand-in for the Unity engine, not Unity itself: its objects, components and transforms, only
// as far as the game's scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>Takes effect at the end of the frame, as Unity's does.</summary>
		public static void Destroy(Object obj)
		{
			Host.pending.Add(obj);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		/// <summary>The stand-in never unloads a scene, so every object already survives.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		/// <summary>
		/// Unity clones any Object, a component together with its game object. This stub casts to
		/// GameObject, so passing a component throws InvalidCastException.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		/// <summary>The copy is active and awake; its children keep their own state.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = source.copy(null, position - source.transform.position);
			copy.name = source.name + "(Clone)";
			copy.transform.rotation = rotation;
			// Unity's clone keeps the original's active state. This stub activates every copy,
			// while its children keep the state copied from their originals.
			copy.activeSelf = true;
			copy.wake();
			return copy;
		}

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool anull = (object)a == null || a.destroyed;
			bool bnull = (object)b == null || b.destroyed;
			return anull || bnull ? anull && bnull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			attach(transform);
			Host.objects.Add(this);
		}

		/// <summary>Active when it and all of its parents are.</summary>
		public bool active
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.active); }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		/// <summary>
		/// Unity also takes a path with slashes to reach a child. This stub compares the whole name
		/// only.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Host.objects.Find(go => go.active && go.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			attach(component);
			wake();
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public void SetActiveRecursively(bool state)
		{
			setActive(state);
			wake();
		}

		private void setActive(bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children)
			{
				child.gameObject.setActive(state);
			}
		}

		/// <summary>
		/// Unity's SendMessage logs an error when no component has the method. This stub does
		/// nothing then.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
			{
				c.call(methodName);
			}
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				c.call(methodName, value);
			}
		}

		internal void attach(Component component)
		{
			component.go = this;
			components.Add(component);
		}

		/// <summary>Awakes, once, each behaviour below an active object of a running scene.</summary>
		internal void wake()
		{
			if (!Host.playing || !active)
			{
				return;
			}
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour behaviour = c as MonoBehaviour;
				if (behaviour != null && !behaviour.awoken)
				{
					behaviour.awoken = true;
					behaviour.call("Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.wake();
			}
		}

		/// <summary>Copies the object, its children and the public fields of its components.</summary>
		internal GameObject copy(Transform parent, Vector3 offset)
		{
			GameObject go = new GameObject(name);
			go.tag = tag;
			go.activeSelf = activeSelf;
			go.transform.position = transform.position + offset;
			go.transform.rotation = transform.rotation;
			go.transform.localScale = transform.localScale;
			go.transform.parent = parent;
			foreach (Component c in components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				// Unity's clone also carries private fields marked for serialization. Here only
				// public instance fields are set on the new component.
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					f.SetValue(n, f.GetValue(c));
				}
				go.attach(n);
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.copy(go.transform, offset);
			}
			return go;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject
		{
			get { return go; }
		}

		public Transform transform
		{
			get { return go.transform; }
		}

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		/// <summary>The object's first AudioSource.</summary>
		public AudioSource audio
		{
			get { return go.GetComponent<AudioSource>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return go.GetComponent<T>();
		}

		/// <summary>Calls the method of that name, private or public, if this component has it.</summary>
		internal void call(string method, params object[] args)
		{
			foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (m.Name == method && m.GetParameters().Length == args.Length)
				{
					try
					{
						m.Invoke(this, args);
					}
					catch (TargetInvocationException e)
					{
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					return;
				}
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;
		internal List<IEnumerator> coroutines = new List<IEnumerator>();

		/// <summary>Runs the routine at once up to its first yield, then one step a frame.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				coroutines.Add(routine);
			}
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// Unlike Unity, position is a plain field. Moving or reparenting a parent leaves its
		/// children's positions as they were.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 p = parent == null ? new Vector3(1f, 1f, 1f) : parent.lossyScale;
				return new Vector3(localScale.x * p.x, localScale.y * p.y, localScale.z * p.z);
			}
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.FromToRotation(Vector3.forward, value); }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform FindChild(string name)
		{
			return children.Find(c => c.name == name);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public int GetChildCount()
		{
			return children.Count;
		}
	}
}
