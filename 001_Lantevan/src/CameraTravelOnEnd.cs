/*
 * Detaches the camera at the finish, parks it at a fixed offset from z =
 * RacingController.RaceDistance, then slows Time.timeScale and narrows the field of view as the
 * tracked car nears that line. Once the car passes it, an unscaled iTween value drives
 * OnTimeScaleUpdate to bring both back. presetCenterZ, the car's distance to the finish when
 * Active runs, scales that slow-motion curve. Meanwhile LateUpdate turns the camera about y toward
 * a point just ahead of the car.
 */
using UnityEngine;
using System.Collections;

public class CameraTravelOnEnd : MonoBehaviour 
{	
	private Transform   targetTransform;
	private float 		presetCenterZ;
	private bool		takedPhoto;

	public Vector3      cameraPositionOffset = new Vector3(6.4f, 2.19f, 0);
    public Quaternion   cameraRotation       = Quaternion.Euler(new Vector3(21.2f, 266, 3.8f));
    public float        camerFieldOfView     = 60;

	public static float magicSlomoStart      = 0.65f;
	public static float magicTravelTime      = 2;

	public event System.Action  delegateOnStop;

	/// <summary>
	/// Nothing else runs until this call: LateUpdate returns while targetTransform is null, and
	/// enabled is set because ObserverCamera disables the component in Awake. iTween.Stop clears
	/// any tweens left on this camera.
	/// </summary>
	public void Active(Transform caller, float targetSpeed)
	{
		enabled = true;
		transform.parent = null;
		targetTransform = caller;

		iTween.Stop(gameObject);

		transform.position 			 = new Vector3(0, 0, RacingController.RaceDistance) + cameraPositionOffset;
		transform.rotation 			 = cameraRotation;
		camera.fieldOfView 			 = camerFieldOfView;

		presetCenterZ = RacingController.RaceDistance - caller.transform.position.z;
		StartCoroutine(RoutineTimeScale());
	}

	private void OnOutComplete()
	{
		// The tween ignores time scale because timeScale may be down at 0.01. After Mathf.Abs its
		// values run 0 to 1, so time stays at 0.01 for the first 0.2 s, then ramps to full speed
		// by 0.4 s.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", -1, "time", 0.5f, "ignoretimescale", true, "onupdate", "OnTimeScaleUpdate", "easetype", iTween.EaseType.linear));
	}


	private IEnumerator RoutineValueTo(float from, float to, float duration, System.Action<float> executeFor)
	{
		float propertyValue = from;
		float startTime     = Time.realtimeSinceStartup;
		float endTime       = startTime + duration;
		float startTime2    = Time.realtimeSinceStartup;

		while (startTime < endTime)
		{
			float elapsed = (Time.realtimeSinceStartup - startTime2) * Mathf.PI / duration;
			float t = 0;
			if (elapsed > Mathf.PI / 2)
			{
				t = (1 - Mathf.Sin(elapsed)) / 2 + 0.5f;
			}
			else
			{
				t = Mathf.Sin(elapsed) / 2;
			}
			propertyValue = Mathf.Lerp(from, to, t);

			startTime = Time.realtimeSinceStartup;
			executeFor(propertyValue);
			
			yield return null;
		}
		executeFor(to);
	}

	private void OnTimeScaleUpdate(float v)
	{
		v = Mathf.Abs(v);
		if (v > 0.8f) 
		{
			v = 1;
		}
		else if (v < 0.4f) {
			v = 0.01f;
		}
		else
		{
			v = (v - 0.4f) / 0.4f;
		}

		if (v < 0.01f) 
		{
			v = 0.01f;
		}

		camera.fieldOfView  = 30 + 30 * v;
		Time.timeScale 		= v;
	}

	private void OnScaleEnd()
	{
		Time.timeScale = 1;
		iTween.Stop(gameObject);
	}

	private void PlayTakePhoto()
	{
		if(takedPhoto){
			return;
		}

		takedPhoto = true;
		StartCoroutine(RoutineTakePhoto());

		Debug.LogError("PlayTakePhoto");
	}

	private IEnumerator RoutineTakePhoto()
	{
		float time     = Time.realtimeSinceStartup;
		for(int i=0;i<4;++i)
		{			
			AudioController.Play("takePhoto");
			float duration = Random.Range(0.1f, 0.5f);
			while(Time.realtimeSinceStartup - time < duration)
			{
				yield return null;
			}
			yield return null;
		}
	}

	private IEnumerator RoutineTimeScale()
	{
		float p = RacingController.RaceDistance - 1;
		while(true)
		{
			p = RacingController.RaceDistance - 1;
			float k = Mathf.Abs(p - targetTransform.transform.position.z);
			// Example: presetCenterZ 20 and the car 9 units short of RaceDistance - 1 give a ratio
			// of 0.45. Raised to 0.4 that is about 0.727, remapped to (0.727 - 0.1) / 0.9 ≈ 0.70,
			// so timeScale is 0.70 and the field of view about 51.
			float t = Mathf.Pow(k/presetCenterZ, 0.4f);

			if(p < targetTransform.transform.position.z)
			{
				OnOutComplete();
				break;
			}
			else
			{
				if (t < 0.1f) 
				{
					t = 0.01f;
				}
				else if (t > 1) {
					t = 1;
				}
				else
				{
					t = (t - 0.1f) / 0.9f;
					if (t < 0.01f) 
					{
						t = 0.01f;
					}
				}
				Time.timeScale      = t;
				camera.fieldOfView  = 30 + 30 * t;
				yield return null;
			}
		}
	}

	void LateUpdate()
	{
		if(targetTransform == null)
		{
			return;
		}
		// The look point is clamped to RaceDistance - 5 .. RaceDistance + 4 and tracked in
		// unscaled time on the y axis only, so the camera keeps yawing smoothly during slow
		// motion.
		Vector3 look = targetTransform.transform.position + new Vector3(0, 0, 1);
		if(look.z < RacingController.RaceDistance - 5)
		{
			look.z = RacingController.RaceDistance - 5;
		}
		if(look.z > RacingController.RaceDistance + 4)
		{
			look.z = RacingController.RaceDistance + 4;
		}

		iTween.LookUpdate(gameObject, iTween.Hash("looktarget", look, "time", 1f, "axis", "y", "ignoretimescale", true));
	}
}
