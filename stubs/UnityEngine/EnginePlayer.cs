// Stand-in for the game engine's player loop: the host (example/ or tests/) drives it.
// It keeps the live objects, runs Awake/Start/Update/OnGUI, coroutines, Invoke, Destroy at the
// end of the frame, scene loads through builders the host registers, and simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour m_owner;
		internal Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal object m_wait;
		internal float m_resumeAt;
		internal int m_frame;
		internal bool m_done;
	}

	public static class EnginePlayer
	{
		/// <summary>
		/// Every frame advances time by this fixed step, unlike Unity, where deltaTime is the
		/// measured frame time.
		/// </summary>
		public static float g_deltaTime = 1f / 30f;
		public static RuntimePlatform g_platform = RuntimePlatform.Android;
		public static string g_dataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dorvanex-player", "Data");
		public static List<string> g_log = new List<string>();
		public static bool g_echo = true;

		internal static float g_time;
		internal static int g_frame;
		internal static string g_levelName = "";
		private static int g_levelIndex;
		private static string g_pendingLevel;
		private static bool g_inFrame;
		private static List<GameObject> g_objects = new List<GameObject>();
		private static List<Object> g_destroyQueue = new List<Object>();
		private static List<Coroutine> g_coroutines = new List<Coroutine>();
		private static List<KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>> g_invokes = new List<KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>>();
		private static List<string[]> g_messages = new List<string[]>();
		private static Dictionary<string, Action> g_sceneBuilders = new Dictionary<string, Action>();
		internal static Dictionary<string, Object> g_resources = new Dictionary<string, Object>();

		// ---- host API ----
		public static void Log(string text)
		{
			lock (g_log) g_log.Add(text);
			if (g_echo) Console.WriteLine(text);
		}

		public static void RegisterScene(string name, Action builder) { g_sceneBuilders[name] = builder; }
		public static void RegisterResource(string path, Object asset) { g_resources[path] = asset; }

		/// <summary>A prefab: an object that is no part of the scene until it is instantiated.</summary>
		public static GameObject NewPrefab(string name) { return new GameObject(name, true); }

		/// <summary>Ends every object, kept or not, and clears the loop (a fresh player).</summary>
		public static void Reset()
		{
			foreach (GameObject go in new List<GameObject>(g_objects)) if (go.transform.parent == null) Destroy(go, true);
			g_objects.Clear(); g_destroyQueue.Clear(); g_coroutines.Clear(); g_invokes.Clear(); g_messages.Clear();
			g_sceneBuilders.Clear(); g_resources.Clear(); GUI.g_drawn.Clear(); GUI.g_pending.Clear();
			g_time = 0; g_frame = 0; g_levelName = ""; g_levelIndex = 0; g_pendingLevel = null;
			lock (g_log) g_log.Clear();
			PlayerPrefs.g_prefs.Clear();
			AudioSettings.outputSampleRate = 44100;
		}

		public static void RunFrames(int count) { for (int i = 0; i < count; i++) Frame(); }

		/// <summary>Runs frames until the condition holds or the wall-clock limit passes.</summary>
		public static bool RunUntil(Func<bool> condition, float seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition()) {
				if (DateTime.Now > end) return false;
				Frame();
				System.Threading.Thread.Sleep(1);
			}
			return true;
		}

		/// <summary>Hands mixed samples to OnAudioFilterRead on the object of the first enabled AudioListener.</summary>
		public static bool FeedAudio(float[] data, int channels)
		{
			foreach (GameObject go in SceneObjects()) {
				AudioListener al = go.GetComponent<AudioListener>();
				if (al == null || !al.enabled || !go.activeInHierarchy) continue;
				foreach (Component c in go.m_components.ToArray()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || !b.enabled || b.m_destroyed) continue;
					MethodInfo m = FindMethod(b.GetType(), "OnAudioFilterRead", 2);
					if (m != null) Call(b, m, new object[] { data, channels });
				}
				return true;
			}
			return false;
		}

		/// <summary>What the Java side's UnitySendMessage does: delivered on the main thread at the next frame.</summary>
		public static void QueueMessage(string objectName, string method, string arg)
		{
			lock (g_messages) g_messages.Add(new string[] { objectName, method, arg });
		}

		// ---- frame loop ----
		public static void Frame()
		{
			g_inFrame = true;
			g_frame++;
			g_time += g_deltaTime;
			List<string[]> messages;
			lock (g_messages) { messages = new List<string[]>(g_messages); g_messages.Clear(); }
			foreach (string[] m in messages) {
				GameObject go = GameObject.Find(m[0]);
				if (go != null) SendMessage(go, m[1], m[2], true);
			}
			List<MonoBehaviour> live = Behaviours();
			foreach (MonoBehaviour b in live) {
				if (Runs(b) && !b.m_started) { b.m_started = true; CallByName(b, "Start"); }
			}
			foreach (MonoBehaviour b in live) if (Runs(b) && b.m_started) CallByName(b, "Update");
			// The engine's own components: legacy animations advance after the scripts' Update.
			foreach (GameObject go in SceneObjects()) if (go.activeInHierarchy) foreach (Animation a in go.GetComponents<Animation>()) if (a.enabled) a.Update();
			foreach (var inv in new List<KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>>(g_invokes)) {
				if (inv.Key > g_time + 0.0001f) continue;
				g_invokes.Remove(inv);
				if (inv.Value.Key != null) CallByName(inv.Value.Key, inv.Value.Value);
			}
			// Coroutines resume here, after animations have advanced, and no LateUpdate follows.
			// In Unity, coroutines resume before the internal animation update, and LateUpdate
			// comes after it.
			foreach (Coroutine co in new List<Coroutine>(g_coroutines)) {
				if (co.m_done || co.m_frame == g_frame) continue;
				if (co.m_owner == null || !co.m_owner.gameObject.activeInHierarchy) { co.m_done = true; continue; }
				if (Ready(co)) Step(co);
			}
			g_coroutines.RemoveAll(delegate(Coroutine c) { return c.m_done; });
			GUI.g_drawn.Clear();
			// OnGUI is called once per frame in this stub, unlike Unity, which calls it at least
			// twice per frame, for layout and repaint, plus once per input event.
			foreach (MonoBehaviour b in Behaviours()) if (Runs(b) && b.m_started) CallByName(b, "OnGUI");
			EndOfFrame();
			g_inFrame = false;
			if (g_pendingLevel != null) { string level = g_pendingLevel; g_pendingLevel = null; LoadLevel(level); }
		}

		private static bool Runs(MonoBehaviour b)
		{
			return b.enabled && !b.m_destroyed && !b.m_destroyPending && b.gameObject.activeInHierarchy;
		}

		private static void EndOfFrame()
		{
			while (g_destroyQueue.Count > 0) {
				List<Object> queue = new List<Object>(g_destroyQueue);
				g_destroyQueue.Clear();
				foreach (Object o in queue) DestroyNow(o);
			}
		}

		// ---- registry ----
		internal static void Register(GameObject go) { g_objects.Add(go); }
		internal static List<GameObject> SceneObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in g_objects) if (!go.m_destroyed && !go.transform.root.gameObject.m_isAsset) list.Add(go);
			return list;
		}
		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects())
				foreach (Component c in go.m_components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (b.m_awoken) return;
			b.m_awoken = true;
			CallByName(b, "Awake");
		}
		internal static void AwakeTree(GameObject go)
		{
			foreach (MonoBehaviour b in go.GetComponentsInChildrenAll<MonoBehaviour>())
				if (b.gameObject.activeInHierarchy) Awake(b);
		}

		// ---- destroy ----
		internal static void Destroy(Object obj, bool immediate)
		{
			if (obj == null) return;
			if (immediate) { DestroyNow(obj); return; }
			obj.m_destroyPending = true;
			if (obj is GameObject) foreach (Component c in ((GameObject)obj).GetComponentsInChildrenAll<Component>()) c.m_destroyPending = true;
			g_destroyQueue.Add(obj);
		}

		private static void DestroyNow(Object obj)
		{
			if (obj.m_destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null) {
				foreach (Transform child in new List<Transform>(go.transform.m_children)) DestroyNow(child.gameObject);
				foreach (Component c in new List<Component>(go.m_components)) DestroyNow(c);
				go.transform.parent = null;
				go.m_destroyed = true;
				g_objects.Remove(go);
				return;
			}
			Component comp = obj as Component;
			if (comp == null) { obj.m_destroyed = true; return; }	// an asset (a texture): no object holds it
			// A Transform on a live object is skipped without any message, unlike Unity, which
			// logs an error that a Transform cannot be destroyed.
			if (comp is Transform && !comp.gameObject.m_destroyed && !comp.gameObject.m_destroyPending) return;
			MonoBehaviour b = comp as MonoBehaviour;
			if (b != null && b.m_awoken) CallByName(b, "OnDestroy");
			comp.m_destroyed = true;
			comp.gameObject.m_components.Remove(comp);
			if (b != null) StopCoroutines(b);
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.m_owner = owner;
			co.m_stack.Push(routine);
			co.m_frame = g_frame;
			g_coroutines.Add(co);
			Step(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in g_coroutines) if (ReferenceEquals(co.m_owner, owner)) co.m_done = true;
		}
		private static bool Ready(Coroutine co)
		{
			object w = co.m_wait;
			if (w is WaitForSeconds) return g_time + 0.0001f >= co.m_resumeAt;
			if (w is Coroutine) return ((Coroutine)w).m_done;
			if (w is WWW) return ((WWW)w).isDone;
			// Any other yielded value, such as null or a WaitForEndOfFrame, resumes on the next
			// frame. In Unity, WaitForEndOfFrame resumes later in the same frame.
			return true;
		}
		private static void Step(Coroutine co)
		{
			co.m_frame = g_frame;
			while (true) {
				IEnumerator top = co.m_stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogException(e); co.m_done = true; return; }
				if (!more) {
					co.m_stack.Pop();
					if (co.m_stack.Count == 0) { co.m_done = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.m_stack.Push((IEnumerator)y); continue; }
				co.m_wait = y;
				if (y is WaitForSeconds) co.m_resumeAt = g_time + ((WaitForSeconds)y).m_seconds;
				return;
			}
		}
		internal static void Invoke(MonoBehaviour owner, string method, float time)
		{
			g_invokes.Add(new KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>(g_time + time, new KeyValuePair<MonoBehaviour, string>(owner, method)));
		}

		// ---- messages ----
		internal static void SendMessage(GameObject go, string method, object value, bool hasValue)
		{
			if (!go.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in go.m_components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.m_destroyed) continue;
				MethodInfo m = FindMethod(b.GetType(), method, hasValue ? 1 : 0);
				if (m == null && hasValue) m = FindMethod(b.GetType(), method, 0);
				if (m == null) continue;
				received = true;
				Call(b, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
			if (!received) Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		internal static void CallByName(MonoBehaviour b, string method)
		{
			MethodInfo m = FindMethod(b.GetType(), method, 0);
			if (m != null) Call(b, m, null);
		}
		private static void Call(object target, MethodInfo m, object[] args)
		{
			try {
				object r = m.Invoke(target, args);
				if (r is IEnumerator && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, (IEnumerator)r);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (ArgumentException e) { LogException(e); }
		}
		private static Dictionary<string, MethodInfo> g_methodCache = new Dictionary<string, MethodInfo>();
		private static MethodInfo FindMethod(Type type, string name, int paramCount)
		{
			string key = type.FullName + "." + name + "/" + paramCount;
			MethodInfo found;
			if (g_methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == paramCount) { found = m; break; }
			g_methodCache[key] = found;
			return found;
		}
		internal static void LogException(Exception e) { Log("Exception: " + e); }

		// ---- scenes ----
		internal static void LoadLevel(string name)
		{
			if (g_inFrame) { g_pendingLevel = name; return; }
			foreach (GameObject go in SceneObjects()) if (go.transform.parent == null && !go.m_keep) DestroyNow(go);
			g_levelName = name;
			g_levelIndex++;
			Log("[engine] LoadLevel " + name);
			Action builder;
			if (g_sceneBuilders.TryGetValue(name, out builder)) builder();
			foreach (MonoBehaviour b in Behaviours()) {
				MethodInfo m = FindMethod(b.GetType(), "OnLevelWasLoaded", 1);
				// Passes a count of loads, 1 for the first after a Reset, unlike Unity, which
				// passes the loaded scene's build index.
				if (m != null && Runs(b)) Call(b, m, new object[] { g_levelIndex });
			}
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(new RefComparer());
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) if (pair.Value is Component && !(pair.Value is Transform)) Remap((Component)pair.Value, map);
			if (copy.activeInHierarchy) AwakeTree(copy);
			return map[original];
		}
		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, false);
			go.m_activeSelf = false;
			go.tag = source.tag;
			go.layer = source.layer;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.m_components) {
				if (c is Transform) continue;
				Component cc = (Component)c.CloneShallow();
				if (cc is Animation) ((Animation)cc).OwnStates();
				cc.m_gameObject = go;
				cc.m_destroyPending = false;
				MonoBehaviour b = cc as MonoBehaviour;
				if (b != null) { b.m_awoken = false; b.m_started = false; }
				go.m_components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.m_children) CloneTree(child.gameObject, go.transform, map);
			go.m_activeSelf = source.m_activeSelf;
			return go;
		}
		private static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType) {
				if (t.Assembly == typeof(Object).Assembly && t.Namespace == "UnityEngine") break;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(c);
					if (v is Object) { Object mapped; if (map.TryGetValue((Object)v, out mapped)) f.SetValue(c, mapped); }
					// Lists and arrays are the clone's own, as the engine's serialized copy gives.
					else if (v is Array) {
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++) { Object e = a.GetValue(i) as Object; Object mapped; if ((object)e != null && map.TryGetValue(e, out mapped)) a.SetValue(mapped, i); }
						f.SetValue(c, a);
					}
					else if (v is IList && v.GetType().IsGenericType) {
						IList l = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in (IList)v) { Object mapped; l.Add((e is Object) && map.TryGetValue((Object)e, out mapped) ? mapped : e); }
						f.SetValue(c, l);
					}
				}
			}
		}
		private class RefComparer : IEqualityComparer<Object>
		{
			public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}
	}
}
