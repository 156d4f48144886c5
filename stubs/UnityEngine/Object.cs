// Plain stand-in of the Unity engine's objects and components (a host program that can't be had
// here): GameObjects with components, children by name, destruction and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.destroyed) return;
				go.destroyed = true;
				foreach (Transform child in go.transform.children.ToList()) Destroy(child.gameObject);
				foreach (Component c in go.components.ToList()) Destroy(c);
				Engine.objects.Remove(go);
				return;
			}
			Component component = obj as Component;
			if (component != null && component.gameObject.components.Remove(component) && component is MonoBehaviour)
			{
				Engine.coroutines.RemoveAll(c => c.owner == component);
				Engine.Call(component, "OnDestroy", null);
			}
		}

		public static Object Instantiate(Object original)
		{
			return new GameObject(original.name + "(Clone)");
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		internal bool kept;

		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true) { }

		/// <summary>An object outside the scene (a prefab) is not listed, found or destroyed by loads.</summary>
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene) Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Awake runs at once, Start before the component's first frame.</summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null)
			{
				Engine.notStarted.Add(m);
				Engine.Call(m, "Awake", null);
			}
			return c;
		}

		/// <summary>
		/// Scenes are not written, so an engine component that a scene would carry is made on first
		/// request; a script component is only found.
		/// </summary>
		public T GetComponent<T>() where T : Component
		{
			T found = components.OfType<T>().FirstOrDefault();
			if (found != null || typeof(MonoBehaviour).IsAssignableFrom(typeof(T))) return found;
			return AddComponent<T>();
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) Engine.Call(m, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine at once up to its first yield, then once a frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this, waitUntil = Engine.time };
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Engine.coroutines.RemoveAll(c => c.routine == routine);
		}
	}

	public class Transform : Component
	{
		private Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position { get; set; }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>The named child the scene would carry, made on first request.</summary>
		public Transform FindChild(string name)
		{
			Transform child = children.FirstOrDefault(c => c.name == name);
			if (child == null)
			{
				child = new GameObject(name).transform;
				child.parent = this;
			}
			return child;
		}
	}
}
