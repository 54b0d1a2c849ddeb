// Stand-in for Unity's engine: built-in components that only hold state; the speaker is the console.
namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public class Rigidbody2D : Component { }

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	// Play writes the sound's name; a sound that does not loop stops by itself a second later.
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;
		bool playing;
		float startTime;

		public bool isPlaying { get { return playing && (loop || Time.time < startTime + 1f); } }

		public void Play()
		{
			playing = true;
			startTime = Time.time;
			Debug.Log("sound: " + name.Replace("(Clone)", ""));
		}

		public void Stop() { playing = false; }
	}
}
