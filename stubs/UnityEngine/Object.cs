// Stand-in for the Unity engine (not the engine itself): objects, components, the transform tree,
// messages by name and the frame loop that the host example drives through Engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			Engine.pendingDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject g = obj as GameObject ?? ((Component)obj).gameObject;
			g.kept = true;
		}

		/// <summary>Copies a prefab's objects and components with their public fields; fields that
		/// point inside the copied tree point at the copies.</summary>
		public static Object Instantiate(Object original)
		{
			// Unity also copies private serialized fields and adds "(Clone)" to the copied root's
			// name. This stub copies only public fields and keeps every name as it is.
			GameObject prefab = original as GameObject ?? ((Component)original).gameObject;
			var copies = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(prefab, null, copies);
			foreach (var pair in copies)
			{
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					object v = f.GetValue(pair.Key);
					Object inside;
					if (v is Object o && copies.TryGetValue(o, out inside)) v = inside;
					f.SetValue(pair.Value, v);
				}
			}
			Engine.Wake(copy);
			return original is GameObject ? copy : copies[original];
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject c = new GameObject(g.name);
			c.activeSelf = g.activeSelf;
			c.transform.parent = parent;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localScale = g.transform.localScale;
			copies[g] = c;
			copies[g.transform] = c.transform;
			foreach (Component comp in g.components)
			{
				if (comp is Transform) continue;
				Component cc = (Component)Activator.CreateInstance(comp.GetType());
				cc.gameObject = c;
				c.components.Add(cc);
				copies[comp] = cc;
			}
			foreach (Transform child in g.transform.children)
				CopyTree(child.gameObject, c.transform, copies);
			return c;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return this == o as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		internal bool asset;
		public bool activeSelf { get; internal set; }
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.all.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!asset && !Engine.loading && activeInHierarchy) Engine.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return null;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && !Engine.loading) Engine.Wake(this);
		}

		/// <summary>Calls the named method on each behaviour of this object, with the argument where
		/// the method takes one.</summary>
		public void SendMessage(string message, object arg = null)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed) Engine.Call(b, message, arg);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>The first on this object or below it, depth first; inactive ones only if asked.</summary>
		public T GetComponentInChildren<T>(bool includeInactive) where T : class
		{
			if (!includeInactive && !gameObject.activeInHierarchy) return null;
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild(i).GetComponentInChildren<T>(includeInactive);
			return found;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
	}

	/// <summary>
	/// This collider is empty, with no size or centre, unlike Unity's BoxCollider.
	/// </summary>
	public class BoxCollider : Component { }
}
