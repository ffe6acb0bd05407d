// Stand-in for the Unity engine (not the engine): the host loop that runs the scripts' lifecycle
// (Awake, OnEnable, Start, Update, coroutines, OnGUI, OnDisable, OnDestroy), clicks, Instantiate
// and scene loading. The start (example/) and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		private const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		// 1x1 の透明な PNG
		private const string BLANK_PNG = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==";

		private static readonly List<GameObject> _objects = new List<GameObject>();
		private static readonly List<Object> _destroyQueue = new List<Object>();
		private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		private static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
		private static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
		public static bool quitRequested { get; internal set; }
		internal static string pendingLevel;
		internal static string pendingScreenshot;
		internal static Action pendingSignIn;

		//********** シーン **********
		public static void RegisterScene(string name, Action builder) { _scenes[name] = builder; }

		/// <summary>
		/// Destroys every object of the scene now and runs the builder registered under name.
		/// </summary>
		public static void LoadScene(string name)
		{
			// Every registered object is destroyed here, and awoken scripts get OnDisable and
			// OnDestroy. This is unlike Unity, where objects marked DontDestroyOnLoad survive a
			// scene load.
			foreach (var obj in _objects.ToList()) { DestroyObject(obj); }
			_objects.Clear();
			_coroutines.Clear();
			Application.loadedLevelName = name;
			if (_scenes.TryGetValue(name, out var builder)) {
				builder();
			} else {
				// An unregistered name still clears the scene and only logs, unlike Unity, which
				// logs an error and keeps the current scene.
				Debug.Log("Scene '" + name + "' is not registered: an empty scene is loaded");
			}
		}

		/// <summary>
		/// A prefab: an object kept outside the scene, with no messages and no clicks, until it is
		/// instantiated.
		/// </summary>
		public static GameObject Prefab(string name, Transform parent = null)
		{
			var obj = new GameObject(name) { isPrefab = true };
			_objects.Remove(obj);
			if (parent != null) { obj.transform.parent = parent; }
			return obj;
		}

		/// <summary>
		/// Sets a serialized field, public or private, as the scene file would.
		/// </summary>
		public static void Set(object target, string field, object value)
		{
			for (var type = target.GetType(); type != null; type = type.BaseType) {
				var info = type.GetField(field, ALL);
				if (info != null) { info.SetValue(target, value); return; }
			}
			throw new MissingFieldException(target.GetType().Name, field);
		}

		public static IEnumerable<GameObject> objects { get { return _objects.Where(IsLive).ToList(); } }

		//********** フレーム **********
		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; ++i) { RunFrame(); }
		}

		public static void RunFrame()
		{
			var behaviours = Behaviours();
			foreach (var b in behaviours) {
				if (b.awoken && !b.started && IsRunning(b)) {
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (var b in behaviours) {
				if (b.started && IsRunning(b)) { Send(b, "Update"); }
			}
			foreach (var routine in _coroutines.ToList()) { Step(routine); }
			foreach (var b in Behaviours()) {
				if (b.started && IsRunning(b)) { Send(b, "OnGUI"); }
			}
			EndFrame();
			Time.frameCount++;
		}

		private static void EndFrame()
		{
			while (_destroyQueue.Count > 0) {
				var obj = _destroyQueue[0];
				_destroyQueue.RemoveAt(0);
				DestroyObject(obj);
			}
			if (pendingScreenshot != null) {
				// Writes the fixed image in BLANK_PNG to the requested file, not the rendered
				// screen that Unity's screenshot call captures.
				File.WriteAllBytes(Path.Combine(Application.persistentDataPath, pendingScreenshot), Convert.FromBase64String(BLANK_PNG));
				pendingScreenshot = null;
			}
			if (pendingSignIn != null) {
				Action signIn = pendingSignIn;
				pendingSignIn = null;
				signIn();
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		/// <summary>
		/// Presses and releases the mouse at a world point: the nearest (lowest z) live object
		/// whose enabled collider holds the point gets OnMouseDown, then OnMouseUp.
		/// </summary>
		public static GameObject Click(Vector2 point)
		{
			var hit = objects
				.Where(o => o.GetComponent<Collider>() is Collider c && c.enabled && c.Contains(point))
				.OrderBy(o => o.transform.position.z)
				.FirstOrDefault();
			if (hit != null) {
				// Both messages go in the same call, whereas in Unity OnMouseDown and OnMouseUp
				// come on the frames the button goes down and up, with updates in between.
				SendAll(hit, "OnMouseDown");
				SendAll(hit, "OnMouseUp");
			}
			return hit;
		}

		//********** ライフサイクル **********
		internal static void Register(GameObject obj) { _objects.Add(obj); }

		internal static bool IsLive(GameObject obj)
		{
			if (obj.destroyed || !obj.activeInHierarchy) { return false; }
			for (var t = obj.transform; t != null; t = t.parent) {
				if (t.gameObject.isPrefab) { return false; }
			}
			return true;
		}

		private static bool IsRunning(MonoBehaviour b) { return !b.destroyed && b.enabled && IsLive(b.gameObject); }

		private static List<MonoBehaviour> Behaviours()
		{
			return _objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		internal static void Activate(MonoBehaviour b)
		{
			if (!IsLive(b.gameObject)) { return; }
			if (!b.awoken) {
				b.awoken = true;
				Send(b, "Awake");
			}
			if (IsRunning(b)) { Send(b, "OnEnable"); }
		}

		internal static void ChangeEnabled(MonoBehaviour b, bool value)
		{
			if (!b.awoken || !IsLive(b.gameObject)) { return; }
			Send(b, value ? "OnEnable" : "OnDisable");
		}

		internal static void ChangeActive(GameObject obj, bool value)
		{
			if (value && !IsLive(obj)) { return; }
			foreach (var b in Tree(obj).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) {
				if (value) {
					Activate(b);
				} else if (b.awoken && b.enabled) {
					Send(b, "OnDisable");
				}
			}
		}

		// 子も含めて、非アクティブな枝は辿らない
		private static List<GameObject> Tree(GameObject root)
		{
			var list = new List<GameObject> { root };
			foreach (Transform child in root.transform) {
				if (child.gameObject.activeSelf) { list.AddRange(Tree(child.gameObject)); }
			}
			return list;
		}

		internal static void SendAll(GameObject obj, string message)
		{
			foreach (var b in obj.components.OfType<MonoBehaviour>().ToList()) {
				if (IsRunning(b)) { Send(b, message); }
			}
		}

		/// <summary>
		/// Calls the message by name, private ones too. An exception is logged and the frame goes on.
		/// </summary>
		private static void Send(MonoBehaviour b, string message)
		{
			var method = FindMethod(b.GetType(), message);
			if (method == null) { return; }
			try {
				method.Invoke(b, null);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
		}

		private static MethodInfo FindMethod(Type type, string name)
		{
			if (_methods.TryGetValue((type, name), out var found)) { return found; }
			MethodInfo method = null;
			for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType) {
				method = t.GetMethods(ALL).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 0);
			}
			return _methods[(type, name)] = method;
		}

		//********** 破棄 **********
		internal static void QueueDestroy(Object obj)
		{
			if ((object)obj != null && !_destroyQueue.Contains(obj)) { _destroyQueue.Add(obj); }
		}

		private static void DestroyObject(Object obj)
		{
			if (obj.destroyed) { return; }
			if (obj is GameObject go) {
				foreach (Transform child in go.transform) { DestroyObject(child.gameObject); }
				foreach (var component in go.components.ToList()) { DestroyObject(component); }
				go.destroyed = true;
				go.transform.parent = null;
				_objects.Remove(go);
			} else if (obj is Component component) {
				if (component is MonoBehaviour b && b.awoken) {
					if (IsRunning(b)) { Send(b, "OnDisable"); }
					Send(b, "OnDestroy");
				}
				component.destroyed = true;
				if (!(component is Transform)) { component.gameObject.components.Remove(component); }
			} else {
				obj.destroyed = true;
			}
		}

		//********** コルーチン **********
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = owner, routine = routine, lastFrame = -1 };
			_coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		/// <summary>
		/// Runs a coroutine to its next yield, once a frame; a yielded WWW holds it until it is done.
		/// </summary>
		private static void Step(Coroutine coroutine)
		{
			if (coroutine.lastFrame == Time.frameCount) { return; }
			if (coroutine.owner.destroyed || !IsLive(coroutine.owner.gameObject)) {
				_coroutines.Remove(coroutine);
				return;
			}
			// Only an unfinished WWW holds a coroutine back. Any other yielded value,
			// WaitForSeconds included, resumes it on the next frame, unlike Unity, which waits out
			// the seconds.
			if (coroutine.routine.Current is WWW www && !www.isDone) { return; }
			coroutine.lastFrame = Time.frameCount;
			try {
				if (coroutine.routine.MoveNext()) { return; }
			} catch (Exception e) {
				Debug.LogError(e);
			}
			_coroutines.Remove(coroutine);
		}

		//********** 検索と複製 **********
		internal static GameObject Find(string name) { return objects.FirstOrDefault(o => o.name == name); }

		internal static Object FindObjectOfType(Type type)
		{
			return objects.SelectMany(o => o.components).FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		/// <summary>
		/// Clones the object with its children and components, copies their fields (serialized
		/// ones of scripts), points references into the original at the clone's own parts, then
		/// runs Awake and OnEnable.
		/// </summary>
		internal static Object Clone(Object original)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var root = CloneTree(source, null, map);
			root.name = source.name + "(Clone)";
			root.transform.position = source.transform.position;
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList()) {
				CopyFields(pair.Key, pair.Value, map);
			}
			root.isPrefab = false;
			if (IsLive(root)) {
				foreach (var b in Tree(root).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) { Activate(b); }
			}
			return map[original];
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			// 全部そろうまで Awake させない
			var copy = new GameObject(source.name) { isPrefab = parent == null };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.SetActive(source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (var component in source.components.Where(c => !(c is Transform))) {
				map[component] = copy.AddComponent(component.GetType());
			}
			foreach (Transform child in source.transform) { CloneTree(child.gameObject, copy.transform, map); }
			return copy;
		}

		private static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
		{
			for (var type = source.GetType(); type != typeof(Component); type = type.BaseType) {
				if (type == typeof(MonoBehaviour)) { continue; }
				bool engine = type.Assembly == typeof(Object).Assembly;
				foreach (var field in type.GetFields(ALL)) {
					bool serialized = field.IsPublic ? !field.IsNotSerialized : field.IsDefined(typeof(SerializeField));
					if (field.IsInitOnly || !(engine || serialized)) { continue; }
					field.SetValue(target, Remap(field.GetValue(source), map));
				}
			}
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object obj && map.TryGetValue(obj, out var mapped)) { return mapped; }
			if (value is Object[] array) {
				var copy = (Array)array.Clone();
				for (int i = 0; i < array.Length; ++i) { copy.SetValue(Remap(array[i], map), i); }
				return copy;
			}
			return value;
		}
	}
}
