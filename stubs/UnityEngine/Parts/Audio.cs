// Stand-in for Unity's audio types: sources keep their settings and playing state and time; nothing is heard.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		private float startedAt;
		private float stoppedTime;

		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		// Seconds played, counted on the game clock.
		public float time
		{
			get { return isPlaying ? Time.time - startedAt : stoppedTime; }
			set { stoppedTime = value; startedAt = Time.time - value; }
		}

		public void Play()
		{
			time = 0f;
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
			stoppedTime = 0f;
		}
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public class AudioHighPassFilter : Behaviour
	{
	}
}
