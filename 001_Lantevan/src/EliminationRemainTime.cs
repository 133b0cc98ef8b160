/*
 * Shows a countdown as six single-digit text sprites for hours, minutes and seconds. A coroutine
 * recomputes the remaining time from the local clock every frame until the target passes.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 淘汰赛剩余时间
/// </summary>
public class EliminationRemainTime : MonoBehaviour
{
    [SerializeField]
    private NativeTextSprite oddNumHour1, oddNumHour2, oddNumMiniute1, oddNumMinute2, oddNumSecond1, oddNumSecond2;
    private int hour, minute, second;

    /// <summary>
    /// Splits each part into tens and ones digits, so 1 h 5 m 42 s shows 0 1 0 5 4 2. Hours is
    /// TimeSpan.Hours (0 to 23), so whole days are not shown.
    /// </summary>
    public System.TimeSpan TimeCount
    {
        set
        {
            hour = value.Hours;
            minute = value.Minutes;
            second = value.Seconds;
            oddNumHour1.text = (hour / 10) + "";
            oddNumHour2.text = (hour % 10) + "";
            oddNumMiniute1.text = (minute / 10) + "";
            oddNumMinute2.text = (minute % 10) + "";
            oddNumSecond1.text = (second / 10) + "";
            oddNumSecond2.text = (second % 10) + "";
        }
    }
    /// <summary>
    /// 开始时间倒计时
    /// </summary>
    /// <param name="closeTime"></param>
    public void StartTimeCountTo(System.DateTime closeTime)
    {
        // Stopping first means a new call replaces a running countdown instead of two coroutines
        // writing the digits.
        StopAllCoroutines();
        StartCoroutine(RoutineStartTimeCount(closeTime));
    }

    IEnumerator RoutineStartTimeCount(System.DateTime closeTime)
    {
        System.TimeSpan count = closeTime - System.DateTime.Now;

        while (true)
        {
            count = closeTime - System.DateTime.Now;
            // Once closeTime has passed, all zeros are shown once and the coroutine ends.
            if (count < System.TimeSpan.Zero)
            {
                count = System.TimeSpan.Zero;
                TimeCount = count;
                break;
            }
            else
            {
                TimeCount = count;
                // Yielding 0 waits one frame.
                yield return 0;
            }
        }
    }
}
