// Stand-in for the Unity engine: the player loop (life cycle, frames, coroutines, destruction, scenes, cloning).
// Engine is not a Unity class: it is the host API through which the start and the tests play the Unity player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
#pragma warning disable SYSLIB0050 // the serializable flags tell what Instantiate copies

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class Hooks { public MethodInfo awake, start, update, lateUpdate, onEnable, onDisable, onDestroy; }

		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> components = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<Type, Hooks> hooks = new Dictionary<Type, Hooks>();
		static readonly Dictionary<Tuple<Type, string, Type>, MethodInfo> methods = new Dictionary<Tuple<Type, string, Type>, MethodInfo>();
		static bool inFrame, componentsDirty;
		static int suppress;
		static string pendingLevel;
		internal static double time;
		internal static int frameCount;

		/// Receives every Debug.Log / LogWarning / LogError line.
		public static Action<string> Log;
		/// Every live object, active or not, in creation order.
		public static IList<GameObject> Objects { get { return objects.AsReadOnly(); } }
		internal static List<GameObject> All { get { return objects; } }

		/// A new launch: every object is destroyed as a scene load destroys it (OnDisable, OnDestroy), kept ones too.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go, true);
			objects.Clear(); components.Clear(); coroutines.Clear(); doomed.Clear(); scenes.Clear();
			pendingLevel = null; suppress = 0; inFrame = false;
			time = 0; frameCount = 0; Time.timeScale = 1f;
			Input.Reset(); PlayerPrefs.Reset(); Application.Reset(); Screen.Reset();
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		internal static void RequestLevel(string name) { pendingLevel = name; }

		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keep) DestroyNow(go, true);
			// As a scene loads, every object exists with its fields set before the first Awake.
			suppress++;
			try { build(); }
			finally { suppress--; }
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null) RefreshTree(go);
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		public static void Wait(float seconds)
		{
			double passed = 0;
			while (passed + 1e-6 < seconds)
			{
				passed += Time.timeScale > 0f ? Time.deltaTime : 1f / 60f;
				Frame();
			}
		}

		public static void Frame()
		{
			inFrame = true;
			Component[] all = Snapshot();
			foreach (Component c in all)
			{
				if (c.destroyed || !c.live || c.started) continue;
				c.started = true;
				IEnumerator routine = Run(c, c.hooks.start, null) as IEnumerator;
				if (routine != null) StartCoroutine((MonoBehaviour)c, routine, null);
			}
			foreach (Component c in all)
				if (c.hooks.update != null && !c.destroyed && c.live && c.started) Run(c, c.hooks.update, null);
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && Ready(co)) Step(co);
			coroutines.RemoveAll(co => co.done);
			float dt = Time.deltaTime;
			foreach (Component c in all)
				if (!c.destroyed && c.live) c.Tick(dt);
			foreach (Component c in all)
				if (c.hooks.lateUpdate != null && !c.destroyed && c.live && c.started) Run(c, c.hooks.lateUpdate, null);

			List<KeyValuePair<Object, double>> due = doomed.FindAll(d => d.Value <= time + 1e-6);
			doomed.RemoveAll(d => d.Value <= time + 1e-6);
			foreach (KeyValuePair<Object, double> d in due) DestroyNow(d.Key, true);
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
			Input.EndFrame(frameCount);
			time += dt;
			frameCount++;
			inFrame = false;
		}

		// The frame that a one-frame input set now belongs to.
		internal static int InputFrame { get { return inFrame ? frameCount + 1 : frameCount; } }

		static Component[] Snapshot()
		{
			if (componentsDirty) { components.RemoveAll(c => c.destroyed); componentsDirty = false; }
			return components.ToArray();
		}

		#region Objects and life cycle
		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void RegisterComponent(Component c)
		{
			Type t = c.GetType();
			Hooks h;
			if (!hooks.TryGetValue(t, out h))
			{
				h = new Hooks();
				if (c is MonoBehaviour)
				{
					h.awake = Hook(t, "Awake"); h.start = Hook(t, "Start"); h.update = Hook(t, "Update");
					h.lateUpdate = Hook(t, "LateUpdate"); h.onEnable = Hook(t, "OnEnable");
					h.onDisable = Hook(t, "OnDisable"); h.onDestroy = Hook(t, "OnDestroy");
				}
				hooks[t] = h;
			}
			c.hooks = h;
			components.Add(c);
		}

		static MethodInfo Hook(Type t, string name)
		{
			MethodInfo m = FindMethod(t, name, null);
			return m != null && m.GetParameters().Length == 0 ? m : null;
		}

		// Awake on first activation, then OnEnable / OnDisable as the component goes live or not.
		internal static void Refresh(Component c)
		{
			if (suppress > 0 || c.destroyed) return;
			bool active = c.gameObject.activeInHierarchy;
			if (active && !c.awoken)
			{
				c.awoken = true;
				Run(c, c.hooks.awake, null);
				if (c.destroyed) return;
				active = c.gameObject.activeInHierarchy;
			}
			if (!active && c is MonoBehaviour) StopCoroutines((MonoBehaviour)c, co => true);
			bool want = active && c.awoken && c.isOn;
			if (want == c.live) return;
			c.live = want;
			Run(c, want ? c.hooks.onEnable : c.hooks.onDisable, null);
		}

		internal static void RefreshTree(GameObject go)
		{
			if (suppress > 0) return;
			foreach (Component c in go.comps.ToArray()) Refresh(c);
			foreach (Transform child in go.transform.children.ToArray()) RefreshTree(child.gameObject);
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			if (obj != null) doomed.Add(new KeyValuePair<Object, double>(obj, time + delay));
		}

		/// <summary>
		/// Destroying a Transform does nothing and logs nothing here, whereas Unity logs an error
		/// saying that destroying the transform component is not allowed.
		/// </summary>
		internal static void DestroyNow(Object obj, bool callbacks)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.dying) return;
				if (callbacks) Teardown(go);
				Transform p = go.transform.parent;
				if (p != null) p.children.Remove(go.transform);
				Kill(go);
			}
			else if (obj is Component && !(obj is Transform))
			{
				Component c = (Component)obj;
				if (callbacks)
				{
					if (c.live) { c.live = false; Run(c, c.hooks.onDisable, null); }
					if (c.awoken) Run(c, c.hooks.onDestroy, null);
				}
				Forget(c);
				c.gameObject.comps.Remove(c);
			}
			else if (!(obj is Transform)) obj.destroyed = true;
		}

		static void Teardown(GameObject go)
		{
			if (go.destroyed) return;
			go.dying = true;
			foreach (Component c in go.comps.ToArray())
				if (c.live) { c.live = false; Run(c, c.hooks.onDisable, null); }
			foreach (Component c in go.comps.ToArray())
				if (c.awoken && !c.destroyed) Run(c, c.hooks.onDestroy, null);
			foreach (Transform child in go.transform.children.ToArray()) Teardown(child.gameObject);
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.comps) Forget(c);
			foreach (Transform child in go.transform.children) Kill(child.gameObject);
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			componentsDirty = true;
			if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c, co => true);
		}
		#endregion

		#region Reflection calls and messages
		static MethodInfo FindMethod(Type t, string name, object value)
		{
			Tuple<Type, string, Type> key = Tuple.Create(t, name, value == null ? null : value.GetType());
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			MethodInfo zero = null, one = null;
			for (Type k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(object); k = k.BaseType)
				foreach (MethodInfo m in k.GetMethods(Members))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0 && zero == null) zero = m;
					else if (ps.Length == 1 && one == null && (value == null || ps[0].ParameterType.IsInstanceOfType(value))) one = m;
				}
			found = value != null ? one ?? zero : zero ?? one;
			methods[key] = found;
			return found;
		}

		static object Run(Component c, MethodInfo m, object value)
		{
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
				args = new object[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try { return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { Debug.LogException(e); return null; }
		}

		// Calls methodName (any visibility, 0 or 1 parameter) on one behaviour.
		internal static object Call(MonoBehaviour target, string methodName, object value)
		{
			MethodInfo m = FindMethod(target.GetType(), methodName, value);
			return m == null ? null : Run(target, m, value);
		}

		// SendMessage: every behaviour of the active object that has the method, in component order.
		internal static bool Send(GameObject go, string methodName, object value)
		{
			bool got = false;
			if (!go.activeInHierarchy) return false;
			foreach (Component c in go.comps.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour)) continue;
				MethodInfo m = FindMethod(c.GetType(), methodName, value);
				if (m == null) continue;
				got = true;
				Run(c, m, value);
			}
			return got;
		}
		#endregion

		#region Coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)owner && match(co)) co.done = true;
		}

		static bool Ready(Coroutine co)
		{
			if (frameCount < co.resumeFrame) return false;
			if (co.waitFor is WaitForSeconds) return time + 1e-5 >= co.until;
			if (co.waitFor is Coroutine) return ((Coroutine)co.waitFor).done;
			return true;
		}

		// Runs the coroutine up to its next yield; a yielded IEnumerator runs nested, at once.
		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.done = true; return; }
				if (co.done) return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.waitFor = y;
				co.resumeFrame = InputFrame;
				if (y is WaitForSeconds) co.until = time + ((WaitForSeconds)y).seconds;
				return;
			}
		}
		#endregion

		#region Instantiate
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (src == null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			suppress++;
			GameObject root;
			try
			{
				root = CloneTree(src, null, map);
				root.name = src.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform))
						CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
				if (position.HasValue) root.transform.localPosition = position.Value;
				if (rotation.HasValue) root.transform.localRotation = rotation.Value;
			}
			finally { suppress--; }
			RefreshTree(root);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag; go.selfActive = src.selfActive;
			Transform t = go.transform, s = src.transform;
			map[src] = go; map[s] = t;
			if (parent == null)
			{
				t.localPosition = s.position; t.localRotation = s.rotation; t.localScale = s.lossyScale;
			}
			else
			{
				t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
				t.parentT = parent.transform;
				parent.transform.children.Add(t);
			}
			foreach (Component c in src.comps)
			{
				if (c is Transform || c.destroyed) continue;
				Component k = go.Attach(c.GetType());
				if (c is Behaviour) ((Behaviour)k).on = ((Behaviour)c).on;
				map[c] = k;
			}
			foreach (Transform child in s.children) CloneTree(child.gameObject, go, map);
			return go;
		}

		static bool Copied(Type ft)
		{
			if (typeof(Delegate).IsAssignableFrom(ft)) return false;
			return ft.IsValueType || ft == typeof(string) || ft.IsArray || typeof(Object).IsAssignableFrom(ft)
				|| ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)
				|| ft.IsClass && (ft.Attributes & TypeAttributes.Serializable) != 0 && !ft.FullName.StartsWith("System.");
		}

		// Serialized state: engine-internal state of the base classes stays the clone's own.
		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			// This stub copies every field that is neither NonSerialized nor readonly, including
			// private fields without SerializeField, and Copied accepts any struct. Unity's
			// Instantiate copies only public or SerializeField fields, and only structs marked
			// Serializable, so in a Unity clone the other private fields start at their initial
			// values instead of the source's.
			for (Type k = type; k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component) && k != typeof(object); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(Members))
					if ((f.Attributes & (FieldAttributes.NotSerialized | FieldAttributes.InitOnly)) == 0 && Copied(f.FieldType))
						f.SetValue(to, MapValue(f.GetValue(from), map));
		}

		static object MapValue(object v, Dictionary<Object, Object> map)
		{
			// A null field stays null in this copy, whereas Unity's serializer gives a null field
			// of a Serializable class a new default instance in the clone.
			if (v == null) return null;
			Object o = v as Object;
			if ((object)o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Type vt = v.GetType();
			if (vt.IsValueType || v is string) return v;
			Array a = v as Array;
			if (a != null)
			{
				Array b = (Array)a.Clone();
				if (!vt.GetElementType().IsValueType)
					for (int i = 0; i < b.Length; i++) b.SetValue(MapValue(a.GetValue(i), map), i);
				return b;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(vt);
				foreach (object e in (IList)v) list.Add(MapValue(e, map));
				return list;
			}
			if (!Copied(vt)) return v;
			object copy = RuntimeHelpers.GetUninitializedObject(vt);
			CopyFields(v, copy, vt, map);
			return copy;
		}
		#endregion
	}
}
