// Part of the stand-in for the Unity engine: Animation clips played on the virtual clock with their events; particle and audio state holders (Animator, ParticleSystem, AudioSource, AudioClip) that play nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A clip with no frames: a length (0 unless a builder gives one) and the events it sends while it plays.</summary>
	public class AnimationClip : Object
	{
		readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();
		public float length { get; set; }
		public AnimationEvent[] events
		{
			get { return m_Events.ToArray(); }
			set { m_Events.Clear(); if (value != null) m_Events.AddRange(value); }
		}
		public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
	}

	/// <summary>A call a clip makes at its time: functionName on the scripts of the animated object, with one parameter.</summary>
	public sealed class AnimationEvent
	{
		public float time { get; set; }
		public string functionName { get; set; }
		public string stringParameter { get; set; }
		public float floatParameter { get; set; }
		public int intParameter { get; set; }
		public Object objectReferenceParameter { get; set; }
	}

	public class AnimationState
	{
		internal AnimationState(AnimationClip clip) { this.clip = clip; }
		public AnimationClip clip { get; private set; }
		public string name { get { return clip != null ? clip.name : ""; } }
		public float length { get { return clip != null ? clip.length : 0f; } }
		public bool enabled { get; set; }
		public float time { get; set; }
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
		public float speed { get; set; } = 1f;
		public float weight { get; set; }
	}

	/// <summary>
	/// Plays clips on the engine's clock: a clip plays for its length (0 unless a builder gives one) while the object
	/// is active, sends its events to the object's scripts as its time passes them, then stops. The default clip and
	/// the states asked for by name (or added by AddClip) stand in for the clips a prefab would carry.
	/// </summary>
	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> m_States = new List<AnimationState>();
		AnimationClip m_Clip = new AnimationClip();

		public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; } }
		/// <summary>Whether the default clip plays when the object becomes active (set by the builder that holds such a clip).</summary>
		public bool playAutomatically { get; set; }
		/// <summary>Name of the last clip played.</summary>
		public string lastPlayed { get; private set; }

		AnimationState State(string name)
		{
			if (name == null) return null;
			AnimationState s = m_States.Find(x => x.name == name);
			if (s == null)
			{
				AnimationClip c = m_Clip != null && m_Clip.name == name ? m_Clip : new AnimationClip { name = name };
				s = new AnimationState(c);
				m_States.Add(s);
			}
			return s;
		}
		public AnimationState this[string name] { get { return State(name); } }
		public AnimationClip GetClip(string name) { return State(name).clip; }

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip.name != newName) clip = new AnimationClip { name = newName, length = clip.length, events = clip.events };
			m_States.RemoveAll(x => x.name == newName);
			m_States.Add(new AnimationState(clip));
		}

		public bool isPlaying { get { return Engine.IsAnimationPlaying(this, null); } }
		public bool IsPlaying(string name) { return Engine.IsAnimationPlaying(this, name); }
		public bool Play() { lastPlayed = m_Clip != null ? m_Clip.name : null; return m_Clip != null && Engine.PlayAnimation(this, State(m_Clip.name)); }
		public bool Play(string animation) { lastPlayed = animation; return Engine.PlayAnimation(this, State(animation)); }
		public void Stop() { Engine.StopAnimation(this, null); foreach (AnimationState s in m_States) s.time = 0f; }
		public void Stop(string name) { AnimationState s = State(name); Engine.StopAnimation(this, s); s.time = 0f; }
		public void Rewind() { Engine.RewindAnimation(this, null); foreach (AnimationState s in m_States) s.time = 0f; }
		public void Rewind(string name) { AnimationState s = State(name); Engine.RewindAnimation(this, s); s.time = 0f; }

		internal void PlayOnEnable() { if (playAutomatically) Play(); }
		public void Sample() { }

		public IEnumerator GetEnumerator()
		{
			if (m_Clip != null) State(m_Clip.name);
			return new List<AnimationState>(m_States).GetEnumerator();
		}
	}

	public class RuntimeAnimatorController : Object { }

	/// <summary>Keeps the parameters set on it.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get; set; } = 1f;
		public string lastPlayed { get; private set; }
		public void SetBool(string name, bool value) { m_Params[name] = value; }
		public bool GetBool(string name) { object v; return m_Params.TryGetValue(name, out v) && v is bool b && b; }
		public void SetFloat(string name, float value) { m_Params[name] = value; }
		public float GetFloat(string name) { object v; return m_Params.TryGetValue(name, out v) && v is float f ? f : 0f; }
		public void SetInteger(string name, int value) { m_Params[name] = value; }
		public void Play(string stateName) { lastPlayed = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { lastPlayed = stateName; }
		public void ForceStateNormalizedTime(float normalizedTime) { }
	}

	/// <summary>Emits nothing; records whether it was told to play.</summary>
	public class ParticleSystem : Component
	{
		bool m_Playing;
		public bool isPlaying { get { return m_Playing; } }
		public bool isPaused { get; private set; }
		public float emissionRate { get; set; } = 10f;
		public float startRotation { get; set; }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { m_Playing = true; isPaused = false; if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false); }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { m_Playing = false; isPaused = false; if (withChildren) foreach (ParticleSystem p in Children()) p.Stop(false); }
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { m_Playing = false; isPaused = true; if (withChildren) foreach (ParticleSystem p in Children()) p.Pause(false); }
		public void Clear() { }
		public void Clear(bool withChildren) { }
		IEnumerable<ParticleSystem> Children()
		{
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) if (!ReferenceEquals(p, this)) yield return p;
		}
	}

	/// <summary>A sound with no samples: length 0.</summary>
	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	/// <summary>Plays nothing; isPlaying is true from Play (after its delay) until the clip's length has passed, or until Stop when it loops.</summary>
	public class AudioSource : Behaviour
	{
		bool m_Playing;
		float m_StartTime;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying
		{
			get
			{
				if (!m_Playing || Time.time < m_StartTime) return false;
				if (loop) return true;
				return clip != null && Time.time < m_StartTime + clip.length;
			}
		}
		public void Play() { PlayDelayed(0f); }
		public void Play(ulong delay) { PlayDelayed(delay / 44100f); }
		public void PlayDelayed(float delay) { m_Playing = true; m_StartTime = Time.time + delay; }
		public void Stop() { m_Playing = false; }
		public void Pause() { m_Playing = false; }
	}
	public static partial class Engine
	{
		sealed class PlayingClip
		{
			public AnimationState State;
			public float Time;
			public bool Started;
		}
		static readonly Dictionary<Animation, List<PlayingClip>> s_PlayingClips = new Dictionary<Animation, List<PlayingClip>>(ReferenceEqualityComparer.Instance);

		/// <summary>Starts a clip from its beginning (stopping the others of that Animation), as PlayMode.StopSameLayer does; not on an inactive object.</summary>
		internal static bool PlayAnimation(Animation anim, AnimationState state)
		{
			if (state == null || !anim.isActiveAndEnabled) return false;
			state.time = 0f;
			s_PlayingClips[anim] = new List<PlayingClip> { new PlayingClip { State = state } };
			return true;
		}

		internal static bool IsAnimationPlaying(Animation anim, string name)
		{
			List<PlayingClip> list;
			return s_PlayingClips.TryGetValue(anim, out list) && list.Exists(p => name == null || p.State.name == name);
		}

		internal static void StopAnimation(Animation anim, AnimationState state)
		{
			List<PlayingClip> list;
			if (!s_PlayingClips.TryGetValue(anim, out list)) return;
			list.RemoveAll(p => state == null || p.State == state);
			if (list.Count == 0) s_PlayingClips.Remove(anim);
		}

		internal static void RewindAnimation(Animation anim, AnimationState state)
		{
			List<PlayingClip> list;
			if (!s_PlayingClips.TryGetValue(anim, out list)) return;
			foreach (PlayingClip p in list) if (state == null || p.State == state) { p.Time = 0f; p.Started = false; }
		}

		/// <summary>One frame of every playing clip: time passes, the events it passes go to the object's scripts, ended clips stop.</summary>
		static void AdvanceAnimations(float deltaTime)
		{
			foreach (KeyValuePair<Animation, List<PlayingClip>> entry in new List<KeyValuePair<Animation, List<PlayingClip>>>(s_PlayingClips))
			{
				Animation anim = entry.Key;
				if (anim.m_Destroyed || !anim.isActiveAndEnabled) { s_PlayingClips.Remove(anim); continue; }
				foreach (PlayingClip p in entry.Value.ToArray())
				{
					float from = p.Time, to = p.Time + deltaTime * p.State.speed, length = p.State.length;
					bool first = !p.Started;
					p.Started = true;
					p.Time = to;
					p.State.time = Math.Min(to, length);
					AnimationEvent[] events = p.State.clip != null ? p.State.clip.events : new AnimationEvent[0];
					Array.Sort(events, (a, b) => a.time.CompareTo(b.time));
					foreach (AnimationEvent e in events)
					{
						if ((first ? e.time < from : e.time <= from) || e.time > to || e.time > length) continue;
						object arg = e.objectReferenceParameter != null ? (object)e.objectReferenceParameter : e.stringParameter;
						SendMessage(anim.gameObject, e.functionName, arg, SendMessageOptions.RequireReceiver, 0);
						if (anim.m_Destroyed || !anim.isActiveAndEnabled) break;
					}
					List<PlayingClip> now;
					if (to >= length && s_PlayingClips.TryGetValue(anim, out now) && now.Remove(p))
					{
						p.State.time = 0f;
						if (now.Count == 0) s_PlayingClips.Remove(anim);
					}
				}
			}
		}
	}
}
