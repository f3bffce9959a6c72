// Stand-in for the Unity engine's runtime services: the host sets the platform, screen, network,
// language and input; time advances with Engine.Frame; prefs and resources live in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { Chinese, English }
	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static List<Touch> touches = new List<Touch>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		/// <summary>Keys and touches last one frame.</summary>
		internal static void Clear()
		{
			touches.Clear();
			keysDown.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values = new Dictionary<string, string>();
		public static string GetString(string key)
		{
			string v;
			return values.TryGetValue(key, out v) ? v : "";
		}
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Resources
	{
		public static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path)
		{
			Object o;
			return assets.TryGetValue(path, out o) ? o : null;
		}
	}

	/// <summary>An orthographic camera at the world's origin, one world unit from the centre of the
	/// screen to its top.</summary>
	public class Camera : Component
	{
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float half = Screen.height / 2f;
			return new Vector3((p.x - Screen.width / 2f) / half, (p.y - half) / half, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float half = Screen.height / 2f;
			return new Vector3(p.x * half + Screen.width / 2f, p.y * half + half, p.z);
		}
	}

	/// <summary>A sound: a name and no samples.</summary>
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Plays nothing aloud: it prints what it starts.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;

		public void Play()
		{
			if (clip != null) Console.WriteLine("Audio: play " + clip.name + (loop ? " (loop)" : "") + (mute ? " (muted)" : ""));
		}

		public void PlayOneShot(AudioClip one)
		{
			if (one != null) Console.WriteLine("Audio: play " + one.name + " over" + (clip != null ? " " + clip.name : " nothing"));
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }
}
