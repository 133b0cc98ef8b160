// Stand-in for Unity's AudioSource: playback as state (what plays, since when, how loud); nothing is heard.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		float mStartTime = -1f;

		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float volume = 1f;
		public float pitch = 1f;
		public bool playOnAwake = true;

		/// <summary>True from Play until Stop, or until the clip has run once when not looping.</summary>
		public bool isPlaying
		{
			get
			{
				if (mStartTime < 0f || clip == null)
				{
					return false;
				}
				return loop || Time.time - mStartTime < clip.length / Mathf.Max(Mathf.Abs(pitch), 0.01f);
			}
		}

		public void Play()
		{
			mStartTime = Time.time;
		}

		/// <summary>Stops the clip; a later Play starts it again from the beginning.</summary>
		public void Pause()
		{
			mStartTime = -1f;
		}

		public void Stop()
		{
			mStartTime = -1f;
		}

		/// <summary>A one-shot plays over the current clip without changing it.</summary>
		public void PlayOneShot(AudioClip clip)
		{
		}
	}
}
