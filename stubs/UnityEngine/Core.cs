// Stand-in for the Unity engine: objects, components, the scene hierarchy, behaviours and coroutines.
// Scenes and prefabs are not written: Transform.Find and GetComponent create what is missing, blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";

		/// <summary>A copy of the GameObject with its children and components.</summary>
		public static T Instantiate<T>(T original) where T : Object { return (T)(Object)((GameObject)(Object)original).CloneTree(null); }
		/// <summary>
		/// Unity's ToString appends the type in parentheses; this returns the name alone.
		/// </summary>
		public override string ToString() { return name; }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		/// <summary>Copy for a cloned GameObject; subclasses renew what must not be shared.</summary>
		internal virtual Component CloneFor(GameObject owner) { Component c = (Component)MemberwiseClone(); c.gameObject = owner; return c; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool activeFlag = true;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			// Every GameObject gets a RectTransform here, where Unity gives non-UI objects a plain
			// Transform.
			transform = new RectTransform();
			transform.gameObject = this;
			transform.name = name;
			components.Add(transform);
			roots.Add(this);
		}

		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy { get { return activeFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { activeFlag = value; } }
		/// <summary>
		/// Unity runs OnEnable or OnDisable when the state changes; this only sets the flag.
		/// </summary>
		public void SetActive(bool value) { activeFlag = value; }
		public GameObject gameObject { get { return this; } }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			// Unity calls Awake at once for an active object; this stub only registers the
			// behaviour for Update, and Step never calls Start.
			if (c is MonoBehaviour) Engine.Register((MonoBehaviour)c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>The component of that type; a blank one is added when the scene has none.</summary>
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) return null;
			// Unity returns null when no component matches; here a blank one is added, so a
			// missing-component check never sees null.
			return AddComponent(type);
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		internal GameObject CloneTree(Transform parent)
		{
			GameObject copy = new GameObject(name.EndsWith("(Clone)") || parent != null ? name : name + "(Clone)");
			copy.activeFlag = activeFlag;
			copy.components.Clear();
			foreach (Component c in components)
			{
				Component cc = c.CloneFor(copy);
				if (c is Transform) copy.transform = (Transform)cc;
				copy.components.Add(cc);
				if (cc is MonoBehaviour) Engine.Register((MonoBehaviour)cc);
			}
			copy.transform.children = new List<Transform>();
			copy.transform.parentTransform = null;
			if (parent != null) copy.transform.parent = parent;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.CloneTree(copy.transform);
			return copy;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				else GameObject.roots.Remove(gameObject);
				// Unity's parent setter keeps the world position by changing local values; this
				// leaves the local position, rotation and scale unchanged.
				parentTransform = value;
				if (value != null) value.children.Add(this);
				else GameObject.roots.Add(gameObject);
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			if (parentTransform == null) return;
			List<Transform> list = parentTransform.children;
			list.Remove(this);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
		}
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		/// <summary>The named descendant ("a/b/c"); created blank when the scene lacks it.</summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.children) if (child.gameObject.name == part) { next = child; break; }
				// Unity's Find returns null for a missing path; this creates an empty object for
				// each missing part.
				if (next == null) { next = new GameObject(part).transform; next.parent = current; }
				current = next;
			}
			return current;
		}

		internal override Component CloneFor(GameObject owner)
		{
			Transform t = (Transform)base.CloneFor(owner);
			t.children = new List<Transform>();
			return t;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get { return new Vector2(localPosition.x, localPosition.y); } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal string methodName;
		internal float resumeAt;
		internal object waitingOn;
		internal bool finished;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			object[] args = m.GetParameters().Length == 0 ? new object[0] : new object[] { value };
			return Engine.Start(this, (IEnumerator)m.Invoke(this, args), methodName);
		}
		public void StopCoroutine(string methodName) { Engine.Stop(this, methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>The host's entry to the engine stand-in: runs frames of simulated time.</summary>
	public static class Engine
	{
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<Type, MethodInfo> updates = new Dictionary<Type, MethodInfo>();

		internal static void Register(MonoBehaviour b) { behaviours.Add(b); }

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.methodName = methodName;
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void Stop(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine c in coroutines) if (c.owner == owner && (methodName == null || c.methodName == methodName)) c.finished = true;
		}

		static bool Ready(Coroutine c)
		{
			object w = c.waitingOn;
			if (w == null) return true;
			// The frame nearest the due time, so a wait of whole seconds keeps in step with the clock.
			if (w is WaitForSeconds) return Time.time >= c.resumeAt - Time.deltaTime / 2;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).finished;
			// WaitForEndOfFrame ends here and resumes on the next Step, while Unity resumes it at
			// the end of the same frame.
			return true;
		}

		/// <summary>Runs the coroutine to its next yield.</summary>
		static void Advance(Coroutine c)
		{
			while (!c.finished)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); c.finished = true; return; }
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) { c.finished = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.waitingOn = y;
				if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
		}

		/// <summary>Advances Time by deltaTime, calls Update on active behaviours and resumes waiting coroutines.</summary>
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!b.enabled || b.gameObject == null || !b.gameObject.activeInHierarchy) continue;
				MethodInfo m;
				if (!updates.TryGetValue(b.GetType(), out m))
				{
					m = b.GetType().GetMethod("Update", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
					updates[b.GetType()] = m;
				}
				if (m == null) continue;
				try { m.Invoke(b, null); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			}
			foreach (Coroutine c in coroutines.ToArray()) if (!c.finished && Ready(c)) Advance(c);
			coroutines.RemoveAll(c => c.finished);
		}

		/// <summary>Clears the scene, the behaviours and the clock: a new launch in this process.</summary>
		public static void Reset()
		{
			behaviours.Clear();
			coroutines.Clear();
			GameObject.roots.Clear();
			Time.time = 0;
			EventSystems.EventSystem.selected = null;
		}

		/// <summary>What Unity does on quit: PlayerPrefs are written.</summary>
		public static void Quit() { PlayerPrefs.Save(); }
	}
}
