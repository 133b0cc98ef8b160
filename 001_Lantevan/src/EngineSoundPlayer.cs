/*
 * Drives an FMOD Studio engine sound from the car's engine speed. Awake picks the event by the
 * car's collectionType and subscribes to engine-speed updates, and SetEngineSpeed writes one value
 * to every event parameter. RemoveDelegate, also run from OnDestroy, stops following the car and
 * fades speed and volume out with iTween. The tween updates come back through
 * OnEngineSpeedUpdate(float) and OnVolumeUpdate, and the instance is paused while the app is
 * paused or unfocused.
 */
using UnityEngine;
using FMOD.Studio;
using Lantevan.Jallabex.Protocol;

public class EngineSoundPlayer : MonoBehaviour
{
	private EventInstance instance;
	private float lastEngineSpeed = 1000;
	
	string[] speedEventPath = {
		"event:/t1t2",
		"event:/t1t2",
		"event:/t3t4",
		"event:/t3t4",
		"event:/t5",
		"event:/t6",
	};
	
	void Awake() 
	{
		this.GetComponent<Car>().delegateEngineSpeedUpdated += OnEngineSpeedUpdate;
		// collectionType indexes speedEventPath, so it must be 0 to 5; indices 0 and 1, and 2 and
		// 3, share an event.
		instance = FMOD_StudioSystem.instance.GetEvent(speedEventPath[this.GetComponent<Car>().carProfile.car_battle_data.collectionType]);
		if (! GlobalAudioSetting.IsMuteSound) return;
		instance.start();
		SetEngineSpeed(1000);
	}
	
	void OnDestroy()
	{
		RemoveDelegate();
		instance.stop();
		instance.release();
		instance = null;
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		if (instance != null) 
		{
			instance.setPaused(pauseStatus);
		}
	}
	
    void OnApplicationFocus(bool focusStatus) 
	{
		if (instance != null) 
		{
			instance.setPaused(!focusStatus);
		}
    }
	
	public void RemoveDelegate()
	{
		this.GetComponent<Car>().delegateEngineSpeedUpdated -= OnEngineSpeedUpdate;
		int fromValue = this.GetComponent<Car>().speedHelper.RpmLimit;
		// Fades to two thirds of the rev limit, e.g. an RpmLimit of 9000 gives 6000.
		float toValue = fromValue * 2.0f / 3.0f;
		FadeEngineSpeedTo(toValue);
	}
	
	void OnEngineSpeedUpdate(SpeedHelper speedInfo)
	{
		if (! GlobalAudioSetting.IsMuteSound) return;
		SetEngineSpeed(speedInfo.RpmIntake);
	}
	
	// use iTween mod
	public void FadeEngineSpeedTo(float toSpeed)
	{
		float fromVolume;
		instance.getVolume(out fromVolume);
		
		// The volume fade starts at half the current volume and reaches 0 over 2 seconds, while
		// speed falls from RpmLimit to toSpeed over 0.5 seconds.
		fromVolume *= 0.5f;
		
		int fromSpeed = this.GetComponent<Car>().speedHelper.RpmLimit;
		iTween.ValueTo(gameObject, iTween.Hash("delay", 0.0f, 
												"from", fromSpeed, 
												"to", toSpeed, 
												"time", 0.5f, 
												"onupdate", "OnEngineSpeedUpdate", 
												"easetype", iTween.EaseType.linear)
						);
		
		iTween.ValueTo(gameObject, iTween.Hash(
												"from", fromVolume, 
												"to", 0,
												"time", 2.0f,
												"onupdate", "OnVolumeUpdate",
												"easetype", iTween.EaseType.linear)
						);
	}
	
	void OnVolumeUpdate(float vol)
	{
		if (instance == null) return;
		instance.setVolume(vol);
	}

	/// <summary>
	/// Receives tweened values, so it passes flatIn to skip Time.timeScale scaling.
	/// </summary>
	void OnEngineSpeedUpdate(float damping)
	{
		SetEngineSpeed(damping, true);
	}
	
	public void Stop() 
	{ 
		instance.stop();
	}
	
	public void SetEngineSpeed(float engineSpeed, bool flatIn = false)
	{
		if (instance == null) return;
		// Live updates are scaled by Time.timeScale, and the value is recorded before the 1000
		// floor, e.g. 3000 at timeScale 0.25 stores 750 but sends 1000.
		if (! flatIn ) engineSpeed *= Time.timeScale;
		lastEngineSpeed = engineSpeed;
		if (engineSpeed < 1000.0f) engineSpeed = 1000.0f;
		int numberOfParameters = 0;
		instance.getParameterCount(ref numberOfParameters);
		for (int i = 0; i < numberOfParameters; i++)
		{
			instance.setParameterValueByIndex(i, engineSpeed);
		}
	}
}
