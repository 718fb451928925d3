// Stand-in for UnityEngine's legacy Animation (state only: nothing moves). A state plays for its clip's placeholder length in game time.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		/// Placeholder length in seconds, set on the asset.
		public float length { get; set; } = 1f;
	}

	/// Plays once: at the end (or at 0 when the speed is negative) it stops and rewinds to 0.
	public class AnimationState
	{
		internal bool playing;
		float baseTime, startAt, speedValue = 1f;

		public string name { get; internal set; }
		public float length { get; internal set; } = 1f;

		public float speed
		{
			get { return speedValue; }
			set { baseTime = time; startAt = Mathf.Max(startAt, Time.time); speedValue = value; }
		}

		public float time
		{
			get
			{
				if (!playing) return baseTime;
				float t = baseTime + Mathf.Max(0f, Time.time - startAt) * speedValue;
				if (speedValue > 0f ? t >= length : speedValue < 0f && t <= 0f)
				{
					playing = false;
					baseTime = 0f;
					return 0f;
				}
				return t;
			}
			set { baseTime = value; startAt = Time.time; }
		}

		internal bool IsOn() { float t = time; return playing; }
		internal void Start(float at) { if (IsOn()) return; playing = true; startAt = at; }
		internal void Stop() { playing = false; baseTime = 0f; }
		/// Game time left until this state ends.
		internal float Remaining()
		{
			if (!IsOn()) return 0f;
			float wait = Mathf.Max(0f, startAt - Time.time), t = time;
			return wait + (speedValue > 0f ? (length - t) / speedValue : speedValue < 0f ? t / -speedValue : 0f);
		}
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		List<string> clipNames = new List<string>();
		List<AnimationClip> clips = new List<AnimationClip>();

		/// The default clip, played by Play().
		public AnimationClip clip { get; set; }

		/// Any name gives a state, made on first use with the length of the clip of that name (added or default), else 1 s.
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
				{
					int i = clipNames.LastIndexOf(name);
					AnimationClip c = i >= 0 ? clips[i] : clip != null && clip.name == name ? clip : null;
					states[name] = s = new AnimationState { name = name, length = c != null ? c.length : 1f };
				}
				return s;
			}
		}

		/// Adds a clip under a name (the host uses it to give a state its placeholder length).
		public void AddClip(AnimationClip c, string name)
		{
			clipNames.Add(name); clips.Add(c);
			states.Remove(name);
		}

		public bool isPlaying { get { return states.Values.Any(s => s.IsOn()); } }
		public bool IsPlaying(string name) { AnimationState s; return states.TryGetValue(name, out s) && s.IsOn(); }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			AnimationState s = this[name];
			foreach (AnimationState o in states.Values) if (o != s) o.Stop();
			s.Start(Time.time);
			return true;
		}

		/// Starts the state when every state now playing has ended.
		public AnimationState PlayQueued(string name)
		{
			float wait = states.Values.Select(s => s.Remaining()).DefaultIfEmpty(0f).Max();
			AnimationState q = this[name];
			q.Stop();
			q.Start(Time.time + wait);
			return q;
		}

		public void Stop() { foreach (AnimationState s in states.Values) s.Stop(); }
	}
}
