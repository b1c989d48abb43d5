// Stand-in for the Unity engine's own loop, which the scripts never call: the current scene's objects,
// frames that start and update the active scripts and advance coroutines and clips, game time, the input
// of a frame (mouse, touches, keys) and a clean start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		// The host builds a scene's objects when Application.LoadLevel loads it.
		public static Action<string> scene_builder;
		public static int frame_count;
		public static bool quit;

		class routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resume_at;
			public int frame;
		}

		static List<routine> routines = new List<routine>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		// Start once, then Update, on each active script, found by name; then the coroutines that are due.
		public static void frame(float seconds = 0.02f)
		{
			frame_count++;
			Time.time += seconds * Time.timeScale;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject o in objects)
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
			foreach (MonoBehaviour s in scripts)
				if (started.Add(s)) call(s, "Start");
			foreach (MonoBehaviour s in scripts) call(s, "Update");
			foreach (routine r in routines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame < frame_count && Time.time >= r.resume_at) step(r);
			}
			Input.touches = new Touch[0];
			Input.keys_down.Clear();
		}

		// Frames until that much time has passed; game time stands still meanwhile while timeScale is 0.
		public static void wait(float seconds)
		{
			for (int frames = (int)Math.Ceiling(seconds / 0.02f - 0.001f); frames > 0; frames--) frame();
		}

		// The mouse enters the object, is released on it and leaves it; then a frame.
		public static void click(GameObject o)
		{
			foreach (string message in new[] { "OnMouseEnter", "OnMouseUp", "OnMouseExit" })
				if (o) o.SendMessage(message);
			frame();
		}

		// A finger in this phase at the centre of the object's screen rectangle, for one frame.
		public static void touch(GameObject o, TouchPhase phase)
		{
			GUITexture g = o.GetComponent<GUITexture>();
			Rect r = g ? g.pixelInset : new Rect();
			Input.touches = new[] { new Touch { phase = phase, position = new Vector2(r.x + r.width / 2, r.y + r.height / 2) } };
			frame();
		}

		// The key goes down for one frame.
		public static void key(KeyCode k)
		{
			Input.keys_down.Add(k);
			frame();
		}

		// No scene, no prefs, no input, time running, on desktop.
		public static void reset()
		{
			objects.Clear();
			routines.Clear();
			started.Clear();
			PlayerPrefs.DeleteAll();
			Input.touches = new Touch[0];
			Input.keys_down.Clear();
			Time.timeScale = 1;
			Time.time = 0;
			frame_count = 0;
			quit = false;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevelName = null;
		}

		internal static void call(Component c, string method)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (c is MonoBehaviour && !c.destroyed && m != null)
			{
				IEnumerator body = m.Invoke(c, null) as IEnumerator;
				if (body != null) run((MonoBehaviour)c, body);
			}
		}

		internal static void run(MonoBehaviour owner, IEnumerator body)
		{
			step(new routine { owner = owner, body = body });
		}

		// Runs the coroutine to its next yield and keeps it while it has more to do.
		static void step(routine r)
		{
			routines.Remove(r);
			if (!r.body.MoveNext()) return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resume_at = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frame_count;
			routines.Add(r);
		}
	}
}
