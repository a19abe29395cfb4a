// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and Coroutine. The player loop that drives them is Host (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int nextId;
		[NonSerialized] internal int id = ++nextId;
		[NonSerialized] internal bool destroyed;
		string m_name;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		/// <summary>
		/// Gives the bare name, whereas Unity appends the type in brackets.
		/// </summary>
		public override string ToString() { return name; }

		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original, null); }

		public static Object Instantiate(Object original) { return Host.Clone(original, null); }

		/// <summary>
		/// The rotation is ignored.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position); }

		public static void Destroy(Object obj) { Host.DestroyLater(obj, 0f); }

		public static void Destroy(Object obj, float t) { Host.DestroyLater(obj, t); }
	}

	public sealed class GameObject : Object {
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool active = true;
		[NonSerialized] internal bool isAsset;
		[NonSerialized] Transform m_transform;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			m_transform = new Transform();
			Attach(m_transform);
			Host.Register(this);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Neither state change sends OnEnable or OnDisable, which Unity would send.
		/// </summary>
		public void SetActive(bool value) {
			active = value;
			if (value) {
				Host.Awaken(this);
			}
		}

		internal void Attach(Component c) {
			c.go = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Host.Awaken(this);
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>() {
			List<T> list = new List<T>();
			foreach (Component c in components) {
				if (c is T t) {
					list.Add(t);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// A tag that was never defined just gives an empty array here, whereas Unity throws for an
		/// undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Host.SceneObjects) {
				if (go.tag == tag && go.activeInHierarchy) {
					list.Add(go);
				}
			}
			return list.ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}
	}

	public class Component : Object {
		[NonSerialized] internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }

		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T>();
				if (found != null) {
					return found;
				}
			}
			return default(T);
		}
	}

	public class Behaviour : Component {
		bool m_enabled = true;
		/// <summary>
		/// Setting enabled sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(string methodName) {
			return StartCoroutine((IEnumerator)Host.FindMethod(GetType(), methodName).Invoke(this, null));
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int startFrame;
	}

	public class Transform : Component {
		[NonSerialized] Transform m_parent;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Transform parent { get { return m_parent; } set { SetParent(value, true); } }

		public void SetParent(Transform newParent, bool worldPositionStays = true) {
			Vector3 world = position;
			if (m_parent != null) {
				m_parent.children.Remove(this);
			}
			m_parent = newParent;
			if (newParent != null) {
				newParent.children.Add(this);
				if (newParent.gameObject.isAsset) {
					Host.MarkAsset(gameObject);
				}
			}
			if (worldPositionStays) {
				position = world;
			}
		}

		/// <summary>
		/// Parent rotation and scale are ignored, so world position is just the sum of local
		/// positions up the chain, unlike Unity.
		/// </summary>
		public Vector3 position {
			get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = m_parent == null ? value : value - m_parent.position; }
		}

		public int childCount { get { return children.Count; } }
		public void DetachChildren() { foreach (Transform child in new List<Transform>(children)) child.parent = null; }
		public Transform GetChild(int index) { return children[index]; }

		public Transform FindChild(string name) {
			foreach (Transform child in children) {
				if (child.name == name) {
					return child;
				}
			}
			return null;
		}
	}
}
