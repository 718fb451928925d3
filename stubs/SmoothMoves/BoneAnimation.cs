// Stand-in for SmoothMoves' BoneAnimation and its types: named clips play for a set length in game time, queue, and fire user triggers; no bones are drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SmoothMoves
{
	public delegate void UserTriggerDelegate(UserTriggerEvent triggerEvent);

	public class UserTriggerEvent
	{
		public string animationName;
		public string tag;
	}

	/// One clip's play state. `loop` stands in for a looping wrap mode; triggerTimes/triggerTags are its user triggers.
	[Serializable]
	public class AnimationStateSM
	{
		public string name;
		public float length = BoneAnimation.DefaultLength;
		public float speed = 1f;
		public float time;
		public bool enabled;
		public bool loop;
		public List<float> triggerTimes = new List<float>();
		public List<string> triggerTags = new List<string>();
		public float normalizedTime { get { return length > 0f ? time / length : 1f; } set { time = value * length; } }
	}

	public class BoneAnimation : MonoBehaviour, IEnumerable
	{
		/// Length given to a clip that the host never added.
		public const float DefaultLength = 1f;
		List<AnimationStateSM> clips = new List<AnimationStateSM>();
		List<string> queue = new List<string>();
		[NonSerialized] UserTriggerDelegate userTriggers;

		/// Host API: adds (or redefines) a clip of that length.
		public AnimationStateSM AddClip(string name, float length, bool loop = false)
		{
			AnimationStateSM s = this[name];
			s.length = length;
			s.loop = loop;
			return s;
		}

		/// Host API: the clip fires `tag` to the user-trigger delegates when its time passes `time`.
		public void AddUserTrigger(string clipName, float time, string tag)
		{
			AnimationStateSM s = this[clipName];
			s.triggerTimes.Add(time);
			s.triggerTags.Add(tag);
		}

		/// The clip's state; a clip not added yet is made with DefaultLength.
		public AnimationStateSM this[string name]
		{
			get
			{
				AnimationStateSM s = clips.Find(c => c.name == name);
				if (s == null) { s = new AnimationStateSM { name = name }; clips.Add(s); }
				return s;
			}
		}

		public IEnumerator GetEnumerator() { return clips.ToArray().GetEnumerator(); }

		public void RegisterUserTriggerDelegate(UserTriggerDelegate d) { userTriggers += d; }

		/// Stops the other clips and plays this one; one already playing goes on without rewinding.
		public void Play(string name)
		{
			AnimationStateSM s = this[name];
			queue.Clear();
			foreach (AnimationStateSM c in clips) if (c != s) { c.enabled = false; c.time = 0f; }
			if (!s.enabled) { s.enabled = true; s.time = 0f; }
		}

		public void CrossFade(string name) { Play(name); }

		/// Plays after every playing clip has finished (now, when none plays).
		public void PlayQueued(string name)
		{
			if (isPlaying) queue.Add(name); else Play(name);
		}

		public void Stop()
		{
			queue.Clear();
			foreach (AnimationStateSM c in clips) { c.enabled = false; c.time = 0f; }
		}

		public bool IsPlaying(string name)
		{
			AnimationStateSM s = clips.Find(c => c.name == name);
			return s != null && s.enabled;
		}

		public bool isPlaying { get { return clips.Exists(c => c.enabled); } }

		/// State only: no materials, textures or bones are drawn.
		public void SwapMaterial(Material original, Material replacement) { }
		public void SwapBoneTexture(string animationName, string boneName, string originalAtlas, string originalTexture, string newTexture) { }
		public void HideBone(string boneName, bool hide) { }

		/// Fires now the user trigger number `triggerIndex` of the clip number `clipIndex` (in the order added), if there is one.
		public void ForceAnimationEvent(int clipIndex, int triggerIndex)
		{
			if (clipIndex < clips.Count && triggerIndex < clips[clipIndex].triggerTags.Count)
				Fire(clips[clipIndex], triggerIndex);
		}

		void Fire(AnimationStateSM s, int i)
		{
			if (userTriggers != null) userTriggers(new UserTriggerEvent { animationName = s.name, tag = s.triggerTags[i] });
		}

		/// Fires the clip's triggers whose time lies in [from, to).
		void FireBetween(AnimationStateSM s, float from, float to)
		{
			for (int i = 0; i < s.triggerTimes.Count; i++)
				if (s.triggerTimes[i] >= from && s.triggerTimes[i] < to) Fire(s, i);
		}

		void Update()
		{
			bool ended = false;
			foreach (AnimationStateSM s in clips.ToArray())
			{
				if (!s.enabled) continue;
				float prev = s.time;
				s.time += Time.deltaTime * s.speed;
				if (s.time < s.length) { FireBetween(s, prev, s.time); continue; }
				FireBetween(s, prev, float.MaxValue);
				if (!s.enabled) continue;
				if (s.loop && s.length > 0f) { s.time %= s.length; FireBetween(s, 0f, s.time); }
				else { s.enabled = false; s.time = 0f; ended = true; }
			}
			if (ended && !isPlaying && queue.Count > 0)
			{
				string next = queue[0];
				queue.RemoveAt(0);
				List<string> rest = new List<string>(queue);
				Play(next);
				queue.AddRange(rest);
			}
		}
	}
}
