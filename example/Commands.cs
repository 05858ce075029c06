// The typed commands of the start: each one does what a finger, a key or the editor would do, and
// prints its answer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Run reads one typed line, acts it out against the running scene and prints one answer; bad input
/// is thrown as an exception, and an ArgumentException's message alone is what Main prints.
/// </summary>
public class Commands
{
	/// <summary>
	/// Numbers are read and printed with the invariant culture, so "0.5" means a half and times
	/// print with a dot on any machine.
	/// </summary>
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public void Run(string line)
	{
		// Splitting into at most two parts keeps the argument whole: "click Panel/Button Ok" gives
		// the verb "click" and the argument "Panel/Button Ok".
		string[] w = line.Split(new[] { ' ' }, 2);
		string arg = w.Length > 1 ? w[1].Trim() : "";
		switch (w[0]) {
			case "click": {
				GameObject go = Find(arg, true);
				// The path is taken before the touch, because the touch runs a frame in which the
				// handler may move, rename or remove the object.
				string path = PathOf(go);
				Finger.Touch(() => go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver));
				Console.WriteLine("clicked " + path);
				break;
			}
			case "drag": {
				// The amount is read after the last space, so the name may hold spaces: "drag
				// Scroll View -120" gives the name "Scroll View" and dx -120; with no space at all
				// Substring throws.
				int sp = arg.LastIndexOf(' ');
				GameObject go = Find(arg.Substring(0, sp), true);
				float dx = F(arg.Substring(sp + 1));
				// The press starts at the screen centre and ends dx pixels to the right, so
				// handlers that read the mouse position see both ends: on an 800x480 screen with
				// dx 120, from (400, 240) to (520, 240).
				Vector3 at = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
				Finger.Touch(() => {
					Input.mousePosition = at;
					go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
					Input.mousePosition = at + new Vector3(dx, 0f, 0f);
					go.SendMessage("OnDrag", new Vector2(dx, 0f), SendMessageOptions.DontRequireReceiver);
					go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				});
				Console.WriteLine("dragged " + PathOf(go) + " by " + dx);
				break;
			}
			case "tap":
				// The button is pressed before a frame runs, so scripts that poll the mouse in
				// Update see it.
				Input.PressMouseButton(0);
				Engine.Frame();
				Console.WriteLine("tapped");
				break;
			case "swipe": {
				// The finger moves (the flags are read in the next frame), then lifts.
				int dir = Array.IndexOf(new[] { "right", "up", "left", "down" }, arg);
				if (dir < 0) throw new ArgumentException("swipe up|down|left|right");
				// Each direction is a quarter turn on from right: up is index 1, so rad is π/2 and
				// the vector is (round(cos), round(sin)) × 100 = (0, 100); rounding removes the
				// tiny cosine left by a float π.
				float rad = dir * Mathf.PI / 2f;
				Gesture g = new Gesture { fingerIndex = 0, swipeVector = new Vector2(Mathf.Round(Mathf.Cos(rad)), Mathf.Round(Mathf.Sin(rad))) * 100f };
				EasyTouch.RaiseSwipe(g);
				Engine.Frame();
				EasyTouch.RaiseSwipeEnd(g);
				Console.WriteLine("swiped " + arg);
				break;
			}
			case "key":
				// Parsing ignores case, so "space" and "Space" both give KeyCode.Space; an unknown
				// name throws an ArgumentException.
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
				Console.WriteLine("key " + arg);
				break;
			case "axis": {
				// The argument must be a name and a value split by one space, as in "Horizontal
				// -1"; a missing value throws on a[1].
				string[] a = arg.Split(' ');
				Input.SetAxis(a[0], F(a[1]));
				Console.WriteLine("axis " + a[0] + " = " + a[1]);
				break;
			}
			case "tilt": {
				Vector3 acc = Input.acceleration;
				// Only the sideways part of the acceleration changes; y and z keep their last
				// values.
				Input.acceleration = new Vector3(F(arg), acc.y, acc.z);
				Console.WriteLine("tilt " + arg);
				break;
			}
			case "touch":
			case "leave": {
				GameObject me = Global.player.GetControlPlayer();
				// The other object is the active collider with that name or tag that lies nearest
				// to the player being controlled.
				GameObject other = Nearest(me, arg);
				string msg = w[0] == "touch" ? "OnTriggerEnter" : "OnTriggerExit";
				// As with the engine's physics, a switched-off collider meets nothing.
				if (!me.GetComponent<Collider>().enabled || !other.GetComponent<Collider>().enabled) {
					Console.WriteLine("no contact: a collider is off");
					break;
				}
				// Both sides get the message, each given the other's collider: the other object
				// first, then the player.
				other.SendMessage(msg, me.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
				me.SendMessage(msg, other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
				Console.WriteLine((w[0] == "touch" ? "entered " : "left ") + PathOf(other) + " (" + other.tag + ") at " + other.transform.position + ", " + me.name + " at " + me.transform.position);
				break;
			}
			case "bump": {
				GameObject other = Nearest(Global.player.gameObject, arg);
				// Only the player's own collider is checked, and the hit goes to the player alone,
				// as Unity calls OnControllerColliderHit on the controller's object.
				if (!Global.player.collider.enabled) {
					Console.WriteLine("no contact: the controller is off");
					break;
				}
				Global.player.SendMessage("OnControllerColliderHit", new ControllerColliderHit(other.GetComponent<Collider>()), SendMessageOptions.DontRequireReceiver);
				Console.WriteLine("bumped " + PathOf(other));
				break;
			}
			case "wait":
				// Both wait and frames print the game clock to two places afterwards.
				Engine.Wait(F(arg));
				Console.WriteLine("time " + Time.time.ToString("0.00", Inv));
				break;
			case "frames":
				Engine.Frames(int.Parse(arg));
				Console.WriteLine("time " + Time.time.ToString("0.00", Inv));
				break;
			case "open": {
				// A public GameObject field named by the argument on the game UI controller or the
				// popup controller is tried first, as in "open gui_GameMenu"; otherwise any object
				// of that name is taken, inactive ones included.
				GameObject screen = ScreenField(arg) ?? Find(arg, false);
				Global.nguiController.Push(screen, true);
				Console.WriteLine("opened " + screen.name);
				break;
			}
			case "show":
				Show();
				break;
			case "inspect":
				Inspect(Find(arg, false));
				break;
			default:
				throw new ArgumentException("unknown command " + w[0]);
		}
	}

	/// <summary>
	/// Text that is not a number throws a FormatException, which Main prints whole rather than as a
	/// short message.
	/// </summary>
	static float F(string s)
	{
		return float.Parse(s, Inv);
	}

	#region Finding

	/// <summary>
	/// Names are prefixed up to the root: a Panel under Anchor under Camera under "UI (Menu)" gives
	/// "UI (Menu)/Camera/Anchor/Panel".
	/// </summary>
	public static string PathOf(GameObject go)
	{
		string p = go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent) p = t.name + "/" + p;
		return p;
	}

	/// <summary>The screens in the NGUI stack, the top one first.</summary>
	static List<GameObject> Stack()
	{
		List<GameObject> list = new List<GameObject>();
		// The controller keeps its stack in a private list read by reflection, with the top at the
		// end, hence the reversal below; without a controller the list stays empty.
		if (Global.nguiController)
			list.AddRange((List<GameObject>)typeof(NguiController).GetField("_stack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Global.nguiController));
		list.Reverse();
		return list;
	}

	/// <summary>
	/// The object whose name or path (or the end of its path) is given; an active one on the
	/// topmost screen wins, then any active one, then (unless activeOnly) an inactive one.
	/// </summary>
	public static GameObject Find(string name, bool activeOnly)
	{
		// The name must match the whole path or end it after a slash: "Panel/Button_Back" finds
		// "UI (Menu)/Camera/Anchor/Panel/Button_Back", while "Back" does not; destroyed objects
		// are dropped.
		List<GameObject> found = Engine.Objects.Where(o => o && (PathOf(o) == name || PathOf(o).EndsWith("/" + name))).ToList();
		List<GameObject> stack = Stack();
		// Active matches rank by the stack place of their root, the top at 0; a root that is not a
		// stacked screen ranks last, and ties keep the engine's object order.
		GameObject best = found.Where(o => o.activeInHierarchy)
			.OrderBy(o => { int i = stack.IndexOf(o.transform.root.gameObject); return i < 0 ? int.MaxValue : i; }).FirstOrDefault();
		// Reached only when no match is active, so this takes the first inactive match.
		if (best == null && !activeOnly) best = found.FirstOrDefault();
		if (best == null) throw new ArgumentException("no " + (activeOnly ? "active " : "") + "object " + name);
		return best;
	}

	/// <summary>The nearest active object with a collider of that name (a clone counts) or tag.</summary>
	static GameObject Nearest(GameObject me, string nameOrTag)
	{
		// A name also matches its clone, so "Coin" finds "Coin(Clone)"; the player itself is left
		// out, and squared distance gives the same order as distance.
		GameObject best = Engine.Objects.Where(o => o && o != me && o.activeInHierarchy && (o.name == nameOrTag || o.name == nameOrTag + "(Clone)" || o.tag == nameOrTag) && o.GetComponent<Collider>() != null)
			.OrderBy(o => (o.transform.position - me.transform.position).sqrMagnitude).FirstOrDefault();
		if (best == null) throw new ArgumentException("no active collider named or tagged " + nameOrTag);
		return best;
	}

	static GameObject ScreenField(string name)
	{
		// The game UI controller is searched before the popup controller; a field of another type
		// is passed over, and a field holding null gives null, which makes open fall back to Find.
		foreach (object owner in new object[] { Global.gameUIController, Global.popUpController })
			if (owner != null) {
				FieldInfo f = owner.GetType().GetField(name);
				if (f != null && f.FieldType == typeof(GameObject)) return (GameObject)f.GetValue(owner);
			}
		return null;
	}

	#endregion

	#region Show and inspect

	static void Show()
	{
		List<GameObject> stack = Stack();
		// A screen whose own object is switched off is marked hidden; only active screens list
		// their labels, toggles and sprites below, and inactive widgets inside them are skipped.
		Console.WriteLine("stack (top first): " + string.Join(", ", stack.Select(s => s.name + (s.activeSelf ? "" : " (hidden)"))));
		foreach (GameObject s in stack) {
			if (!s.activeInHierarchy) continue;
			foreach (Component c in s.GetComponentsInChildren<Component>(false)) {
				string v = c is UILabel ? "label \"" + ((UILabel)c).text + "\""
					: c is UIToggle ? "toggle " + ((UIToggle)c).value
					: c is UISprite ? "sprite " + ((UISprite)c).spriteName + " " + ((UISprite)c).color : null;
				if (v != null) Console.WriteLine("  " + PathOf(c.gameObject) + ": " + v);
			}
		}
	}

	/// <summary>
	/// Members declared on these base types are left out, so only a script's own fields and
	/// properties are printed.
	/// </summary>
	static readonly Type[] Bases = { typeof(UnityEngine.Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(object) };

	static void Inspect(GameObject go)
	{
		Transform t = go.transform;
		Console.WriteLine(PathOf(go) + " activeSelf=" + go.activeSelf + " activeInHierarchy=" + go.activeInHierarchy + " tag=" + go.tag);
		Console.WriteLine("  position " + t.position + " rotation " + t.eulerAngles + " children " + t.childCount);
		foreach (Component c in go.GetComponents<Component>()) {
			// The transform is skipped because its position, rotation and child count are printed
			// above.
			if (c is Transform) continue;
			Console.WriteLine("  [" + c.GetType().Name + "]" + (c is Behaviour ? " enabled=" + ((Behaviour)c).enabled : ""));
			// Only enabled animation states are printed, with the time as a fraction of the clip.
			if (c is Animation)
				foreach (AnimationState st in (Animation)c)
					if (st.enabled) Console.WriteLine("    playing " + st.name + " layer " + st.layer + " at " + st.normalizedTime.ToString("0.00", Inv));
			BindingFlags bf = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
			foreach (MemberInfo m in c.GetType().GetMembers(bf)) {
				if (Array.IndexOf(Bases, m.DeclaringType) >= 0) continue;
				object v;
				// A throwing getter prints its exception type instead of a value; reflection wraps
				// it in a TargetInvocationException, so the inner one is named.
				try {
					// Fields are read, properties only when readable and without index parameters;
					// methods and events are skipped.
					if (m is FieldInfo) v = ((FieldInfo)m).GetValue(c);
					else if (m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0 && ((PropertyInfo)m).CanRead) v = ((PropertyInfo)m).GetValue(c);
					else continue;
				}
				catch (Exception e) { v = "(" + (e.InnerException ?? e).GetType().Name + ")"; }
				Console.WriteLine("    " + m.Name + " = " + Text(v));
			}
		}
	}

	static string Text(object v)
	{
		// A destroyed Unity object tests false and prints "null"; this check comes before the
		// IEnumerable one because a Transform enumerates its children.
		if (v is Component || v is GameObject) return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "null";
		// Strings are caught before the IEnumerable test, which would otherwise list them
		// character by character.
		if (v is string || v == null) return v == null ? "null" : "\"" + v + "\"";
		if (v is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(Text)) + "]";
		// Classes outside the System namespaces print their public fields, each value shown by
		// these same rules; structs such as Vector3 fall through to plain text.
		if (v.GetType().IsClass && !(v.GetType().Namespace ?? "").StartsWith("System"))
			return (v is UnityEngine.Object ? ((UnityEngine.Object)v).name + " " : "") + "{" + string.Join(", ", v.GetType().GetFields().Select(f => f.Name + "=" + Text(f.GetValue(v)))) + "}";
		return Convert.ToString(v, Inv);
	}

	#endregion
}

/// <summary>
/// Delivers a touch on a UI object in the Update of the next frame, as NGUI's camera does, so a
/// screen shown in the frame before has started when it is touched.
/// </summary>
public class Finger : MonoBehaviour
{
	static Finger instance;
	Action touch;

	/// <summary>
	/// A single Finger object is made on first use, or again once destroyed; the action waits in
	/// its field until the one frame run here calls Update, so it runs inside that frame.
	/// </summary>
	public static void Touch(Action action)
	{
		if (!instance) instance = new GameObject("Finger", typeof(Finger)).GetComponent<Finger>();
		instance.touch = action;
		Engine.Frame();
	}

	void Update()
	{
		Action a = touch;
		// The field is emptied before the call, so the action runs only once even when it throws.
		touch = null;
		if (a != null) a();
	}
}
