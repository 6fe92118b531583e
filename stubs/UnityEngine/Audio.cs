// Stand-in of the engine's audio (UnityEngine.AudioSource, AudioClip): nothing is heard; a source plays for its clip's length in real time.
using System;

namespace UnityEngine
{

	public class AudioClip : Object
	{
		public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
		public int samples { get; private set; }
		public int frequency { get; private set; }
		/// <summary>
		/// The channels and stream arguments are ignored here, so the clip keeps only its name,
		/// sample count and frequency.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		bool m_playing, m_paused;
		double m_startedAt;
		float m_pausedAt;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public int priority { get; set; } = 128;
		public float spatialBlend { get; set; }
		public float maxDistance { get; set; } = 500f;

		/// <summary>
		/// A negative pitch counts forward at its absolute rate here, while Unity plays the clip
		/// backwards.
		/// </summary>
		float Elapsed { get { return m_paused ? m_pausedAt : (float)(Time.s_realtime - m_startedAt) * Math.Abs(pitch); } }
		public bool isPlaying
		{
			get
			{
				if (!m_playing || clip == null) return false;
				if (!loop && Elapsed >= clip.length) m_playing = false;
				return m_playing;
			}
		}
		public float time
		{
			get { if (clip == null || (!m_playing && !m_paused)) return 0f; float e = Elapsed; return loop && clip.length > 0f ? e % clip.length : Math.Min(e, clip.length); }
			set { m_startedAt = Time.s_realtime - value / Math.Max(1e-6f, Math.Abs(pitch)); m_pausedAt = value; }
		}
		public int timeSamples
		{
			get { return clip != null ? (int)(time * clip.frequency) : 0; }
			set { if (clip != null && clip.frequency > 0) time = (float)value / clip.frequency; }
		}
		public void Play() { if (clip == null) return; m_playing = true; m_paused = false; m_startedAt = Time.s_realtime; }
		public void Stop() { m_playing = false; m_paused = false; }
		public void Pause() { if (!isPlaying) return; m_pausedAt = Elapsed; m_playing = false; m_paused = true; }
	}

}
