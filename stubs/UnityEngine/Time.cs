// Stand-in for the Unity engine's Time: game time that Engine.Step advances by fixed frames.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; internal set; } = Engine.FrameTime;
		public static float fixedDeltaTime { get { return Engine.FrameTime; } }
		public static float timeScale { get; set; } = 1;
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get { return Engine.FrameTime; } }
		/// <summary>
		/// Advances with game frames here, not with the wall clock as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			time += Engine.FrameTime * timeScale;
			unscaledTime += Engine.FrameTime;
			frameCount++;
		}

		internal static void Reset()
		{
			time = unscaledTime = 0;
			frameCount = 0;
			timeScale = 1;
			deltaTime = Engine.FrameTime;
		}
	}
}
