// Stand-in for the Unity engine, not the engine: its objects, components and behaviours, with just
// enough of their lifecycle for the game's components to run in the frame loop that EngineHost drives.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;
		private string m_name;

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>
		/// A destroyed object compares equal to null, as in the engine.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.m_destroyed;
			bool bNull = ReferenceEquals(b, null) || b.m_destroyed;
			return (aNull || bNull) ? (aNull && bNull) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}

		public override bool Equals(object other)
		{
			return (other == null || other is Object) && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Destroyed at the end of the frame, or once the delay has passed in scaled time.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			EngineHost.DestroyLater(obj, t);
		}

		/// <summary>
		/// Copies a game object and its children into the scene; the copy is independent of the original.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			// The cast means only a game object can be copied: a component throws
			// InvalidCastException here, where Unity copies its game object and returns the
			// matching component.
			GameObject clone = EngineHost.Clone((GameObject)original);
			EngineHost.Activate(clone);
			return clone;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in EngineHost.SceneObjects())
			{
				foreach (Component component in go.m_components)
				{
					if (component is T match)
					{
						found.Add(match);
					}
				}
			}
			return found.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}

		internal Object CloneFields()
		{
			Object clone = (Object)MemberwiseClone();
			clone.m_destroyed = false;
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_asset;
		private bool m_active = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_asset = asset;
			transform = new RectTransform();
			transform.gameObject = this;
			m_components.Add(transform);
			if (!asset)
			{
				EngineHost.s_roots.Add(this);
			}
		}

		public string tag { get; set; } = "Untagged";

		public Transform transform { get; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return m_active; }
		}

		public bool activeInHierarchy
		{
			get { return m_active && !m_asset && !m_destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			m_active = value;
			if (!wasActive && activeInHierarchy)
			{
				EngineHost.Activate(this);
			}
			else if (wasActive && !activeInHierarchy)
			{
				EngineHost.Deactivate(this);
			}
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in m_components)
			{
				if (type.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T GetComponentInParent<T>()
		{
			for (Transform current = transform; current != null; current = current.parent)
			{
				// Inactive game objects are searched too, whereas Unity's default skips components
				// on inactive objects.
				T found = current.gameObject.GetComponent<T>();
				if (found != null)
				{
					return found;
				}
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			foreach (GameObject go in EngineHost.Tree(this, includeInactive))
			{
				foreach (Component component in go.m_components)
				{
					if (component is T match)
					{
						found.Add(match);
					}
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.m_type) == null)
				{
					AddComponent(required.m_type);
				}
			}

			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			EngineHost.Deserialize(component, 0);
			m_components.Add(component);
			if (activeInHierarchy)
			{
				EngineHost.Awaken(component);
			}
			return component;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in EngineHost.SceneObjects())
			{
				if (go.name == name)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in EngineHost.SceneObjects())
			{
				if (go.tag == tag)
				{
					return go;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>()
		{
			return gameObject.GetComponentInParent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public class Behaviour : Component
	{
		private bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value)
				{
					return;
				}
				m_enabled = value;
				if (gameObject != null && gameObject.activeInHierarchy && this is MonoBehaviour behaviour && behaviour.m_awoken)
				{
					EngineHost.Send(behaviour, value ? "OnEnable" : "OnDisable");
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_enabled && !m_destroyed && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;

		/// <summary>
		/// Runs the routine at once up to its first yield; the frame loop resumes it after that.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine { m_owner = this, m_routine = routine };
			EngineHost.s_coroutines.Add(coroutine);
			EngineHost.Advance(coroutine);
			return coroutine;
		}

		public void StopAllCoroutines()
		{
			EngineHost.s_coroutines.RemoveAll(coroutine => coroutine.m_owner == (object)this);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal object m_wait;
		internal int m_frame;
		internal float m_since;
		internal bool m_done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}
}
