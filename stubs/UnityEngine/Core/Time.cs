// Stand-in for UnityEngine.Time (Unity 5 API): simulated game time advanced by EngineHost.Step (frames of fixedDeltaTime).
namespace UnityEngine
{
	public static class Time
	{
		internal static double s_Time, s_UnscaledTime;
		internal static float s_DeltaTime, s_UnscaledDeltaTime;
		internal static bool s_InFixedUpdate;
		static float s_TimeScale = 1f;

		internal static void Reset ()
		{
			s_Time = s_UnscaledTime = 0.0;
			s_DeltaTime = s_UnscaledDeltaTime = 0f;
			s_TimeScale = 1f;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
			s_InFixedUpdate = false;
		}

		public static float deltaTime { get { return s_InFixedUpdate ? fixedDeltaTime : s_DeltaTime; } }
		public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; internal set; }
		public static float timeScale {
			get { return s_TimeScale; }
			set {
				// Only negative values are rejected here, while Unity also refuses values above
				// 100.
				if (value < 0f)
					throw new UnityException ("Time.timeScale is out of range. Needs to be between 0 and 100.");
				s_TimeScale = value;
			}
		}
	}
}
