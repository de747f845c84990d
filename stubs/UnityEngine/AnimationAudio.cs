// Part of the stand-in for the Unity engine: animation, particle and audio state holders (Animation, Animator, ParticleSystem, AudioSource, AudioClip) that play nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A clip with no frames: length 0.</summary>
	public class AnimationClip : Object
	{
		public float length { get; set; }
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
	/// Records what is played; clips have no frames, so nothing is ever playing (isPlaying is false).
	/// The default clip and the states asked for by name stand in for the clips a prefab would carry.
	/// </summary>
	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> m_States = new List<AnimationState>();
		AnimationClip m_Clip = new AnimationClip();

		public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; } }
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

		public bool isPlaying { get { return false; } }
		public bool IsPlaying(string name) { return false; }
		public bool Play() { lastPlayed = m_Clip != null ? m_Clip.name : null; return m_Clip != null; }
		public bool Play(string animation) { State(animation); lastPlayed = animation; return true; }
		public void Stop() { foreach (AnimationState s in m_States) s.time = 0f; }
		public void Stop(string name) { AnimationState s = State(name); s.time = 0f; }
		public void Rewind() { foreach (AnimationState s in m_States) s.time = 0f; }
		public void Rewind(string name) { State(name).time = 0f; }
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
}
