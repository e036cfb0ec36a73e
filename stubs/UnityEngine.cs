// Stand-in for the Unity engine (UnityEngine): the types and members the game's scripts call, with
// no drawing, sound or physics engine behind them. Engine.Frame runs one frame of simulated game
// time; the host registers the levels in Engine.levels and drives Input. Scenes are not written:
// an object a scene would hold and nobody made is a blank placeholder made by GameObject.Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (ReferenceEquals(a, null) ? b.destroyed : ReferenceEquals(b, null) && a.destroyed); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Destroy waits for the end of the frame.
		public static void Destroy(Object o) { Engine.doomed.Add(o); }
		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).kept = true; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy((GameObject)original, null);
			copy.transform.position = position;
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent)
		{
			GameObject c = new GameObject(parent == null ? g.name + "(Clone)" : g.name);
			c.tag = g.tag;
			c.transform.position = g.transform.position;
			c.transform.localScale = g.transform.localScale;
			c.transform.eulerAngles = g.transform.eulerAngles;
			c.transform.parent = parent;
			foreach (Component k in g.components)
				if (!(k is Transform))
					c.components.Add(k.Copy(c));
			foreach (Transform t in g.transform.children)
				Copy(t.gameObject, c.transform);
			return c;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject g in Engine.live)
				foreach (Component c in g.components)
					if (c is T)
						return (T)(object)c;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.live.Add(this);
		}

		internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { activeSelf = value; }

		// Finds a live object by name, children included, else makes the blank placeholder.
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.live)
				if (g.name == name)
					return g;
			return new GameObject(name);
		}

		// Gives the component, adding it when it is missing.
		public T GetComponent<T>() where T : Component, new()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return AddComponent<T>();
		}

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Calls the method on the object's behaviours; an IEnumerator method runs as a coroutine.
		public void SendMessage(string method)
		{
			foreach (Component c in components.ToArray())
			{
				IEnumerator routine = Engine.Call(c, method) as IEnumerator;
				if (routine != null)
					((MonoBehaviour)c).StartCoroutine(routine);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component, new() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string method) { gameObject.SendMessage(method); }

		internal Component Copy(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is Behaviour b)
				b.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		// The rotation, of which the scripts use only z.
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform is not null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value is not null)
					value.children.Add(this);
			}
		}

		// Gives a blank child where there is none yet.
		public Transform GetChild(int index)
		{
			while (children.Count <= index)
				new GameObject("Child" + children.Count).transform.parent = this;
			return children[index];
		}
	}

	public class Behaviour : Component
	{
		internal bool started;
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { owner = this, steps = routine };
			Engine.routines.Add(r);
			Engine.Next(r);
		}

		public void StartCoroutine(string method) { StartCoroutine((IEnumerator)Engine.Call(this, method)); }

		public void InvokeRepeating(string method, float time, float repeatRate)
		{
			Engine.repeats.Add(new Engine.Repeat { owner = this, method = method, next = Engine.time + time, rate = repeatRate });
		}

		public void CancelInvoke() { Engine.repeats.RemoveAll(r => r.owner == this); }

		public static void print(object message) { Debug.Log(message); }
	}

	// The host's side: levels in build order, and one frame of game time a call.
	public static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public float wake; }
		internal class Repeat { public MonoBehaviour owner; public string method; public float next, rate; }

		public static readonly List<Action> levels = new List<Action>();
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Repeat> repeats = new List<Repeat>();
		internal static int load = -1;
		internal static float time;
		static int frames;

		internal static object Call(object target, string method)
		{
			for (Type t = target.GetType(); t != typeof(Component); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (m != null)
					return m.Invoke(target, null);
			}
			return null;
		}

		internal static void Next(Routine r)
		{
			if (!r.steps.MoveNext())
				routines.Remove(r);
			else
				r.wake = time + (r.steps.Current is WaitForSeconds ? ((WaitForSeconds)r.steps.Current).seconds : 0);
		}

		// Destroy calls made since the last frame, then Start before a behaviour's first Update,
		// Update, coroutines, InvokeRepeating, tweens, the frame's Destroy calls and a LoadLevel asked
		// for in the frame.
		public static void Frame()
		{
			Flush();
			time = ++frames * Time.deltaTime;
			foreach (GameObject g in live.ToArray())
				foreach (Component c in g.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null || !b.enabled || b.destroyed || !g.activeInHierarchy)
						continue;
					if (!b.started)
					{
						b.started = true;
						IEnumerator start = Call(b, "Start") as IEnumerator;
						if (start != null)
							((MonoBehaviour)b).StartCoroutine(start);
					}
					Call(b, "Update");
				}
			foreach (Routine r in routines.ToArray())
				if (r.owner.destroyed)
					routines.Remove(r);
				else if (time >= r.wake - 0.001f)
					Next(r);
			foreach (Repeat r in repeats.ToArray())
				if (r.owner.destroyed)
					repeats.Remove(r);
				else if (time >= r.next - 0.001f)
				{
					r.next += r.rate;
					Call(r.owner, r.method);
				}
			DG.Tweening.Tweener.Step();
			Flush();
			Input.last = Input.key;
			if (load >= 0)
			{
				Application.loadedLevel = load;
				load = -1;
				Clear(false);
				levels[Application.loadedLevel]();
			}
		}

		static void Flush()
		{
			foreach (Object o in doomed.ToArray())
				Kill(o);
			doomed.Clear();
		}

		// Destroys every root object, or those not kept by DontDestroyOnLoad; children go with them.
		public static void Clear(bool all)
		{
			foreach (GameObject g in live.ToArray())
				if (g.transform.parent == null && (all || !g.kept))
					Kill(g);
		}

		// A prefab: an object kept outside the scene, to be instantiated.
		public static GameObject Asset(GameObject g)
		{
			live.Remove(g);
			foreach (Transform t in g.transform.children)
				Asset(t.gameObject);
			return g;
		}

		static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject g = (GameObject)o;
			live.Remove(g);
			g.transform.parent = null;
			foreach (Component k in g.components)
				k.destroyed = true;
			foreach (Transform t in g.transform.children.ToArray())
				Kill(t.gameObject);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Bounds
	{
		Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public bool Contains(Vector3 p) { return Math.Abs(p.x - center.x) <= size.x / 2 && Math.Abs(p.y - center.y) <= size.y / 2 && Math.Abs(p.z - center.z) <= size.z / 2; }
	}

	// A box about the object's position, 1 x 1 unless set.
	public class Collider : Behaviour
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class BoxCollider : Collider { }
	public class Collider2D : Collider { }
	public class BoxCollider2D : Collider2D { }

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		// Only a zero direction is used: a point test against the enabled 2D colliders.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = new RaycastHit2D();
			foreach (GameObject g in Engine.live)
				foreach (Collider2D c in g.GetComponents<Collider2D>())
					if (c.enabled && hit.collider == null && c.bounds.Contains(origin))
						hit.collider = c;
			return hit;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public void Play() { }
	}

	// A screen point is the world point here.
	public class Camera
	{
		public static readonly Camera main = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public enum KeyCode { None, Escape }

	// The host sets the pointer and the held key for each frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool down, held, up;
		public static KeyCode key, last;
		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButton(int button) { return held; }
		public static bool GetMouseButtonUp(int button) { return up; }
		// True only on the frame the key goes down: last holds the key of the frame before.
		public static bool GetKeyDown(KeyCode code) { return key == code && last != code; }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static void LoadLevel(int index) { Debug.Log("LoadLevel " + index); Engine.load = index; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		// The upper bound is excluded.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}
}
