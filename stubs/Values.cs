// Stand-in for UnityEngine's value types, Random, Time, WaitForSeconds and Debug: only what src/ calls.
namespace UnityEngine
{
	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Ended }
	public enum RuntimePlatform { LinuxPlayer, Android }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	// Kept as its euler angles in degrees.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		// The upper bound is excluded.
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		// Game time: it stands still while timeScale is 0.
		public static float time;
	}

	// Waits that long in game time.
	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}
}
