// Stand-in for the FMOD Studio Unity integration: event instances keep their state; no sound is made.
using FMOD.Studio;

public class FMOD_StudioSystem
{
	static readonly FMOD_StudioSystem sInstance = new FMOD_StudioSystem();

	public static FMOD_StudioSystem instance
	{
		get { return sInstance; }
	}

	public EventInstance GetEvent(string path)
	{
		return new EventInstance(path);
	}
}

namespace FMOD.Studio
{
	// No event data ships with the game, so an event has no parameters.
	public class EventInstance
	{
		readonly string mPath;
		bool mPlaying;
		bool mPaused;
		float mVolume = 1f;

		public EventInstance(string path)
		{
			mPath = path;
		}

		public void start()
		{
			mPlaying = true;
		}

		public void stop()
		{
			mPlaying = false;
		}

		public void release()
		{
			mPlaying = false;
		}

		public void setPaused(bool paused)
		{
			mPaused = paused;
		}

		public void getVolume(out float volume)
		{
			volume = mVolume;
		}

		public void setVolume(float volume)
		{
			mVolume = volume;
		}

		public void getParameterCount(ref int count)
		{
			count = 0;
		}

		public void setParameterValueByIndex(int index, float value)
		{
		}
	}
}
