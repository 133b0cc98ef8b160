/*
 * Counts down like SaleTimeCountView but shows two two-digit fields with unit titles.
 * StartTimeCount always stops any earlier count, keeps the callback for ReStartTimeCount and
 * starts RoutineTimeCount. That routine recomputes the remainder from real elapsed time each
 * second and calls back once at or below zero.
 */
using System;
using System.Collections;
using UnityEngine;

public class ShortTimeCountView : MonoBehaviour
{
	[SerializeField]
	private NativeTextSprite mMinute1 = null;
	[SerializeField]
	private NativeTextSprite mMinute2 = null;
	[SerializeField]
	private NativeTextSprite mSecond1 = null;
	[SerializeField]
	private NativeTextSprite mSecond2 = null;
	[SerializeField]
	private NativeTextSprite mTitle0 = null;
	[SerializeField]
	private NativeTextSprite mTitle1 = null;
	private Action mEvent;
	private TimeSpan leftTime;

	public void StartTimeCount(TimeSpan time, Action callBack)
	{
		this.StopAllCoroutines();
		this.mEvent = callBack;
		// A nonpositive time shows all zeros under M and S and calls back immediately.
		if (time <= TimeSpan.Zero)
		{
			this.timeSpan = TimeSpan.Zero;
			if (callBack != null)
			{
				callBack();
			}
			return;
		}
		this.StartCoroutine(this.RoutineTimeCount(time, callBack));
	}
    public void ReStartTimeCount()
    {
        this.StartTimeCount(timeSpan, mEvent);
    }
	private IEnumerator RoutineTimeCount(TimeSpan timeSpan, Action callback)
	{
		float startTime = Time.realtimeSinceStartup;
		this.timeSpan = timeSpan;
		while (true)
		{
			yield return new WaitForSeconds(1f);
			this.timeSpan = timeSpan.Subtract(TimeSpan.FromSeconds((double)(Time.realtimeSinceStartup - startTime)));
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
			return this.leftTime;
		}
		set
		{
			// Each field splits a value into tens and units digits: 2 days 5 hours gives titles D
			// and H with digits 0, 2, 0, 5. Under an hour, minutes and seconds show instead.
			if (value.Days > 0)
			{
				this.mTitle0.text = "D";
                this.mTitle1.text = "H";
                this.mMinute1.text = value.Days / 10+"";
                this.mMinute2.text = value.Days % 10+"";
                this.mSecond1.text = value.Hours / 10+"";
                this.mSecond2.text = value.Hours % 10+"";
			}
            else if (value.Hours > 0)
			{
                this.mTitle0.text = "H";
				this.mTitle1.text = "M";
                this.mMinute1.text = value.Hours / 10+"";
                this.mMinute2.text = value.Hours % 10+"";
                this.mSecond1.text = value.Minutes / 10+"";
                this.mSecond2.text = value.Minutes % 10+"";
			}
			else
			{
                this.mTitle0.text = "M";
                this.mTitle1.text = "S";
                this.mMinute1.text = value.Minutes / 10 + "";
                this.mMinute2.text = value.Minutes % 10 + "";
                this.mSecond1.text = value.Seconds / 10 + "";
                this.mSecond2.text = value.Seconds % 10 + "";
			}
			this.leftTime = value;
		}
	}
}
