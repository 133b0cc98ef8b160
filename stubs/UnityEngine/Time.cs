// Stand-in for Unity's Time: game time advanced by the frame loop, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		static float sTime;
		static float sDeltaTime;
		static float sLevelLoadTime;
		static float sTimeScale = 1f;
		static int sFrameCount;

		public static float time
		{
			get { return sTime; }
		}

		public static float deltaTime
		{
			get { return sDeltaTime; }
		}

		public static float timeScale
		{
			get { return sTimeScale; }
			set { sTimeScale = value; }
		}

		public static float timeSinceLevelLoad
		{
			get { return sTime - sLevelLoadTime; }
		}

		public static float realtimeSinceStartup
		{
			get { return Engine.realtime; }
		}

		public static int frameCount
		{
			get { return sFrameCount; }
		}

		internal static void Advance(float step)
		{
			// Unlike Unity, this stub does not cap the scaled step at a maximum delta time.
			sDeltaTime = step * sTimeScale;
			sTime += sDeltaTime;
			sFrameCount++;
		}

		internal static void LevelLoaded()
		{
			sLevelLoadTime = sTime;
		}

		internal static void Reset()
		{
			sTime = 0f;
			sDeltaTime = 0f;
			sLevelLoadTime = 0f;
			sTimeScale = 1f;
			sFrameCount = 0;
		}
	}
}
