// Part of the stand-in for the Unity engine: GameObject (components, active flags, tag, layer, Find, SendMessage).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsTemplate;          // a prefab asset: outside the scene, never awakened
		internal bool m_Deferred;            // made by a builder or Instantiate that has not finished yet: no callbacks
		internal string m_Scene;             // scene of a root object (children take their root's)
		internal string m_Tag = "Untagged";
		internal int m_Layer;
		string m_GoName;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			m_GoName = name;
			Engine.RegisterGameObject(this);
			m_Transform = (Transform)Engine.CreateComponent(this, typeof(Transform));
		}
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal override string GetNameInternal() { return m_GoName; }
		internal override void SetNameInternal(string value) { m_GoName = value; }

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (!m_ActiveSelf) return false;
				Transform p = m_Transform != null ? m_Transform.m_Parent : null;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}
		[Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value || m_Destroyed) return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			Engine.OnActivationChanged(this, was);
		}

		[Obsolete("gameObject.SetActiveRecursively() is obsolete. Use GameObject.SetActive(), which is now inherited by children.")]
		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in m_Transform.m_Children.ToArray()) t.gameObject.SetActiveRecursively(state);
			SetActive(state);
		}

		/// <summary>
		/// Any string is stored as the tag here, and null becomes "Untagged"; Unity throws a
		/// UnityException when the tag is not defined in its tag list.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value ?? "Untagged"; } }
		public bool CompareTag(string tag) { return m_Tag == tag; }
		/// <summary>
		/// The stub stores any int as the layer, while Unity accepts only layers 0 to 31 and
		/// reports an error for others.
		/// </summary>
		public int layer { get { return m_Layer; } set { m_Layer = value; } }

		/// <summary>The scene this object lives in (its root's).</summary>
		public SceneManagement.Scene scene { get { return SceneManagement.SceneManager.GetSceneByName(Engine.SceneOf(this)); } }

		// ---- components ----
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType) { return Engine.AddComponent(this, componentType); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && c.GetType().Name == type) return c;
			return null;
		}
		public Component[] GetComponents(Type type)
		{
			var list = new List<Component>();
			foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}
		public T[] GetComponents<T>() { return Engine.Cast<T>(GetComponents(typeof(T))); }
		public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return null;
			Component c = GetComponent(type);
			if (c != null) return c;
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				c = child.gameObject.GetComponentInChildren(type, includeInactive);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			var list = new List<Component>();
			CollectInChildren(type, includeInactive, list);
			return list.ToArray();
		}
		void CollectInChildren(Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
			foreach (Transform child in m_Transform.m_Children.ToArray()) child.gameObject.CollectInChildren(type, includeInactive, list);
		}
		public T[] GetComponentsInChildren<T>() { return Engine.Cast<T>(GetComponentsInChildren(typeof(T), false)); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Engine.Cast<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
		public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren<T>(false, results); }

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (!t.gameObject.activeInHierarchy) continue;
				Component c = t.gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
		// ---- messages ----
		public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, null, SendMessageOptions.RequireReceiver, 0); }
		public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, value, SendMessageOptions.RequireReceiver, 0); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.SendMessage(this, methodName, value, options, 0); }
		public void SendMessage(string methodName, SendMessageOptions options) { Engine.SendMessage(this, methodName, null, options, 0); }
		public void SendMessageUpwards(string methodName) { Engine.SendMessage(this, methodName, null, SendMessageOptions.RequireReceiver, 1); }
		public void SendMessageUpwards(string methodName, object value) { Engine.SendMessage(this, methodName, value, SendMessageOptions.RequireReceiver, 1); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { Engine.SendMessage(this, methodName, value, options, 1); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { Engine.SendMessage(this, methodName, null, options, 1); }
		public void BroadcastMessage(string methodName) { Engine.SendMessage(this, methodName, null, SendMessageOptions.RequireReceiver, 2); }
		public void BroadcastMessage(string methodName, object parameter) { Engine.SendMessage(this, methodName, parameter, SendMessageOptions.RequireReceiver, 2); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { Engine.SendMessage(this, methodName, parameter, options, 2); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { Engine.SendMessage(this, methodName, null, options, 2); }

		// ---- finding (active objects in the loaded scenes) ----
		public static GameObject Find(string name) { return Engine.FindGameObject(name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// An undefined tag gives null here (an empty array in FindGameObjectsWithTag), while Unity
		/// throws a UnityException for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.LiveObjects()) if (go.m_Tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects()) if (go.m_Tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}
	}
}
