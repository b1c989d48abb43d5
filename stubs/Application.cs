// Stand-in for UnityEngine's Application, PlayerPrefs and Input: only what src/ calls. Prefs are kept in
// memory; the engine's frames fill the input.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName;

		// Ends the scene's objects but those kept, and has the host build the level's objects.
		public static void LoadLevel(string name)
		{
			foreach (GameObject o in Engine.objects)
				if (!o.kept)
				{
					o.destroyed = true;
					foreach (Component c in o.components) c.destroyed = true;
				}
			Engine.objects.RemoveAll(o => o.destroyed);
			loadedLevelName = name;
			if (Engine.scene_builder != null) Engine.scene_builder(name);
		}

		public static void Quit() { Engine.quit = true; }

		public static void OpenURL(string url) { Debug.Log("open " + url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		internal static HashSet<KeyCode> keys_down = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keys_down.Contains(key); }
	}
}
