// Stand-in for UnityEngine's textures, GUI elements, sound, renderer and animation: only the members that
// src/ calls. The art is blank: textures and clips have names and no pixels.
namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class GUITexture : Component
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// Whether the screen point is inside the element's screen rectangle.
		public bool HitTest(Vector2 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class AudioSource : Component
	{
		public int times_played;
		public void Play() { times_played++; }
		public void PlayOneShot(AudioClip clip) { times_played++; }
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Animation : Component
	{
		public string clip;
		int frame_played;

		public void Play(string animation)
		{
			clip = animation;
			frame_played = Engine.frame_count;
		}

		// Clips are blank placeholders: one that was played ends at the next frame.
		public bool IsPlaying(string animation) { return clip == animation && frame_played == Engine.frame_count; }
	}
}
