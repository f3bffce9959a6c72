// Stand-in for the Unity engine's player loop: scenes the host registers, Awake/Start/Update,
// destruction and level loads at the end of a frame. The host example calls Frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static bool loading;
		internal static string pendingLevel;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>What a stand-in service finishes at the start of the next frame.</summary>
		public static List<Action> later = new List<Action>();
		public static float step = 1 / 30f;
		public static string loadedLevel;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Forgets every object and all host state, as a new start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject g in all.ToArray()) Kill(g);
			pendingDestroy.Clear();
			later.Clear();
			scenes.Clear();
			pendingLevel = loadedLevel = null;
			Time.time = 0;
			Input.Clear();
			PlayerPrefs.values.Clear();
			Resources.assets.Clear();
		}

		/// <summary>Takes the object out of the scene: a prefab or asset that is never updated.</summary>
		public static GameObject Asset(GameObject g)
		{
			g.asset = true;
			all.Remove(g);
			return g;
		}

		public static IEnumerable<GameObject> Objects()
		{
			return all.ToArray();
		}

		public static void Frame()
		{
			Time.deltaTime = step;
			Time.time += step;
			foreach (Action a in later.ToArray())
			{
				later.Remove(a);
				a();
			}
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject g in all.ToArray())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour b) live.Add(b);
			foreach (MonoBehaviour b in live)
				if (!b.started && Runs(b))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			foreach (MonoBehaviour b in live)
				if (b.started && Runs(b)) Call(b, "Update", null);
			Input.Clear();
			foreach (Object o in pendingDestroy.ToArray()) Kill(o);
			pendingDestroy.Clear();
			if (pendingLevel != null) Load();
		}

		static void Load()
		{
			loadedLevel = pendingLevel;
			pendingLevel = null;
			foreach (GameObject g in all.ToArray())
				if (!Kept(g)) Kill(g);
			loading = true;
			scenes[loadedLevel]();
			loading = false;
			foreach (GameObject g in all.ToArray())
				if (g.transform.parent == null) Wake(g);
			SendToAll("OnLevelWasLoaded", null);
		}

		static bool Kept(GameObject g)
		{
			return g.kept || (g.transform.parent != null && Kept(g.transform.parent.gameObject));
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy;
		}

		/// <summary>Sends the message to every behaviour on an active object, as the engine sends
		/// OnApplicationPause and OnApplicationQuit.</summary>
		public static void SendToAll(string message, object arg)
		{
			foreach (GameObject g in all.ToArray())
				if (!g.destroyed && g.activeInHierarchy) g.SendMessage(message, arg);
		}

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour b && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
		}

		internal static void Wake(GameObject g)
		{
			if (g.asset || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) Awake(c);
			foreach (Transform child in g.transform.children.ToArray()) Wake(child.gameObject);
		}

		static void Kill(Object o)
		{
			if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject g = (GameObject)o;
			foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
			foreach (Component comp in g.components) comp.destroyed = true;
			g.destroyed = true;
			all.Remove(g);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		/// <summary>Calls a message by name, as the engine does: a method of that name on the
		/// behaviour's class or a base, private or not; an exception is printed and play goes on.</summary>
		internal static void Call(MonoBehaviour b, string name, object arg)
		{
			string key = b.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				methods[key] = m;
			}
			if (m == null) return;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("Exception: " + e.InnerException);
			}
		}
	}
}
