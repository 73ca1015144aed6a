// Stand-in for the Unity engine (host, not rebuilt): Time, simulated by Stubs.Engine.Frame (no wall clock).
namespace UnityEngine
{
	public static class Time
	{
		internal static double t, real;
		internal static float dt, udt;
		static int frames;

		public static float time => (float)t;
		public static float deltaTime => Stubs.Engine.inFixed ? fixedDeltaTime : dt;
		public static float unscaledDeltaTime => udt;
		public static float realtimeSinceStartup => (float)real;
		/// <summary>
		/// Fixed at 0.02 and read-only in this stub, while Unity lets fixedDeltaTime be set (0.02
		/// by default).
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
		public static float timeScale { get; set; } = 1;
		public static int frameCount => frames;

		internal static void Advance(float frameTime)
		{
			frames++;
			udt = frameTime;
			dt = frameTime * timeScale;
			t += dt;
			real += frameTime;
		}

		internal static void Clear()
		{
			t = real = 0;
			dt = udt = 0;
			frames = 0;
			timeScale = 1;
		}
	}
}
