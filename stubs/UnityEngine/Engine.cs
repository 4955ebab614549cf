// Stand-in for Unity's player loop, not the engine: the host (example/) registers scenes, feeds input
// and steps frames here. One frame: Start, mouse events, Update, coroutines, LateUpdate, OnGUI,
// end-of-frame coroutines, then destroys and a pending LoadLevel. Start comes first, as in Unity, so
// that a script loaded or turned on last frame has started before a mouse event reaches it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float frameTime = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static string pendingLevel;
		internal static bool loading;
		static int frameCount;
		static bool wasHeld;
		static GUIElement hover, pressed;

		// What the host feeds in for the next frame; key, inputString and scrollWheel last one frame.
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static KeyCode key;
		public static string inputString = "";
		public static float scrollWheel;
		internal static bool mouseDown, mouseUp;

		public static bool quitting { get; internal set; }
		public static double realTime { get; private set; }
		public static IEnumerable<GameObject> Objects => objects;
		public static IEnumerable<KeyValuePair<string, string>> Prefs => PlayerPrefs.Values;

		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		// A fresh start of the program: no objects, the clock at 0, the design screen, prefs unread.
		public static void Reset() {
			objects.Clear();
			routines.Clear();
			destroyQueue.Clear();
			pendingLevel = null;
			quitting = false;
			hover = pressed = null;
			Time.elapsed = realTime = frameCount = 0;
			Time.timeScale = 1;
			Screen.SetResolution(600, 800, false);
			QualitySettings.SetQualityLevel(0, true);
			QualitySettings.vSyncCount = QualitySettings.antiAliasing = 0;
			mousePosition = default;
			mouseHeld = wasHeld = false;
			key = KeyCode.None;
			inputString = "";
			scrollWheel = 0;
			PlayerPrefs.values = null;
		}

		public static void Frame() {
			Time.deltaTime = frameTime * Time.timeScale;
			mouseDown = mouseHeld && !wasHeld;
			mouseUp = !mouseHeld && wasHeld;
			wasHeld = mouseHeld;
			foreach (Behaviour b in Behaviours())
				if (!b.started && Live(b)) {
					b.started = true;
					if (Call(b, "Start") is IEnumerator routine) StartCoroutine((MonoBehaviour)b, routine);
				}
			MouseEvents();
			Phase("Update");
			RunRoutines(false);
			Phase("LateUpdate");
			Phase("OnGUI");
			RunRoutines(true);
			foreach (Object o in destroyQueue.ToList()) {
				if (o is GameObject g) foreach (GameObject d in g.Tree()) { d.destroyed = true; objects.Remove(d); }
				else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			destroyQueue.Clear();
			if (pendingLevel != null) Load();
			Time.elapsed += Time.deltaTime;
			realTime += frameTime;
			frameCount++;
			key = KeyCode.None;
			inputString = "";
			scrollWheel = 0;
		}

		static void Load() {
			string name = pendingLevel;
			pendingLevel = null;
			if (!scenes.TryGetValue(name, out Action build)) {
				Debug.LogError("Level '" + name + "' couldn't be loaded because it is not registered.");
				return;
			}
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			routines.Clear();
			hover = pressed = null;
			loading = true;
			build();
			loading = false;
			foreach (GameObject o in objects.ToList())
				if (o.activeInHierarchy) foreach (Component c in o.components.ToList()) Awake(c);
		}

		// The topmost (highest z, then latest made) enabled element under the pointer.
		static void MouseEvents() {
			GUIElement top = null;
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy))
				foreach (GUIElement e in o.components.OfType<GUIElement>())
					if (e.enabled && e.HitTest(mousePosition) && (top == null || e.transform.position.z >= top.transform.position.z)) top = e;
			if (hover != null && !Live(hover)) hover = null;
			if (top != hover) {
				if (hover != null) Send(hover, "OnMouseExit");
				if (top != null) Send(top, "OnMouseEnter");
				hover = top;
			}
			if (mouseDown && top != null) {
				pressed = top;
				Send(top, "OnMouseDown");
			} else if (mouseHeld && pressed != null) Send(pressed, "OnMouseDrag");
			if (mouseUp && pressed != null) {
				Send(pressed, "OnMouseUp");
				pressed = null;
			}
		}

		static void Send(GUIElement element, string message) {
			foreach (MonoBehaviour b in element.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (b.enabled) Call(b, message);
		}

		static List<Behaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<Behaviour>()).ToList();
		static bool Live(Behaviour b) => b.alive && b.enabled && b.gameObject.activeInHierarchy;

		static void Phase(string message) {
			foreach (Behaviour b in Behaviours()) if (b.started && Live(b)) Call(b, message);
		}

		internal static void Awake(Component c) {
			if (!(c is Behaviour b) || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		// The object went inactive: OnDisable, and its coroutines stop.
		internal static void Deactivated(Behaviour b) {
			if (b.awoken && b.enabled) Call(b, "OnDisable");
			StopCoroutines(b);
		}

		internal static void StopCoroutines(Behaviour owner) => routines.RemoveAll(r => r.owner == owner);

		// A lifecycle method is found by name, whatever its access.
		internal static MethodInfo Method(Type type, string name, int parameters) {
			if (!methods.TryGetValue((type, name, parameters), out MethodInfo found)) {
				for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				methods[(type, name, parameters)] = found;
			}
			return found;
		}

		internal static object Call(Component c, string name) {
			MethodInfo m = Method(c.GetType(), name, 0);
			return m == null ? null : Invoke(c, m, null);
		}

		// An exception in a script is logged and the frame goes on, as in Unity.
		internal static object Invoke(object target, MethodInfo method, object[] args) {
			try {
				return method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		sealed class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
			public bool endOfFrame;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r)) routines.Add(r);
		}

		// Runs the routine to its next yield; false when it has ended.
		static bool Advance(Routine r) {
			try {
				if (!r.body.MoveNext()) return false;
			} catch (Exception e) {
				Debug.LogError(e);
				return false;
			}
			r.frame = frameCount;
			r.endOfFrame = r.body.Current is WaitForEndOfFrame;
			r.until = r.body.Current is WaitForSeconds w ? Time.elapsed + w.seconds : 0;
			return true;
		}

		static void RunRoutines(bool endOfFrame) {
			foreach (Routine r in routines.ToList()) {
				if (!routines.Contains(r) || r.endOfFrame != endOfFrame) continue;
				if (!r.owner.alive || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if ((endOfFrame || (frameCount > r.frame && Time.elapsed >= r.until - 1e-6)) && !Advance(r)) routines.Remove(r);
			}
		}
	}
}
