// Stand-in for the Unity engine (UnityEngine): objects, components and the messages that Unity
// sends them. Nothing is drawn; PlayerLoop runs the frames that a host (player/) asks for.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o._destroyed;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && !this;
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		/// <summary>
		/// Gives the bare name; Unity's ToString appends the type, as in "name (Type)".
		/// </summary>
		public override string ToString()
		{
			return name;
		}

		public static Object FindObjectOfType(Type type)
		{
			return PlayerLoop.Live(type).FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return PlayerLoop.Live(typeof(T)).Cast<T>().ToArray();
		}

		/// <summary>
		/// Destruction here is immediate, with OnDisable and OnDestroy sent at once; Unity delays
		/// it to the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) PlayerLoop.DestroyTree(go);
			else if (obj is Component c) PlayerLoop.DestroyComponent(c);
			else if (obj) obj._destroyed = true;
		}

		/// <summary>
		/// A child's root is kept across loads here; Unity only accepts root objects and warns
		/// otherwise.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			go.transform.root.gameObject._keepOnLoad = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _activeSelf = true;
		internal bool _keepOnLoad;

		public Transform transform { get; }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			PlayerLoop._objects.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
			foreach (Type t in components) AddComponent(t);
		}

		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get { return _activeSelf && !_destroyed && (transform == null || transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == _activeSelf) return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			if (was != activeInHierarchy) PlayerLoop.ActiveChanged(this, !was);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c._gameObject = this;
			_components.Add(c);
			PlayerLoop._components.Add(c);
			if (activeInHierarchy) PlayerLoop.Activate(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>()
		{
			return _components.Where(c => !c._destroyed).OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			if (includeInactive || activeInHierarchy)
			{
				found.AddRange(_components.Where(c => !c._destroyed).OfType<T>());
				foreach (Transform child in transform._children) found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }
		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return _gameObject.GetComponentInChildren<T>(includeInactive); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> _children = new List<Transform>();
		Transform _parent;

		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value); }
		}

		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return _children.Count; } }
		public Transform GetChild(int index) { return _children[index]; }

		public void SetParent(Transform newParent)
		{
			bool was = gameObject.activeInHierarchy;
			if (_parent != null) _parent._children.Remove(this);
			_parent = newParent;
			if (_parent != null) _parent._children.Add(this);
			if (was != gameObject.activeInHierarchy) PlayerLoop.ActiveChanged(gameObject, !was);
		}

		/// <summary>
		/// Adds axis * angle to the Euler angles; Unity composes a quaternion rotation about the
		/// axis.
		/// </summary>
		public void Rotate(Vector3 axis, float angle)
		{
			localEulerAngles = localEulerAngles + axis * angle;
		}
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy) PlayerLoop.EnabledChanged(mb);
			}
		}

		public bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

		/// <summary>
		/// Takes the first live enabled camera; Unity wants a camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get { return PlayerLoop.Live(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled); }
		}
	}
}
