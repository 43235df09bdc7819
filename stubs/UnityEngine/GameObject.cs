// Stand-in of Unity's engine: GameObject, its components, activation and the scene queries.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool selfActive = true, inScene;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool join)
		{
			this.name = name;
			Attach(new Transform());
			if (join)
				EngineHost.Join(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == selfActive)
				return;
			selfActive = value;
			if (!value)
				foreach (MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>(true))
					EngineHost.StopCoroutines(b);
			EngineHost.Refresh(this);
		}

		internal Component Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			// Awake and OnEnable come at once only while the host is live, else at the next Step,
			// unlike Unity.
			EngineHost.Refresh(this);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default;
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component c in components)
				if (c is T t)
					found.Add(t);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] found = GetComponentsInChildren<T>(includeInactive);
			return found.Length > 0 ? found[0] : default;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			found.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children.ToArray())
				Collect(child.gameObject, includeInactive, found);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent<T>() is T found)
					return found;
			return default;
		}

		public static GameObject Find(string name)
		{
			// A name with slashes is matched whole here, not as a path as in Unity.
			return EngineHost.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag gives null here, where Unity throws.
			return EngineHost.objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineHost.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		// Calls a message on every MonoBehaviour of this object, enabled or not.
		internal void SendToScripts(string message, object arg)
		{
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				EngineHost.Call(b, message, arg);
		}
	}
}
