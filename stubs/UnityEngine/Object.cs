// Stand-in for the game engine (Unity 4/5 era): scene objects, components and their lifecycle.
// Plain replacement written for this project; the frame loop itself is in EnginePlayer.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string m_name = "";
		internal bool m_destroyed;
		internal bool m_destroyPending;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.m_destroyed;
			bool bNull = (object)b == null || b.m_destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && m_destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal Object CloneShallow() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj) { EnginePlayer.Destroy(obj, false); }
		public static void DestroyImmediate(Object obj) { EnginePlayer.Destroy(obj, true); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null) go.transform.root.gameObject.m_keep = true;
		}
		public static Object Instantiate(Object original) { return EnginePlayer.Clone(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = EnginePlayer.Clone(original);
			Transform t = o is Component ? ((Component)o).transform : ((GameObject)o).transform;
			t.localPosition = position;
			t.localRotation = rotation;
			return o;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in EnginePlayer.SceneObjects()) {
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) { found.Add(go); continue; }
				foreach (Component c in go.m_components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			// The array is of the type asked for, as the engine's is, so callers may cast it.
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;
		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		private bool m_enabled = true;
		public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;

		public Coroutine StartCoroutine(IEnumerator routine) { return EnginePlayer.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { EnginePlayer.StopCoroutines(this); }
		public void Invoke(string methodName, float time) { EnginePlayer.Invoke(this, methodName, time); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_isAsset;
		internal bool m_keep;
		private Transform m_transform;

		public string tag = "Untagged";
		public int layer { get; set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_isAsset = asset;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			EnginePlayer.Register(this);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy
		{
			get {
				if (m_destroyed || transform.root.gameObject.m_isAsset) return false;
				for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.m_activeSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			m_activeSelf = value;
			bool now = activeInHierarchy;
			if (!was && now) EnginePlayer.AwakeTree(this);
			if (was && !now) foreach (MonoBehaviour b in GetComponentsInChildrenAll<MonoBehaviour>()) EnginePlayer.StopCoroutines(b);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in m_components) if (c is T && !c.m_destroyed) return (T)c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in m_components) if (c is T && !c.m_destroyed) list.Add((T)c);
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (T c in GetComponentsInChildrenAll<T>()) if (c.gameObject.activeInHierarchy) list.Add(c);
			return list.ToArray();
		}
		internal List<T> GetComponentsInChildrenAll<T>() where T : Component
		{
			List<T> list = new List<T>();
			list.AddRange(GetComponents<T>());
			foreach (Transform child in transform.m_children) list.AddRange(child.gameObject.GetComponentsInChildrenAll<T>());
			return list;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = this;
			m_components.Add(c);
			if (activeInHierarchy && c is MonoBehaviour) EnginePlayer.Awake((MonoBehaviour)c);
			return c;
		}

		public void SendMessage(string methodName) { EnginePlayer.SendMessage(this, methodName, null, false); }
		public void SendMessage(string methodName, object value) { EnginePlayer.SendMessage(this, methodName, value, true); }

		/// <summary>
		/// The name is compared whole, so a path such as a/b finds nothing here unless an object
		/// has that exact name, whereas Unity's GameObject.Find walks the hierarchy along the
		/// slashes.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in EnginePlayer.SceneObjects()) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		/// <summary>
		/// A tag that was never defined just gives an empty array in this stub, unlike Unity, which
		/// throws for an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in EnginePlayer.SceneObjects()) if (go.tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> m_children = new List<Transform>();
		private Transform m_parent;

		private Vector3 m_localScale = Vector3.one;
		private Quaternion m_localRotation = Quaternion.identity;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

		public Transform parent
		{
			get { return m_parent; }
			// Only the child lists change and the local position, rotation and scale are kept, so
			// the world pose moves with the new parent; Unity's parent setter keeps the world pose
			// instead.
			set {
				if (m_parent != null) m_parent.m_children.Remove(this);
				m_parent = value;
				if (value != null) value.m_children.Add(this);
			}
		}
		public Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
		public Transform GetChild(int index) { return m_children[index]; }

		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.m_children) if (c.name == part && !c.m_destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public IEnumerator GetEnumerator() { return new List<Transform>(m_children).GetEnumerator(); }
	}
}
