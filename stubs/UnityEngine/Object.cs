// Stand-in for the Unity engine (UnityEngine): the object model. GameObjects in one scene, components,
// the transform hierarchy, Destroy at the end of the frame, Instantiate of prefabs, and the messages
// (Awake, OnEnable, Start, Update, OnDestroy, ...) found by reflection as Unity finds them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static implicit operator bool(Object o) => alive(o);
		public static bool operator ==(Object a, Object b) => alive(a) || alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object o) { if (alive(o)) EngineLoop.destroyQueue.Add(o); }
		public static void DestroyImmediate(Object o) { if (alive(o)) o.destroyNow(); }
		internal virtual void destroyNow() { destroyed = true; }

		public static T Instantiate<T>(T original) where T : Object => (T)original.clone();
		/// <summary>
		/// Instantiate of anything but a GameObject throws in this stub, unlike Unity, which also
		/// copies a component together with its GameObject.
		/// </summary>
		internal virtual Object clone() => throw new NotSupportedException("Instantiate of " + GetType().Name);

		// the active components of a type, as Unity's FindObjectsOfType
		public static T[] FindObjectsOfType<T>() where T : Object =>
			GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool asset;
		internal bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, false) {}
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			attach(new Transform());
			if (!asset)
				all.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform))
				return transform as RectTransform ?? replaceTransform(new RectTransform());
			Component c = (Component)Activator.CreateInstance(type, true);
			attach(c);
			if (activeInHierarchy)
				c.activated();
			return c;
		}

		internal void attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is Transform t)
				transform = t;
		}

		Transform replaceTransform(Transform t)
		{
			Transform old = transform;
			t.localPosition = old.localPosition;
			t.localScale = old.localScale;
			t.eulerAngles = old.eulerAngles;
			t.parentRaw = old.parent;
			if (old.parent != null)
				old.parent.children[old.parent.children.IndexOf(old)] = t;
			t.children.AddRange(old.children);
			foreach (Transform child in t.children)
				child.parentRaw = t;
			components[components.IndexOf(old)] = t;
			t.gameObject = this;
			transform = t;
			return t;
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			List<GameObject> tree = subtree();
			bool[] was = tree.Select(g => g.activeInHierarchy).ToArray();
			active = value;
			for (int i = 0; i < tree.Count; i++)
			{
				if (tree[i].activeInHierarchy == was[i])
					continue;
				foreach (Component c in tree[i].components.ToArray())
				{
					if (value)
						c.activated();
					else
						c.deactivated();
				}
			}
		}

		internal List<GameObject> subtree()
		{
			List<GameObject> list = new List<GameObject> { this };
			for (int i = 0; i < list.Count; i++)
				list.AddRange(list[i].transform.children.Select(t => t.gameObject));
			return list;
		}

		/// <summary>
		/// The name is matched whole in this stub, unlike Unity, where a name containing a slash is
		/// followed as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// An undefined tag gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

		// calls the method on every MonoBehaviour of the object; Unity logs an error where none has it
		public void SendMessage(string methodName)
		{
			if (!send(methodName, null, true))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal bool send(string method, object arg, bool evenAsleep)
		{
			bool found = false;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
				if (evenAsleep || m.awoken)
					found |= m.send(method, arg);
			return found;
		}

		internal override void destroyNow()
		{
			if (destroyed)
				return;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.destroyNow();
			bool wasActive = activeInHierarchy;
			foreach (Component c in components.ToArray())
				c.remove(wasActive);
			transform.parent?.children.Remove(transform);
			all.Remove(this);
			destroyed = true;
		}

		internal override Object clone()
		{
			GameObject g = cloneTree(null);
			g.name = name + "(Clone)";
			foreach (GameObject o in g.subtree().Where(o => o.activeInHierarchy))
				foreach (Component c in o.components.ToArray())
					c.activated();
			return g;
		}

		GameObject cloneTree(Transform parent)
		{
			GameObject g = new GameObject(name) { tag = tag, layer = layer, active = active };
			if (transform is RectTransform)
				g.replaceTransform(new RectTransform());
			g.transform.parentRaw = parent;
			parent?.children.Add(g.transform);
			g.transform.localPosition = transform.localPosition;
			g.transform.localScale = transform.localScale;
			g.transform.eulerAngles = transform.eulerAngles;
			foreach (Component c in components)
				if (!(c is Transform))
					g.attach(c.copy());
			foreach (Transform child in transform.children)
				child.gameObject.cloneTree(g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual void activated() {}
		internal virtual void deactivated() {}
		/// <summary>
		/// This is a shallow copy in this stub: lists are shared, and fields that point into the
		/// copied hierarchy keep pointing at the original objects, unlike Unity, which points them
		/// at the copies.
		/// </summary>
		internal virtual Component copy() => (Component)MemberwiseClone();

		internal override void destroyNow()
		{
			if (!destroyed)
				remove(gameObject.activeInHierarchy);
		}

		internal virtual void remove(bool wasActive)
		{
			if (wasActive)
				deactivated();
			gameObject.components.Remove(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				if (gameObject.activeInHierarchy)
					enabledChanged();
			}
		}
		internal virtual void enabledChanged() {}
	}

	public class Coroutine
	{
		internal readonly System.Collections.IEnumerator routine;
		internal object wait;
		internal int frame;
		internal float until;
		internal bool done;

		internal Coroutine(System.Collections.IEnumerator routine) { this.routine = routine; }

		internal void step()
		{
			if (!routine.MoveNext())
			{
				done = true;
				return;
			}
			// Any yielded value other than WaitForSeconds resumes on the next frame in this stub,
			// so yielding a started Coroutine does not wait for it to end, unlike Unity.
			wait = routine.Current;
			frame = EngineLoop.frameCount;
			if (wait is WaitForSeconds w)
				until = Time.time + w.seconds;
		}

		// null and WWW resume on the next frame; WaitForSeconds once its time has passed
		internal bool ready => frame < EngineLoop.frameCount && !(wait is WaitForSeconds && Time.time < until);
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal bool awoken, started;
		List<Coroutine> coroutines;

		internal bool running => awoken && enabled && !destroyed && gameObject.activeInHierarchy;

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
		{
			Coroutine c = new Coroutine(routine);
			(coroutines ??= new List<Coroutine>()).Add(c);
			c.step();
			return c;
		}

		internal void runCoroutines()
		{
			if (coroutines == null)
				return;
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!destroyed && gameObject.activeInHierarchy && !c.done && c.ready)
					c.step();
				if (c.done)
					coroutines.Remove(c);
			}
		}

		internal override void activated()
		{
			if (!awoken)
			{
				awoken = true;
				send("Awake", null);
			}
			if (enabled)
				send("OnEnable", null);
		}

		internal override void deactivated()
		{
			if (enabled && awoken)
				send("OnDisable", null);
			coroutines = null;
		}

		internal override void enabledChanged() => send(enabled ? "OnEnable" : "OnDisable", null);

		internal override void remove(bool wasActive)
		{
			base.remove(wasActive);
			if (awoken)
				send("OnDestroy", null);
		}

		// finds the message as Unity does: public or not, declared here or inherited
		internal bool send(string method, object arg)
		{
			Type type = GetType();
			if (!messages.TryGetValue((type, method), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
				messages[(type, method)] = m;
			}
			if (m == null)
				return false;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}

	public class Transform : Component
	{
		internal Transform parentRaw;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Transform parent
		{
			get => parentRaw;
			set
			{
				Vector3 world = position;
				parentRaw?.children.Remove(this);
				parentRaw = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 lossyScale => parentRaw == null ? localScale : Vector3.Scale(parentRaw.lossyScale, localScale);

		// world position: the parent's, plus the local position times the parent's scale (rotation left out)
		public Vector3 position
		{
			get => parentRaw == null ? localPosition : parentRaw.TransformPoint(localPosition);
			set
			{
				if (parentRaw == null)
				{
					localPosition = value;
					return;
				}
				Vector3 d = value - parentRaw.position, s = parentRaw.lossyScale;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		public Vector3 TransformPoint(Vector3 point) => position + Vector3.Scale(point, lossyScale);

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
				if ((t = t.children.FirstOrDefault(c => c.name == part)) == null)
					return null;
			return t;
		}

		public void SetSiblingIndex(int index)
		{
			if (parentRaw == null)
				return;
			List<Transform> list = parentRaw.children;
			list.Remove(this);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		/// <summary>
		/// The anchored position is plain localPosition in this stub, with no anchors or pivot,
		/// unlike Unity, where it is measured from the anchors' reference point.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get => localPosition;
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
	}
}
