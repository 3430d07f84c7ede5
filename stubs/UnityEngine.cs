// Stand-in for the Unity engine's object model and frame loop (UnityEngine): objects, components,
// messages by name, Invoke and Destroy, written from what the game's scripts call. Engine is the
// part the host drives it with. No physics, no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Gone(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !Gone(o); }
		public static bool operator ==(Object a, Object b) { return Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Destroys obj at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.DestroyLater(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.DestroyLater(obj, t); }

		/// <summary>Clones a GameObject, without its components, as "name(Clone)" at the given pose.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			clone.SetActive(source.activeSelf);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return Engine.Components().OfType<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		/// <summary>Active, and so is every parent.</summary>
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			Engine.Send(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.components.FirstOrDefault(type.IsInstanceOfType); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>Calls the method of that name, private ones too, on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in gameObject.components.ToArray())
				Engine.Send(c, methodName, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Unity's log is not the screen: this goes to the debug output.</summary>
		public static void print(object message) { System.Diagnostics.Debug.WriteLine(message); }

		/// <summary>Calls methodName after time seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.time + time)); }
	}

	/// <summary>Pose of an object. A parent nests activity and destruction only; poses are all world poses.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			if ((worldPosition - position).sqrMagnitude > 0f)
				rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}

	/// <summary>What Unity's player does around the scripts: the scene's objects and the frame, which the host drives.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		public static float frameTime = 1f / 60f;

		public static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy); }
		public static IEnumerable<Component> Components() { return Active().SelectMany(g => g.components); }

		internal static void Send(Component target, string method, object value = null)
		{
			Type type = target.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, method), out m))
				methods[(type, method)] = m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		/// <summary>One frame in Unity's order; events (the UI's clicks) run after the Starts, before the Updates.</summary>
		public static void Step(Action events = null)
		{
			if (Application.loading != null)
			{
				Application.loading.progress = 1f;
				Application.loading = null;
				Application.LoadLevel(Application.loadingLevel);
			}
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Run("Start", b => !b.started && (b.started = true));
			if (events != null)
				events();
			Run("Update", b => b.started);
			Run("LateUpdate", b => b.started);
			GUI.drawn.Clear();
			Run("OnGUI", b => { GUI.angle = 0f; return b.started; });
			foreach (var call in invokes.Where(c => c.due <= Time.time).OrderBy(c => c.due).ToList())
			{
				invokes.Remove(call);
				if (call.target)
					Send(call.target, call.method);
			}
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(d);
				Kill(d.target);
			}
			Input.Clear();
		}

		static void Run(string method, Func<MonoBehaviour, bool> ready)
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && b && b.enabled && go.activeInHierarchy && ready(b))
						Send(b, method);
		}

		internal static void DestroyLater(Object obj, float delay) { destroys.Add((obj, Time.time + delay)); }

		static void Kill(Object obj)
		{
			if (!obj)
				return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				objects.Remove(go);
				go.transform.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
				foreach (GameObject child in objects.Where(g => ReferenceEquals(g.transform.parent, go.transform)).ToList())
					Kill(child);
			}
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
		}

		/// <summary>Destroys the whole scene at once, as a level load does.</summary>
		internal static void Clear()
		{
			foreach (GameObject go in objects.ToList())
				Kill(go);
			invokes.Clear();
			destroys.Clear();
		}

		/// <summary>A new player: no scene, no saved prefs, time at 0 (tests start from here).</summary>
		public static void Reset()
		{
			Clear();
			PlayerPrefs.ints.Clear();
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.Clear();
			Application.loading = null;
			Application.openedURLs.Clear();
			Application.quitCalled = false;
			AudioSource.played.Clear();
		}
	}
}
