// Stand-in for the Unity engine's built-in components: text, animator, sound (logged), and 2D
// physics (a body moved by its velocity, box triggers), run by Engine.Frame.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text;
	}

	public class Animator : Component
	{
		public void SetBool(string name, bool value) { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Debug.Log("music " + clip.name);
		}
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip sound) { Debug.Log("sound " + sound.name); }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	/// <summary>An axis-aligned box around its object's position; overlaps start OnTriggerEnter2D on both.</summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
	}
}
