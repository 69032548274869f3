// A plain stand-in for the Unity engine: objects, components, transforms and behaviours, enough for
// the game's scripts to run outside Unity. It draws nothing; rotation is ignored.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Unity also treats a destroyed object as false; here only a null reference is false.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return (object)o != null;
		}

		/// <summary>Copies a GameObject with its children and components, as a root at position.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity can clone any Object, a component included; this stub casts to GameObject, so
			// anything else throws, and the rotation is ignored.
			if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = (GameObject)original;
			GameObject copy = source.Copy(null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.SetActive(source.activeSelf);
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return EngineHost.Live<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			EngineHost.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			// Unity also sends OnEnable and OnDisable as an object is shown or hidden; this stub
			// only sends Awake.
			Wake();
		}

		// Awake, once, for the behaviours of an object that is active in the scene, and of its children.
		void Wake()
		{
			foreach (Behaviour b in components.OfType<Behaviour>().ToList())
				if (activeInHierarchy && !b.awoken) { b.awoken = true; b.Send("Awake"); }
			foreach (Transform child in transform.children.ToList())
				if (activeInHierarchy) child.gameObject.Wake();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in required.types)
					if (!components.Any(t.IsInstanceOfType)) AddComponent(t);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Wake();
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, active = false };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = parent;
			if (parent != null) parent.children.Add(copy.transform);
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component k = c.Clone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform).active = child.gameObject.active;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		/// <summary>This object's and its children's, depth first, leaving out inactive objects.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			return Below<T>(transform).ToArray();
		}

		static IEnumerable<T> Below<T>(Transform t)
		{
			if (!t.gameObject.activeInHierarchy) return Enumerable.Empty<T>();
			return t.gameObject.components.OfType<T>().Concat(t.children.SelectMany(Below<T>));
		}

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent { get; internal set; }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>A direct child by name, or null.</summary>
		public Transform FindChild(string name)
		{
			// Unity's version also follows a path with slashes; this stub matches a direct child's
			// exact name only.
			return children.FirstOrDefault(c => c.name == name);
		}

		public Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set { localPosition = parent == null ? value : Divide(value - parent.position, parent.lossyScale); }
		}

		/// <summary>Keeps the world position and scale, as Unity does by default.</summary>
		public void SetParent(Transform newParent)
		{
			Vector3 world = position, scale = lossyScale;
			if (parent != null) parent.children.Remove(this);
			parent = newParent;
			if (parent != null) parent.children.Add(this);
			position = world;
			localScale = parent == null ? scale : Divide(scale, parent.lossyScale);
		}

		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// In Unity enabled is a property whose change sends OnEnable or OnDisable; here it is a
		/// plain field read each frame.
		/// </summary>
		public bool enabled = true;
		internal bool awoken, started;

		internal bool Runs
		{
			get { return enabled && !gameObject.destroyed && gameObject.activeInHierarchy; }
		}

		// Calls a message method such as Awake, Start or Update where the script has one.
		internal void Send(string message)
		{
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null) ((Action)Delegate.CreateDelegate(typeof(Action), this, m))();
		}

		internal override Component Clone()
		{
			Behaviour b = (Behaviour)base.Clone();
			b.awoken = b.started = false;
			return b;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(routine);
			if (c.Next()) coroutines.Add(c);
			return c;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal override Component Clone()
		{
			MonoBehaviour m = (MonoBehaviour)base.Clone();
			m.coroutines = new List<Coroutine>();
			return m;
		}
	}

	public sealed class Coroutine
	{
		readonly IEnumerator routine;
		double wakeAt;
		int frame;

		internal Coroutine(IEnumerator routine)
		{
			this.routine = routine;
		}

		// In a frame: runs on once its wait is over, unless it already ran in this frame; false when it has ended.
		internal bool Step()
		{
			return frame == EngineHost.frameCount || Time.clock + 1e-6 < wakeAt || Next();
		}

		internal bool Next()
		{
			frame = EngineHost.frameCount;
			if (!routine.MoveNext()) return false;
			// Unity waits for a yielded Coroutine or other yield instruction; this stub waits only
			// for WaitForSeconds and takes any other value as one frame.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			wakeAt = Time.clock + (wait == null ? 0 : wait.seconds);
			return true;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	/// <summary>AddComponent adds these types first, where the object lacks them.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type[] types;

		public RequireComponent(params Type[] types)
		{
			this.types = types;
		}
	}
}
