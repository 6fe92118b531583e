// Stand-in of the engine's clock (UnityEngine.Time): each frame is 1/60 s of real time, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		public const double FrameSeconds = 1.0 / 60.0;
		internal static double s_time, s_realtime, s_levelLoadTime;
		internal static int s_frameCount;
		internal static float s_deltaTime = (float)FrameSeconds;
		static float s_timeScale = 1f;

		internal static void Reset()
		{
			s_time = s_realtime = s_levelLoadTime = 0;
			s_frameCount = 0; s_timeScale = 1f; s_deltaTime = (float)FrameSeconds;
			fixedDeltaTime = 0.02f;
		}
		internal static void BeginFrame() { s_frameCount++; s_deltaTime = (float)(FrameSeconds * s_timeScale); }
		internal static void EndFrame() { s_time += s_deltaTime; s_realtime += FrameSeconds; }

		public static float time { get { return (float)s_time; } }
		public static float deltaTime { get { return s_deltaTime; } }
		public static float unscaledDeltaTime { get { return (float)FrameSeconds; } }
		/// <summary>
		/// This counts 1/60 s per frame, unlike Unity, which reads the real clock.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)s_realtime; } }
		public static float timeSinceLevelLoad { get { return (float)(s_time - s_levelLoadTime); } }
		public static int frameCount { get { return s_frameCount; } }
		public static float timeScale
		{
			get { return s_timeScale; }
			set { if (value < 0f) throw new System.ArgumentException("Time.timeScale is out of range."); s_timeScale = value; }
		}
		public static float fixedDeltaTime { get; set; } = 0.02f;
	}
}
