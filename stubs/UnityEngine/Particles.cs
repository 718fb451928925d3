// Stand-in for UnityEngine's ParticleSystem (state only: no particles). A system plays for its placeholder duration in game time.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool playing;
		float startAt, elapsed;

		/// Placeholder duration in seconds, set on the asset.
		public float duration { get; set; } = 1f;
		public bool loop { get; set; }
		public bool enableEmission { get; set; } = true;

		/// Playing from Play until the duration has passed (game time), unless looping; false while paused.
		public bool isPlaying
		{
			get
			{
				if (playing && !loop && Time.time - startAt >= duration) { playing = false; elapsed = 0f; }
				return playing;
			}
		}

		/// Starts, or resumes after Pause; withChildren plays the systems below it too.
		public void Play(bool withChildren = true)
		{
			if (!isPlaying) { playing = true; startAt = Time.time - elapsed; }
			if (withChildren)
				foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) p.Play(false);
		}
		public void Pause() { if (isPlaying) { elapsed = Time.time - startAt; playing = false; } }
		public void Stop() { playing = false; elapsed = 0f; }
		public void Clear() { }
	}
}
