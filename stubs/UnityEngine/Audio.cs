// Stand-in for UnityEngine's audio (state only: no sound is played). A clip plays for its placeholder length in game time.
namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioClip : Object
	{
		/// Placeholder length in seconds, set on the asset.
		public float length { get; set; } = 1f;
	}

	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		float startAt, oneShotEnd = float.NegativeInfinity;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public AudioRolloffMode rolloffMode { get; set; }
		public float panLevel { get; set; } = 1f;
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;

		/// Playing from Play until the clip's length has passed (game time), unless looping; one-shots count too.
		public bool isPlaying
		{
			get
			{
				if (Time.time < oneShotEnd) return true;
				if (!playing || clip == null || Time.time < startAt) return playing && clip != null;
				if (!loop && Time.time >= startAt + clip.length) playing = false;
				return playing;
			}
		}

		public void Play() { PlayDelayed(0f); }
		public void PlayDelayed(float delay) { playing = clip != null; startAt = Time.time + delay; }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
		public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) oneShotEnd = Mathf.Max(oneShotEnd, Time.time + c.length); }
		public void Stop() { playing = false; oneShotEnd = float.NegativeInfinity; }
	}
}
