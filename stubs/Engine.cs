// Stand-in for the Unity engine (UnityEngine): game objects, components, transforms, the script
// lifecycle, messages, destroy and instantiate, level loading, and the host calls (Engine) that
// build scenes and run frames. No rendering, no physics simulation, no audio, no asset loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool gone;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o) => (object)o != null && !o.gone;

		public override string ToString() => name + " (" + GetType().FullName + ")";

		// Carried out at the end of the frame that reaches Time.time + t.
		public static void Destroy(Object o, float t = 0)
		{
			if (o) Engine.destroys.Add((o, Time.time + t));
		}

		public static Object[] FindObjectsOfType(Type type) => Engine.Scene().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();

		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and a component passed in fails the cast;
			// Unity's Instantiate clones that component's object and returns the copied component.
			var copy = Engine.Copy((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy.Tree());
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab, kept;
		public string tag = "Untagged";
		public bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Attach(typeof(Transform));
			Engine.all.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;
		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			var c = Attach(type);
			if (Engine.Alive(this)) Engine.Wake(new[] { this });
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public static GameObject Find(string name) => Engine.Scene().FirstOrDefault(g => g.name == name);

		public void BroadcastMessage(string method)
		{
			bool received = false;
			foreach (var g in Tree().Where(g => g.activeInHierarchy).ToArray())
				foreach (var c in g.components.OfType<MonoBehaviour>().ToArray())
					received |= Engine.Call(c, method);
			if (!received) Debug.Log("BroadcastMessage " + method + " has no receiver!");
		}

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.ToArray().SelectMany(t => t.gameObject.Tree()));
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public string tag { get => owner.tag; set => owner.tag = value; }
		public override string name { get => owner.name; set => owner.name = value; }
		public Component GetComponent(Type type) => owner.GetComponent(type);
		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
		public void BroadcastMessage(string method) => owner.BroadcastMessage(method);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform holder;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get => holder;
			set
			{
				var (p, r) = (position, rotation);
				holder?.children.Remove(this);
				holder = value;
				holder?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 lossyScale => holder == null ? localScale : Vector3.Scale(holder.lossyScale, localScale);

		public Vector3 position
		{
			get => holder == null ? localPosition : holder.position + holder.rotation * Vector3.Scale(holder.lossyScale, localPosition);
			set
			{
				var s = holder == null ? Vector3.one : holder.lossyScale;
				var v = holder == null ? value : Quaternion.Inverse(holder.rotation) * (value - holder.position);
				localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get => holder == null ? localRotation : holder.rotation * localRotation;
			set => localRotation = holder == null ? value : Quaternion.Inverse(holder.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Translate(Vector3 translation) => position += rotation * translation;

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			if (d.magnitude > 0) rotation = Quaternion.LookRotation(d);
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}

	/// <summary>The host's side: what the engine does around the scripts' calls.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static readonly Dictionary<string, int> levels = new Dictionary<string, int>();
		internal static int? pending;
		static bool building;
		public static bool quit;

		public static void Reset()
		{
			all.Clear(); destroys.Clear(); scenes.Clear(); levels.Clear(); PlayerPrefs.prefs.Clear(); Input.axes.Clear();
			pending = null; quit = Input.anyKey = Input.mouseDown = false;
			Time.time = Time.deltaTime = 0; Time.timeScale = AudioListener.volume = 1; Application.loadedLevel = 0;
		}

		// An object kept out of the scene: not found, not updated, only copied.
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		public static void Scene(int index, string name, Action build)
		{
			scenes[index] = build;
			levels[name] = index;
		}

		public static void Load(int index)
		{
			foreach (var g in all.ToArray()) if (!g.kept && g.transform.parent == null) Remove(g);
			Application.loadedLevel = index;
			Build(scenes[index]);
		}

		// Awake and Main run once the whole scene stands, so that Find sees every object.
		public static void Build(Action build)
		{
			int from = all.Count;
			building = true;
			build();
			building = false;
			Wake(all.Skip(from));
		}

		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseDown = true;
		}

		public static void Frame(float seconds)
		{
			if (quit) return;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var m in Behaviours()) if (Runs(m) && !m.started) { m.started = true; Call(m, "Start"); }
			foreach (var m in Behaviours()) if (Runs(m) && m.started) Call(m, "Update");
			foreach (var d in destroys.ToArray()) if (d.at <= Time.time) { destroys.Remove(d); if (d.target) Remove(d.target); }
			if (pending is int level) { pending = null; Load(level); }
			Input.mouseDown = false;
		}

		internal static IEnumerable<GameObject> Scene() => all.Where(g => !g.root.prefab && g.activeInHierarchy);
		internal static bool Alive(GameObject g) => !building && !g.gone && !g.root.prefab;
		static MonoBehaviour[] Behaviours() => Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		static bool Runs(MonoBehaviour m) => m && m.enabled && m.gameObject && m.gameObject.activeInHierarchy;

		internal static void Wake(IEnumerable<GameObject> objects)
		{
			foreach (var g in objects.ToArray())
				foreach (var m in g.components.OfType<MonoBehaviour>().ToArray())
					if (Alive(g) && !m.awoken) { m.awoken = true; Call(m, "Awake"); Call(m, "Main"); }
		}

		internal static bool Call(object target, string method)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
			return m != null;
		}

		static void Remove(Object target)
		{
			if (target is Component c)
			{
				c.gone = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var g = (GameObject)target;
			foreach (var o in g.Tree().ToArray())
			{
				o.gone = true;
				o.components.ForEach(k => k.gone = true);
				all.Remove(o);
			}
			g.transform.holder?.children.Remove(g.transform);
		}

		// Copies an object with its children and components: public fields copied, the rest as built.
		internal static GameObject Copy(GameObject original, Transform parent)
		{
			var o = original.transform;
			var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			copy.transform.parent = parent;
			(copy.transform.localPosition, copy.transform.localRotation, copy.transform.localScale) = (o.localPosition, o.localRotation, o.localScale);
			foreach (var c in original.components.Skip(1))
			{
				var n = copy.Attach(c.GetType());
				// Field values are copied as they are, so a public field that points into the
				// copied hierarchy still points at the original's object; Unity's Instantiate
				// points such references at the copies.
				foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(n, f.GetValue(c));
			}
			foreach (var child in o.children.ToArray()) Copy(child.gameObject, copy.transform);
			return copy;
		}
	}
}
