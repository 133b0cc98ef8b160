/*
 * Modal guide dialog built from a TutorialGuideDialogSetting: Setup fills the text, icon, scale,
 * mask opacity and countdown target. Show fades everything in through iTween, calling SetAlphaAll
 * or SetAlphaWithoutOK by name, and starts a per-frame countdown if the timer text was enabled.
 * ChangeMessageTo fades only the message, timer and icons out, swaps the text in the completion
 * callback, then fades them back in. Setup must run before Show, because Show reads the timer's
 * active state and the countdown target that Setup stores. Hide stops the countdown coroutine and
 * deactivates the dialog.
 */
using System;
using System.Collections;
using UnityEngine;

public class TutorialGuideDialog : MonoBehaviour
{
	/// <summary>
	/// Null (0) means no race icon, and any other value picks raceIconRegion[value - 1].
	/// </summary>
	public enum RaceIconStatus
	{
		Null,
		CareerRace,
		RankRace,
		EliminationRace,
		ChallengeWorldRace,
		ChallegenFriendRace,
		RandomRace,
		NoNitro,
		NoTip
	}

	/// <summary>
	/// Null (0) means no tier icon, and any other value picks tierIconRegion[value - 1].
	/// </summary>
	public enum TierIconStatus
	{
		Null,
		T2,
		T3,
		T4,
		T5,
		T6
	}

	[SerializeField]
	private Sprite boardSprite;

	[SerializeField]
	private RGBARectangle maskRect;

	[SerializeField]
	private CommonButton okButton;

	[SerializeField]
	private NativeTextSprite okButtonText;

	[SerializeField]
	private Sprite messageForLeft;

	[SerializeField]
	private NativeTextSprite okText;

	[SerializeField]
	private NativeTextSprite messageTxt;

	[SerializeField]
	private NativeTextSprite guideMessageTxt;

	[SerializeField]
	private Sprite raceIcon;

	[SerializeField]
	private TextureRegion[] raceIconRegion;

	[SerializeField]
	private Sprite tierIcon;

	[SerializeField]
	private TextureRegion[] tierIconRegion;

	[SerializeField]
	private NativeTextSprite timeTxt;

	/// <summary>
	/// New text held by ChangeMessageTo until the fade-out completes and the text is applied.
	/// </summary>
	private string message;

	private int hour;

	private string hourStr;

	private int minute;

	private string minuteStr;

	private int second;

	private string secondStr;

	/// <summary>
	/// Multiplies the fade value for the mask only, so at full fade the mask sits at this opacity;
	/// Setup overwrites it.
	/// </summary>
	private float maskAlpha = 0.8f;

	/// <summary>
	/// Target time the countdown runs towards, despite the name; with this default the timer shows
	/// zero.
	/// </summary>
	private DateTime countFrom = DateTime.Now;

	private void Awake()
	{
		((BaseMonoBehaviour)maskRect).touchableObject.SetDownEvent(() => true);
		// A z of -180 is lower than the -170, -160 and -150 used by the other tutorial pieces.
		base.transform.localPosition = new Vector3(0f, 0f, -180f);
		base.gameObject.SetActive(false);
	}

	private void SetOkEvent(Action okAction)
	{
		// A null okAction still closes the dialog, because Hide runs after the check.
		okButton.touchableObject.SetClickEvent(delegate()
		{
			if (okAction != null)
			{
				okAction();
			}
			Hide();
		});
	}

	public void Setup(TutorialGuideDialogSetting setting)
	{
		((BaseMonoBehaviour)boardSprite).transform.localScale = setting.dialogScale;
		maskAlpha = setting.maskAlpha;
		((Component)timeTxt).gameObject.SetActive(setting.showTimeCount);
		countFrom = setting.countTimeFrom;
		SetOkEvent(setting.okAction);
		okText.text = setting.okText;
		messageTxt.text = setting.message;
		// Wrapped at 325 width and placed at y 125 when no icon is shown; an icon moves it down to
		// y 85.
		guideMessageTxt.SetTextWithLimitWidth(setting.messageWithNoOk, 325f);
		((Component)guideMessageTxt).transform.localPosition = new Vector3(-5f, 125f, -1f);
		((Component)raceIcon).gameObject.SetActive(false);
		((Component)tierIcon).gameObject.SetActive(false);
		// The race icon wins when both statuses are set. For example, RankRace (2) uses
		// raceIconRegion[1]. The region arrays need 8 and 5 entries to cover every non-Null value,
		// or indexing throws.
		if (setting.raceIconStatus != 0)
		{
			((Component)guideMessageTxt).transform.localPosition = new Vector3(-5f, 85f, -1f);
			((Component)raceIcon).gameObject.SetActive(true);
			raceIcon.SetImageRegion(raceIconRegion[(int)(setting.raceIconStatus - 1)]);
		}
		else if (setting.tierIconStatus != 0)
		{
			((Component)guideMessageTxt).transform.localPosition = new Vector3(-5f, 85f, -1f);
			((Component)tierIcon).gameObject.SetActive(true);
			tierIcon.SetImageRegion(tierIconRegion[(int)(setting.tierIconStatus - 1)]);
		}
		if (setting.showTimeCount)
		{
			// Puts the timer under the message: y minus the scaled text height. For example, y 85,
			// height 100 and scale 0.5 give 35.
			float num = ((Component)guideMessageTxt).transform.localPosition.y - guideMessageTxt.textMesh.size.y * ((Component)guideMessageTxt).transform.localScale.y;
			((Component)timeTxt).transform.localPosition = new Vector3(100f, num, -1f);
		}
	}

	public void Show(bool showOkButton)
	{
		base.gameObject.SetActive(true);
		iTween.Stop(((Component)boardSprite).gameObject);
		// Zeroing everything first means that without the OK button, the button and its text stay
		// invisible.
		SetAlphaAll(0f);
		if (showOkButton)
		{
			iTween.ValueTo(base.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onupdate", "SetAlphaAll", "ignoretimescale", true));
			okButton.touchableObject.IsTouchEnable = true;
		}
		else
		{
			iTween.ValueTo(base.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onupdate", "SetAlphaWithoutOK", "ignoretimescale", true));
			// The button stays untouchable until ChangeMessageTo with okButtonChange brings it
			// back.
			okButton.touchableObject.IsTouchEnable = false;
		}
		// Timer visibility comes from Setup's showTimeCount.
		if (((Component)timeTxt).gameObject.activeSelf)
		{
			StartTimeCountTo(countFrom);
		}
	}

	public void ChangeMessageTo(string newMessage, bool okButtonChange)
	{
		message = newMessage;
		if (okButtonChange)
		{
			// The OK variant's completion callback also fades the button in and enables it only
			// once the message fade ends.
			iTween.ValueTo(base.gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.5f, "onupdate", "OnMessageUpdate", "oncomplete", "OnMessageUpdateCompleteWithOK", "ignoretimescale", true));
		}
		else
		{
			iTween.ValueTo(base.gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.5f, "onupdate", "OnMessageUpdate", "oncomplete", "OnMessageUpdateCompleteWithoutOK", "ignoretimescale", true));
		}
	}

	public bool IsClose
	{
		get
		{
			// Also true when a parent object is inactive, not only this one.
			return !base.gameObject.activeInHierarchy;
		}
	}

	private void SetAlphaAll(float alpha)
	{
		// For example, fade 0.5 with maskAlpha 0.8 gives the mask 0.2 less than the board, at 0.4.
		maskRect.meshWrapper.alpha = alpha * maskAlpha;
		boardSprite.meshWrapper.alpha = alpha;
		messageForLeft.meshWrapper.alpha = alpha;
		guideMessageTxt.textMesh.alpha = alpha;
		timeTxt.textMesh.alpha = alpha;
		raceIcon.meshWrapper.alpha = alpha;
		tierIcon.meshWrapper.alpha = alpha;
		okButton.sprite.meshWrapper.alpha = alpha;
		okButtonText.textMesh.alpha = alpha;
	}

	private void SetAlphaWithoutOK(float alpha)
	{
		maskRect.meshWrapper.alpha = alpha * maskAlpha;
		boardSprite.meshWrapper.alpha = alpha;
		messageForLeft.meshWrapper.alpha = alpha;
		guideMessageTxt.textMesh.alpha = alpha;
		timeTxt.textMesh.alpha = alpha;
		raceIcon.meshWrapper.alpha = alpha;
		tierIcon.meshWrapper.alpha = alpha;
	}

	private void OnMaskUpdate(float alpha)
	{
		// Replaces the mask's whole color with black at this alpha, rather than only its alpha as
		// SetAlphaAll does.
		maskRect.meshWrapper.Color = new Color(0f, 0f, 0f, alpha);
	}

	/// <summary>
	/// Leaves the board, mask and OK button as they are, so only the message area flickers during a
	/// change.
	/// </summary>
	private void OnMessageUpdate(float alpha)
	{
		guideMessageTxt.textMesh.alpha = alpha;
		timeTxt.textMesh.alpha = alpha;
		raceIcon.meshWrapper.alpha = alpha;
		tierIcon.meshWrapper.alpha = alpha;
	}

	private void OnOKButtonUpdate(float alpha)
	{
		okButton.sprite.meshWrapper.alpha = alpha;
		okButtonText.textMesh.alpha = alpha;
	}

	private void OnMessageUpdateCompleteWithOK()
	{
		guideMessageTxt.SetTextWithLimitWidth(message, 325f);
		iTween.ValueTo(base.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onupdate", "OnMessageUpdate", "oncomplete", "OnEnableOK", "ignoretimescale", true));
		iTween.ValueTo(base.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onupdate", "OnOKButtonUpdate", "ignoretimescale", true));
	}

	private void OnMessageUpdateCompleteWithoutOK()
	{
		guideMessageTxt.SetTextWithLimitWidth(message, 325f);
		// OK touch state is left unchanged on this path.
		iTween.ValueTo(base.gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "onupdate", "OnMessageUpdate", "ignoretimescale", true));
	}

	private void OnEnableOK()
	{
		okButton.touchableObject.IsTouchEnable = true;
	}

	public void Hide()
	{
		// Ends a running countdown so it stops writing to a hidden timer.
		StopAllCoroutines();
		iTween.Stop(((Component)boardSprite).gameObject);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Formats as HH:MM:SS with zero padding. TimeSpan.Hours excludes whole days, so 1 day 2 h 5
	/// min 9 s shows "02:05:09".
	/// </summary>
	private TimeSpan timeToShow
	{
		set
		{
			hour = value.Hours;
			minute = value.Minutes;
			second = value.Seconds;
			if (hour < 10)
			{
				hourStr = "0" + hour + ":";
			}
			else
			{
				hourStr = hour + ":";
			}
			if (minute < 10)
			{
				minuteStr = "0" + minute + ":";
			}
			else
			{
				minuteStr = minute + ":";
			}
			if (second < 10)
			{
				secondStr = "0" + second;
			}
			else
			{
				secondStr = second + string.Empty;
			}
			timeTxt.text = hourStr + minuteStr + secondStr;
		}
	}

	private void StartTimeCountTo(DateTime to)
	{
		// Only one countdown runs at a time; a second Show restarts it.
		StopAllCoroutines();
		StartCoroutine(RoutineStartTimeCount(to));
	}

	private IEnumerator RoutineStartTimeCount(DateTime to)
	{
		TimeSpan remainTime;
		while (true)
		{
			// Recomputed each frame from the clock, so the display tracks wall time and not game
			// time.
			remainTime = to - DateTime.Now;
			// Once the target has passed, the timer shows 00:00:00 and the coroutine ends.
			if (remainTime < TimeSpan.Zero)
			{
				remainTime = TimeSpan.Zero;
				timeToShow = remainTime;
				yield break;
			}
			timeToShow = remainTime;
			yield return 0;
		}
	}
}
