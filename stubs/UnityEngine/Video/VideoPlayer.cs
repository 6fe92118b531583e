// Stand-in of the engine's UnityEngine.Video (VideoPlayer, VideoClip): plays no picture, but prepares, runs its clock and reports its state.
namespace UnityEngine.Video
{
	public sealed class VideoClip : Object
	{
		private string m_sOriginalPath;
		private double m_dLength;
		private double m_dFrameRate;

		// A placeholder clip: its path, its length in seconds and its frames per second.
		public VideoClip(string sOriginalPath, double dLength, double dFrameRate)
		{
			m_sOriginalPath = sOriginalPath;
			m_dLength = dLength;
			m_dFrameRate = dFrameRate;
			name = System.IO.Path.GetFileNameWithoutExtension(sOriginalPath ?? string.Empty);
		}

		public string originalPath
		{
			get { return m_sOriginalPath; }
		}

		public double length
		{
			get { return m_dLength; }
		}

		public double frameRate
		{
			get { return m_dFrameRate; }
		}
	}

	public sealed class VideoPlayer : MonoBehaviour
	{
		public delegate void EventHandler(VideoPlayer source);

		public event EventHandler prepareCompleted;
		public event EventHandler loopPointReached;

		private VideoClip m_oClip;
		private bool m_bPrepared;
		private bool m_bPreparing;
		private int m_iPrepareFrame;
		private bool m_bPlaying;
		private double m_dTime;

		public VideoClip clip
		{
			get { return m_oClip; }
			set
			{
				if (m_oClip != value)
				{
					m_oClip = value;
					m_bPrepared = false;
					m_bPreparing = false;
					m_bPlaying = false;
					m_dTime = 0;
				}
			}
		}

		public bool isPrepared
		{
			get { return m_bPrepared; }
		}

		public bool isPlaying
		{
			get { return m_bPlaying; }
		}

		// The clip's frame rate, 0 without a clip.
		public float frameRate
		{
			get { return m_oClip != null ? (float)m_oClip.frameRate : 0f; }
		}

		// A copy made by Instantiate starts unprepared, with no handlers.
		internal override void ResetForCopy()
		{
			base.ResetForCopy();
			prepareCompleted = null;
			loopPointReached = null;
			m_bPrepared = false;
			m_bPreparing = false;
			m_bPlaying = false;
			m_dTime = 0;
		}

		// Preparation ends on the next frame, raising prepareCompleted.
		public void Prepare()
		{
			if (!m_bPrepared && !m_bPreparing)
			{
				m_bPreparing = true;
				m_iPrepareFrame = Time.frameCount;
			}
		}

		// Playing an unprepared player prepares it at once.
		public void Play()
		{
			m_bPreparing = false;
			m_bPrepared = true;
			m_bPlaying = true;
		}

		private void Update()
		{
			if (m_bPreparing && Time.frameCount > m_iPrepareFrame)
			{
				m_bPreparing = false;
				m_bPrepared = true;
				if (prepareCompleted != null)
				{
					prepareCompleted(this);
				}
			}

			// The clock runs in real time; at the end of the clip the player stops and loopPointReached is raised.
			if (m_bPlaying && m_oClip != null && m_oClip.length > 0)
			{
				m_dTime += Time.unscaledDeltaTime;
				if (m_dTime >= m_oClip.length)
				{
					m_dTime = 0;
					m_bPlaying = false;
					if (loopPointReached != null)
					{
						loopPointReached(this);
					}
				}
			}
		}
	}
}
