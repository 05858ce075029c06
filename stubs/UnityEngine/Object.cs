// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour (scene objects, messages, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { DontRequireReceiver = 1 }

	public class Object
	{
		internal bool destroyed;
		string objName = "";
		public virtual string name { get { return objName; } set { objName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static void Destroy(Object obj) { Engine.QueueDestroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.QueueDestroy(obj, t); }
		internal static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj, true); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
			if (go != null) go.transform.root.gameObject.keep = true;
		}
		static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.All)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.comps) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool selfActive = true, keep, dying;
		/// <summary>
		/// Any string can be set as the tag here, while Unity throws when the tag is not defined in
		/// its tag manager.
		/// </summary>
		public string tag { get; set; }
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			transform = (Transform)Attach(typeof(Transform));
			Engine.Register(this);
		}
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal Component Attach(Type type)
		{
			Component.pendingOwner = this;
			Component c = (Component)Activator.CreateInstance(type, true);
			Component.pendingOwner = null;
			c.gameObject = this;
			comps.Add(c);
			Engine.RegisterComponent(c);
			return c;
		}

		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy
		{
			get { return selfActive && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			selfActive = value;
			Engine.RefreshTree(this);
		}

		public Component AddComponent(Type type)
		{
			Component c = Attach(type);
			Engine.Refresh(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component
		{
			List<T> r = new List<T>();
			foreach (Component c in comps) if (c is T && !c.destroyed) r.Add((T)c);
			return r.ToArray();
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> r = new List<T>();
			Collect(r, includeInactive);
			return r.ToArray();
		}
		void Collect<T>(List<T> r, bool includeInactive) where T : Component
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in comps) if (c is T && !c.destroyed) r.Add((T)c);
			foreach (Transform child in transform.children) child.gameObject.Collect(r, includeInactive);
		}
		/// <summary>
		/// The options argument is ignored here, while Unity uses it to decide whether a message
		/// that no method receives logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, value); }

		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in Engine.All)
			{
				if (go.name != first || !go.activeInHierarchy || rooted && go.transform.parent != null) continue;
				Transform t = slash < 0 ? go.transform : go.transform.Find(path.Substring(slash + 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		/// <summary>
		/// Any tag string is accepted here, and one that no active object carries just gives null,
		/// while Unity throws for a tag that is not defined in its tag manager.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.All) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		internal Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	}

	public class Component : Object
	{
		[ThreadStatic] internal static GameObject pendingOwner;
		internal bool awoken, started, live;
		internal Engine.Hooks hooks;
		public GameObject gameObject { get; internal set; }

		internal Component() { gameObject = pendingOwner; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		internal virtual bool isOn { get { return true; } }
		internal virtual void Tick(float dt) { }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }

		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Behaviour : Component
	{
		internal bool on = true;
		internal override bool isOn { get { return on; } }
		public bool enabled
		{
			get { return on; }
			set { if (on == value) return; on = value; Engine.Refresh(this); }
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}


	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal double until;
		internal int resumeFrame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Engine.Call(this, methodName, value) as IEnumerator;
			if (routine == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return Engine.StartCoroutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, co => co.methodName == methodName); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, co => true); }
	}
}
