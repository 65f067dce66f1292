// Stand-in for Unity's ParticleSystem and legacy ParticleEmitter/ParticleRenderer: they keep settings and play state; emit nothing.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		private bool playing;
		private float startedAt;
		private float pausedTime;

		public float duration { get; } = 5f;
		public float emissionRate { get; set; } = 10f;
		public Color startColor { get; set; } = Color.white;

		// Playback position in seconds, counted on the game clock while playing.
		public float time
		{
			get { return playing ? Time.time - startedAt : pausedTime; }
			set { pausedTime = value; startedAt = Time.time - value; }
		}

		// Resumes a paused system; one that has run through its duration starts over.
		public void Play()
		{
			if (!playing || time >= duration)
				time = playing ? 0f : pausedTime;
			playing = true;
		}

		// Moves the playback position and leaves the system paused, as Unity does.
		public void Simulate(float t, bool withChildren, bool restart)
		{
			time = (restart ? 0f : time) + t;
			playing = false;
		}

		// No particles exist, so the system counts as alive while it plays through one duration.
		public bool IsAlive()
		{
			return playing && time < duration;
		}
	}

	public class ParticleEmitter : Component
	{
		// The legacy particle material lives on the ParticleRenderer beside the emitter.
		public Material material
		{
			get
			{
				ParticleRenderer r = GetComponent<ParticleRenderer>();
				return r != null ? r.material : null;
			}
		}
	}

	public class ParticleRenderer : Renderer
	{
	}
}
