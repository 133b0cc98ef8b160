/*
 * Plays a looping engine sound from three Unity clips, switching clip by engine-speed band and
 * raising pitch and volume with speed; it follows the car's engine-speed updates from Awake until
 * OnDestroy.
 */
using UnityEngine;

public class EngineSoundPlayerNew : MonoBehaviour
{
	private AudioSource engineAudioSource;
	private AudioClip[] engineAudioClips = new AudioClip[3];
	private float lastEngineSpeed;
	
	void Awake() 
	{
		this.GetComponent<Car>().delegateEngineSpeedUpdated += OnEngineSpeedUpdate;
		engineAudioSource = this.gameObject.AddComponent<AudioSource>();
		engineAudioClips[0]= (AudioClip)Resources.Load("Audios/engineLow",typeof(AudioClip));//加载1个音频文件
		engineAudioClips[1]= (AudioClip)Resources.Load("Audios/engineMid",typeof(AudioClip));
		engineAudioClips[2]= (AudioClip)Resources.Load("Audios/engineHigh",typeof(AudioClip));
		engineAudioSource.clip = engineAudioClips[0];
		engineAudioSource.loop = true;
		engineAudioSource.Play();
	}
	
	void OnDestroy()
	{
		RemoveDelegate();
	}
	
	public void RemoveDelegate()
	{
		this.GetComponent<Car>().delegateEngineSpeedUpdated -= OnEngineSpeedUpdate;
	}
	
	void OnEngineSpeedUpdate(SpeedHelper speedInfo)
	{
		SetEngineSpeed(speedInfo.RpmIntake);
	}
	
	private void SetEngineSpeed(float engineSpeed)
	{
		engineSpeed *= Time.timeScale;
		lastEngineSpeed = engineSpeed;
		// Bands on the time-scaled speed are below 2500 low, below 6000 mid, and high otherwise;
		// Play is called only when the band changes, so the clip restarts only on a change.
		if (engineSpeed < 2500.0f)
		{
			if(engineAudioSource.clip != engineAudioClips[0])
			{
				engineAudioSource.clip = engineAudioClips[0];
				engineAudioSource.Play();
			}
		}
		else if(engineSpeed < 6000.0f)
		{
			if(engineAudioSource.clip != engineAudioClips[1])
			{
				engineAudioSource.clip = engineAudioClips[1];
				engineAudioSource.Play();
			}
		}
		else
		{
			if(engineAudioSource.clip != engineAudioClips[2])
			{
				engineAudioSource.clip = engineAudioClips[2];
				engineAudioSource.Play();
			}
		}
		// Mathf.Lerp clamps t to 0..1, so speed maps linearly up to 10000 and holds there; e.g.
		// 5000 gives pitch 0.75 and volume 1.275.
		engineAudioSource.pitch = Mathf.Lerp(0.5f, 1f, engineSpeed / 10000f);
		engineAudioSource.volume = Mathf.Lerp(0.75f, 1.8f, engineSpeed / 10000f);
	}
}
