using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Countdown label in hours, minutes and seconds (HH:MM:SS), ticking once a second. Whole days
/// count into the hours, so 1 day 2 hours shows as 26:00:00.
/// </summary>
public class TimeCounterView : MonoBehaviour
{
	[SerializeField]
	private NativeTextSprite m_text;

	private TimeSpan m_leftTime;

	/// <summary>
	/// Restarts the count from the given time; zero or less shows 00:00:00 and stops.
	/// </summary>
	public void StartTimeCount(TimeSpan leftTime)
	{
		StopAllCoroutines();
		timeSpan = leftTime;
		if (m_leftTime > TimeSpan.Zero && gameObject.activeInHierarchy)
		{
			StartCoroutine(RoutineTimeCount(m_leftTime));
		}
	}

	/// <summary>
	/// Measured from realtimeSinceStartup, so timeScale and slow frames do not skew it.
	/// </summary>
	private IEnumerator RoutineTimeCount(TimeSpan leftTime)
	{
		float start = Time.realtimeSinceStartup;
		while (m_leftTime > TimeSpan.Zero)
		{
			yield return new WaitForSeconds(1f);
			timeSpan = leftTime - TimeSpan.FromSeconds(Time.realtimeSinceStartup - start);
		}
	}

	public TimeSpan timeSpan
	{
		get
		{
			return m_leftTime;
		}
		set
		{
			if (value < TimeSpan.Zero)
			{
				value = TimeSpan.Zero;
			}
			m_leftTime = value;
			m_text.text = string.Format("{0:00}:{1:00}:{2:00}", (int)value.TotalHours, value.Minutes, value.Seconds);
		}
	}
}
