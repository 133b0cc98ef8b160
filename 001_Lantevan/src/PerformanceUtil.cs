using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Measures the frame rate the device keeps, so costly effects can be turned off on slow ones.
/// </summary>
public static class PerformanceUtil
{
	/// <summary>
	/// Frames per second of the last check; while one runs, the rate so far. 60 before any check.
	/// </summary>
	public static float fpsValue = 60f;

	/// <summary>
	/// Counts frames for the given seconds of real time, then stores the rate and hands it over.
	/// </summary>
	public static Coroutine StartCheck(float seconds, Action<float> onChecked)
	{
		return MainThreadRunner.RunCoroutine(RoutineCheck(seconds, onChecked));
	}

	static IEnumerator RoutineCheck(float seconds, Action<float> onChecked)
	{
		float start = Time.realtimeSinceStartup;
		int frames = 0;
		while (true)
		{
			yield return null;
			frames++;
			float elapsed = Time.realtimeSinceStartup - start;
			if (elapsed > 0f)
			{
				fpsValue = frames / elapsed;
			}
			if (elapsed >= seconds)
			{
				break;
			}
		}
		if (onChecked != null)
		{
			onChecked(fpsValue);
		}
	}
}
