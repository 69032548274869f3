// A plain stand-in for the Unity engine: the frame driver, scenes, resources, saved preferences,
// time, input, the camera and the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// The stand-in's own frame driver, not a Unity API: the host runs frames here, and learns of
	/// each scene loaded so that it can build the objects the scene holds.
	/// </summary>
	public static class EngineHost
	{
		public static float step = 0.02f;
		public static Action<string> sceneLoaded;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int frameCount;
		static readonly Dictionary<string, int> buildIndex = new Dictionary<string, int>();

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>Start for new behaviours, then Update, then coroutines; game time moves on by step times Time.timeScale.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = step * Time.timeScale;
			Time.clock += Time.deltaTime;
			List<Behaviour> live = Live<Behaviour>().ToList();
			foreach (Behaviour b in live)
				if (b.Runs && !b.started) { b.started = true; b.Send("Start"); }
			foreach (Behaviour b in live)
				if (b.Runs) b.Send("Update");
			foreach (MonoBehaviour m in live.OfType<MonoBehaviour>())
				foreach (Coroutine c in m.coroutines.ToList())
					if (!m.gameObject.destroyed && m.gameObject.activeInHierarchy && !c.Step()) m.coroutines.Remove(c);
			Input.EndFrame();
		}

		internal static IEnumerable<T> Live<T>()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>();
		}

		// The objects of the scene being left are destroyed; a new name gets the next build index.
		internal static void Load(string name)
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			if (!buildIndex.ContainsKey(name)) buildIndex[name] = buildIndex.Count;
			Application.loadedLevelName = name;
			Application.loadedLevel = buildIndex[name];
			Debug.Log("Scene loaded: " + name);
			if (sceneLoaded != null) sceneLoaded(name);
		}

		/// <summary>Back to a new start: no scene, objects, assets added, preferences, input or records.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			buildIndex.Clear();
			sceneLoaded = null;
			Application.loadedLevelName = Application.openedURL = null;
			Application.loadedLevel = -1;
			Application.quitRequested = false;
			Resources.added.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1f;
			Time.clock = 0;
			Input.mousePosition = Vector3.zero;
			Input.EndFrame();
			AudioSource.played.Clear();
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; }
		/// <summary>The stand-in's own record of the last URL asked for, and of a quit.</summary>
		public static string openedURL { get; internal set; }
		public static bool quitRequested { get; internal set; }

		public static void LoadLevel(string name)
		{
			EngineHost.Load(name);
		}

		/// <summary>Every level is local, so every level is fully streamed.</summary>
		public static float GetStreamProgressForLevel(string levelName)
		{
			return 1f;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
			openedURL = url;
		}

		public static void Quit()
		{
			Debug.Log("Quit");
			quitRequested = true;
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> added = new Dictionary<string, Object>();

		/// <summary>The stand-in's own: the host puts an asset under a path; a GameObject leaves the scene and is a prefab.</summary>
		public static void Add(string path, Object asset)
		{
			GameObject prefab = asset as GameObject;
			if (prefab != null) EngineHost.objects.RemoveAll(prefab.Tree().Contains);
			added[path] = asset;
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		/// <summary>What the host added, else an audio clip from a file under the Resources folder of the build; null where nothing is there.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			if (added.TryGetValue(path, out asset)) return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!systemTypeInstance.IsAssignableFrom(typeof(AudioClip)) || !Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault();
			return file == null ? null : new AudioClip { name = Path.GetFileNameWithoutExtension(file) };
		}

		/// <summary>Frees nothing.</summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)clock; } }
		internal static double clock;
	}

	/// <summary>Pointer and keys as the host sets them; a press or release holds for the next frame only.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch touch;
		static bool mouseDown, mouseUp;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}

		public static Touch GetTouch(int index)
		{
			return touch;
		}

		/// <summary>The stand-in's own: the host presses the left button at a point, releases it, or presses a key.</summary>
		public static void PressMouse(Vector3 at)
		{
			mousePosition = at;
			mouseDown = true;
		}

		public static void ReleaseMouse()
		{
			mouseUp = true;
		}

		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
		}

		internal static void EndFrame()
		{
			mouseDown = mouseUp = false;
			keysDown.Clear();
		}
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	/// <summary>A camera at the origin, one world unit a pixel.</summary>
	public sealed class Camera : Object
	{
		public static readonly Camera main = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			EngineHost.Load(sceneName);
		}
	}
}
