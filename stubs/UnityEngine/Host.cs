// Stand-in for the Unity player itself: scenes, the frame loop (physics 2D triggers, Start, Update,
// coroutines, end-of-frame destroys and scene loads), Instantiate's copy, the player's input and what
// the stand-ins print. The example and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public static class Host {
		const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		/// <summary>
		/// Each Frame advances a fixed 1/30 s, scaled by timeScale for game time, whereas Unity's
		/// frame time follows the real frame rate.
		/// </summary>
		public const float FrameTime = 1f / 30f;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<GameObject> all = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static List<string> printed = new List<string>();
		static bool building;
		static string pendingScene;

		internal static float time, realtime, timeScale = 1f;
		internal static int frame;
		internal static bool mouseDown;
		internal static Vector3 mousePosition;
		internal static KeyCode keyDown = KeyCode.None;
		/// <summary>
		/// Seeded with 1 here and again on every Reset, so each run draws the same sequence of
		/// numbers.
		/// </summary>
		internal static System.Random random = new System.Random(1);

		public static string CurrentScene { get; private set; }

		public static IEnumerable<GameObject> SceneObjects {
			get { return all.Where(go => !go.isAsset && !go.destroyed).ToList(); }
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void Reset() {
			foreach (GameObject go in all.ToList()) {
				Kill(go);
			}
			coroutines = new List<Coroutine>();
			doomed = new List<(Object, float)>();
			contacts = new HashSet<(Collider2D, Collider2D)>();
			printed = new List<string>();
			time = realtime = 0f;
			timeScale = 1f;
			frame = 0;
			mouseDown = false;
			keyDown = KeyCode.None;
			random = new System.Random(1);
			CurrentScene = pendingScene = null;
			UnityEngine.Advertisements.Advertisement.isInitialized = false;
			PluginHost.Reset();
		}

		/// <summary>
		/// Kills every registered object, prefab assets included, before building, and holds Awake
		/// back while the build runs, then gives it to each active object.
		/// </summary>
		public static void LoadScene(string name) {
			foreach (GameObject go in all.ToList()) {
				Kill(go);
			}
			coroutines.Clear();
			doomed.Clear();
			contacts.Clear();
			building = true;
			try {
				scenes[name]();
			} finally {
				building = false;
			}
			CurrentScene = name;
			foreach (GameObject go in all.ToList()) {
				Awaken(go);
			}
		}

		public static GameObject Prefab(GameObject go) {
			MarkAsset(go);
			return go;
		}

		internal static void MarkAsset(GameObject go) {
			go.isAsset = true;
			foreach (Transform child in go.transform.children) {
				MarkAsset(child.gameObject);
			}
		}

		public static void Print(string line) { printed.Add(line); }

		public static List<string> TakePrinted() {
			List<string> lines = printed;
			printed = new List<string>();
			return lines;
		}

		public static bool Click(string name) {
			GameObject target = SceneObjects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
			if (target == null) {
				return false;
			}
			BoxCollider box = target.GetComponent<BoxCollider>();
			if (box != null && !box.enabled) {
				return false;
			}
			Send(target, "OnClick");
			Frame();
			return true;
		}

		public static void Tap(float x, float y) {
			mouseDown = true;
			mousePosition = new Vector3(x, y, 0f);
			Frame();
			mouseDown = false;
		}

		public static void Key(KeyCode key) {
			keyDown = key;
			Frame();
			keyDown = KeyCode.None;
		}

		public static void Pause() { SendAll("OnApplicationPause", true); }

		public static void Resume() { SendAll("OnApplicationPause", false); }

		static void SendAll(string message, object arg) {
			foreach (GameObject go in SceneObjects.Where(g => g.activeInHierarchy)) {
				Send(go, message, arg);
			}
			Frame();
		}

		public static void Wait(float seconds) {
			for (float passed = 0f; passed < seconds - 0.0001f; passed += FrameTime) {
				Frame();
			}
		}

		public static void Frame() {
			frame++;
			StepPhysics();
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour mb in live) {
				if (!mb.started && Runs(mb)) {
					mb.started = true;
					Call(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in live) {
				if (mb.started && Runs(mb)) {
					Call(mb, "Update");
				}
			}
			// Any yielded value other than an unfinished WWW resumes the coroutine one frame
			// later, and one started in this frame already took its first step inside
			// StartCoroutine.
			foreach (Coroutine co in coroutines.Where(c => c.startFrame < frame).ToList()) {
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) {
					coroutines.Remove(co);
				} else if (!(co.routine.Current is WWW www) || www.isDone) {
					Step(co);
				}
			}
			realtime += FrameTime;
			time += FrameTime * timeScale;
			foreach (var d in doomed.ToList()) {
				if (d.at <= time) {
					doomed.Remove(d);
					Kill(d.obj);
				}
			}
			if (pendingScene != null) {
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
		}

		internal static void LoadSceneAtEndOfFrame(string name) { pendingScene = name; }

		static List<MonoBehaviour> Live() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects) {
				list.AddRange(go.GetComponents<MonoBehaviour>());
			}
			return list;
		}

		static bool Runs(MonoBehaviour mb) {
			return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		internal static void Register(GameObject go) { all.Add(go); }

		internal static void Awaken(GameObject go) {
			if (building || go.isAsset || go.destroyed || !go.activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) {
				if (!mb.awoken) {
					mb.awoken = true;
					Call(mb, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToList()) {
				Awaken(child.gameObject);
			}
		}

		internal static MethodInfo FindMethod(Type type, string name) {
			if (!methods.TryGetValue((type, name), out MethodInfo found)) {
				for (Type t = type; found == null && t != null; t = t.BaseType) {
					found = t.GetMethods(AllInstance).FirstOrDefault(m => m.Name == name);
				}
				methods[(type, name)] = found;
			}
			return found;
		}

		static void Call(MonoBehaviour mb, string message, params object[] args) {
			MethodInfo m = FindMethod(mb.GetType(), message);
			if (m == null) {
				return;
			}
			try {
				m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Print("Exception: " + e.InnerException);
			}
		}

		/// <summary>
		/// Disabled behaviours are skipped, so trigger messages never reach them, unlike Unity,
		/// which sends trigger messages to disabled MonoBehaviours as well.
		/// </summary>
		internal static void Send(GameObject go, string message, params object[] args) {
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) {
				if (!mb.destroyed && mb.enabled) {
					Call(mb, message, args);
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine co = new Coroutine { owner = owner, routine = routine, startFrame = frame };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co) {
			try {
				if (!co.routine.MoveNext()) {
					coroutines.Remove(co);
				}
			} catch (Exception e) {
				coroutines.Remove(co);
				Print("Exception: " + e);
			}
		}

		internal static void DestroyLater(Object obj, float delay) {
			if (!ReferenceEquals(obj, null)) {
				doomed.Add((obj, time + delay));
			}
		}

		/// <summary>
		/// Sends no OnDisable or OnDestroy, unlike Unity.
		/// </summary>
		static void Kill(Object obj) {
			if (obj.destroyed) {
				return;
			}
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToList()) {
					Kill(child.gameObject);
				}
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
				go.destroyed = true;
				if (go.transform.parent != null) {
					go.transform.parent.children.Remove(go.transform);
				}
				all.Remove(go);
			} else if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		// Instantiate: copies the hierarchy, then the fields of each component; references that lead
		// inside the copied hierarchy point at the copy.
		internal static Object Clone(Object original, Vector3? position) {
			GameObject source = original is GameObject g ? g : ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, map);
			foreach (var pair in map.ToList()) {
				if (pair.Key is Component from) {
					CopyFields(from, pair.Value, from.GetType(), map);
				}
			}
			copy.name = source.name + "(Clone)";
			if (position.HasValue) {
				copy.transform.position = position.Value;
			}
			Awaken(copy);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map) {
			GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					Component twin = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.Attach(twin);
					map[c] = twin;
				}
			}
			foreach (Transform child in source.transform.children) {
				CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		/// <summary>
		/// Private fields are copied too unless marked NonSerialized, unlike Unity's Instantiate,
		/// which skips private fields lacking SerializeField; a Dictionary or other collection that
		/// is not a List stays shared with the original.
		/// </summary>
		static void CopyFields(object from, object to, Type type, Dictionary<object, object> map) {
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(AllInstance)) {
					if (!f.IsNotSerialized) {
						f.SetValue(to, Remap(f.GetValue(from), map));
					}
				}
			}
		}

		static object Remap(object value, Dictionary<object, object> map) {
			if (value == null || value is string || value is Delegate || value.GetType().IsValueType) {
				return value;
			}
			if (map.TryGetValue(value, out object mapped)) {
				return mapped;
			}
			if (value is Object) {
				return value;
			}
			if (value is Array array) {
				Array copy = (Array)array.Clone();
				map[value] = copy;
				for (int i = 0; i < copy.Length; i++) {
					copy.SetValue(Remap(array.GetValue(i), map), i);
				}
				return copy;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)Activator.CreateInstance(type);
				map[value] = list;
				foreach (object item in (IList)value) {
					list.Add(Remap(item, map));
				}
				return list;
			}
			if (type.IsSerializable && type.Namespace != "System" && !(value is IEnumerable)) {
				object copy = RuntimeHelpers.GetUninitializedObject(type);
				map[value] = copy;
				CopyFields(value, copy, type, map);
				return copy;
			}
			return value;
		}

		/// <summary>
		/// Pairs overlap by shape alone, with no isTrigger flag or Rigidbody2D needed for trigger
		/// messages as Unity requires, and bodies only move by velocity, with no gravity or
		/// collision response.
		/// </summary>
		static void StepPhysics() {
			List<Collider2D> colliders = new List<Collider2D>();
			foreach (GameObject go in SceneObjects.Where(g => g.activeInHierarchy)) {
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body != null) {
					go.transform.position += (Vector3)(body.velocity * (FrameTime * timeScale));
				}
				colliders.AddRange(go.GetComponents<Collider2D>().Where(c => c.enabled && !c.destroyed));
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j])) {
						now.Add((colliders[i], colliders[j]));
					}
				}
			}
			List<(Collider2D, Collider2D)> began = now.Where(p => !contacts.Contains(p)).ToList();
			List<(Collider2D, Collider2D)> ended = contacts.Where(p => !now.Contains(p) && Touchable(p.Item1) && Touchable(p.Item2)).ToList();
			contacts = now;
			foreach (var (a, b) in began) {
				Send(a.gameObject, "OnTriggerEnter2D", b);
				Send(b.gameObject, "OnTriggerEnter2D", a);
			}
			foreach (var (a, b) in ended) {
				Send(a.gameObject, "OnTriggerExit2D", b);
				Send(b.gameObject, "OnTriggerExit2D", a);
			}
		}

		static bool Touchable(Collider2D c) {
			return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;
		}
	}
}
