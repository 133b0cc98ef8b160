/*
 * Counts a sale's remaining time down once a second, shows it as its two largest units and runs a
 * callback on reaching zero. StartTimeCount stores the callback for ReStartTimeCount and starts
 * RoutineTimeCount, which writes through the timeSpan setter. leftTime is the shared value that
 * pausing and restarting resume from.
 */
using System;
using System.Collections;
using UnityEngine;

public class SaleTimeCountView : MonoBehaviour
{
	[SerializeField]
	private NativeTextSprite textCount = null;
	private Action timeOut;
	[SerializeField]
	private FontMaterialManager m_fontMaterialMgr = null;
	[SerializeField]
	private GameObject m_title = null;

    private TimeSpan leftTime;

	private void Awake()
	{
		isUseDarkFont = false;
	}

	public void StartTimeCount(TimeSpan leftTime, Action callBack)
	{
		timeOut = callBack;
		// If the time is already up, the view shows zero and calls back at once, even while
		// inactive.
		if (leftTime <= TimeSpan.Zero)
		{
			StopAllCoroutines();
            this.timeSpan = TimeSpan.Zero;
			if (callBack != null)
			{
				callBack();
			}
			return;
		}
		// An inactive object can't run coroutines, so this returns with the callback stored and
		// the display unchanged.
		if (!gameObject.activeInHierarchy)
		{
			return;
		}
		StopAllCoroutines();
		if (!gameObject.activeSelf)
		{
			return;
		}
		StartCoroutine(RoutineTimeCount(leftTime, callBack));
	}

	public void ReStartTimeCount()
	{
		StartTimeCount(timeSpan, timeOut);
	}

	private IEnumerator RoutineTimeCount(TimeSpan timeSpan, Action callback)
	{
		// Remaining time is the start value minus real elapsed time rather than a count of ticks,
		// so late ticks add no drift. Example: 90 s left and 1.02 s elapsed gives 88.98 s, shown
		// as "1M 28S".
		float time = Time.realtimeSinceStartup;
		this.timeSpan = timeSpan;
		while (true)
		{
			yield return new WaitForSeconds(1f);
            this.timeSpan = timeSpan.Subtract(TimeSpan.FromSeconds(Time.realtimeSinceStartup - time));
			if (this.timeSpan <= TimeSpan.Zero)
			{
				if (callback != null)
				{
					callback();
					yield break;
				}
				yield break;
			}
		}
	}

	public TimeSpan timeSpan
	{
		get
		{
			return leftTime;
		}
		set
		{

			// Shows the two largest nonzero units, so 1 day 3 hours reads "1D 3H"; under a minute
			// only seconds show, so zero reads "0S".
			if (value.Days > 0)
			{
				textCount.text = value.Days + "D " + value.Hours + "H";
			}
			else if (value.Hours > 0)
			{
				textCount.text = value.Hours + "H " + value.Minutes + "M";
			}
			else if (value.Minutes > 0)
			{
				textCount.text = value.Minutes + "M " + value.Seconds + "S";
			}
			else
			{
				textCount.text = value.Seconds + "S";
			}
	
			leftTime = value;
		}
	}

	public bool showTimeCountTitle
	{
		set
		{
			m_title.SetActive(value);
		}
	}

	/// <summary>
	/// Pausing stops the count and keeps the time left; resuming counts on from there.
	/// </summary>
	public bool isTimeCountPause
	{
		set
		{
			if (value)
			{
				StopAllCoroutines();
			}
			else if (leftTime > TimeSpan.Zero)
			{
				ReStartTimeCount();
			}
		}
	}

	public bool isUseDarkFont
	{
		set
		{
			if (value)
			{
				var mats = m_fontMaterialMgr.FindAvaliableMaterialsByFont(textCount.font);
				for (var i = 0; i < mats.Length; i++)
				{
					if (mats[i].name == "AdobeHeitiStd-Regular_ZGreater")
					{
						textCount.material = mats[i];
						break;
					}
				}
			}
			else
			{
				var mats = m_fontMaterialMgr.FindAvaliableMaterialsByFont(textCount.font);
				for (var i = 0; i < mats.Length; i++)
				{
					if (mats[i].name == "AdobeHeitiStd-Regular_GUI")
					{
						textCount.material = mats[i];
						break;
					}
				}
			}
		}
	}

}
