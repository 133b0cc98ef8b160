// Stand-in for Unity's ParticleSystem: emission as state; a played system runs for its duration unless it loops.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		float mStartTime = -1f;

		public float duration = 5f;
		public bool loop;

		public bool isPlaying
		{
			get { return mStartTime >= 0f && (loop || Time.time - mStartTime < duration); }
		}

		public void Play()
		{
			mStartTime = Time.time;
		}

		public void Stop()
		{
			mStartTime = -1f;
		}
	}
}
