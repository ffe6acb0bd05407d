// Stand-in for the Unity engine (not the engine): objects, components and transforms, with only
// the members that the game's scripts call. Host.cs runs their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) { return aNull && bNull; }
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// 破棄はフレームの終わりに行われる
		public static void Destroy(Object obj) { Host.QueueDestroy(obj); }
		public static Object Instantiate(Object original) { return Host.Clone(original); }
		public static Object FindObjectOfType(Type type) { return Host.FindObjectOfType(type); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isPrefab;
		private bool _active = true;

		public Transform transform { get; private set; }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.Register(this);
		}

		public GameObject() : this("New Game Object") {}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour && Host.IsLive(this)) {
				Host.Activate(behaviour);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (var component in components) {
				if (component is T found && !component.destroyed) { return found; }
			}
			return default(T);
		}

		public void SetActive(bool value)
		{
			if (_active == value) { return; }
			bool was = activeInHierarchy;
			_active = value;
			if (was != activeInHierarchy) { Host.ChangeActive(this, value); }
		}

		public void SendMessage(string methodName) { Host.SendAll(this, methodName); }

		public static GameObject Find(string name) { return Host.Find(name); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		// Unity 4 のショートカット
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;

		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value) { return; }
				_enabled = value;
				if (this is MonoBehaviour behaviour) { Host.ChangeEnabled(behaviour, value); }
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int lastFrame;
	}

	/// <summary>
	/// Position and scale under a parent; rotation is kept but does not turn the children.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		private Transform _parent;
		private readonly List<Transform> _children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 position {
			// World position here is the parent's position plus localPosition, without the
			// parent's scale or rotation, unlike Unity, where the parent's scale and rotation
			// transform the local position.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Vector3 lossyScale {
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		// 親を変えてもワールド座標を保つ
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 world = position;
				if (_parent != null) { _parent._children.Remove(this); }
				_parent = value;
				if (_parent != null) { _parent._children.Add(this); }
				position = world;
			}
		}

		public int childCount { get { return _children.Count; } }

		public IEnumerator GetEnumerator() { return new List<Transform>(_children).GetEnumerator(); }
	}
}
