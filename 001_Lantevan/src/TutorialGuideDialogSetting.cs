/*
 * Bundles the options that TutorialGuideDialog.Setup reads. The defaults give unit scale, 0.8 mask
 * opacity and a countdown target equal to the creation time, which shows zero.
 */
using System;
using UnityEngine;

public class TutorialGuideDialogSetting
{
	public Action okAction;

	public string okText;

	public string npcName;

	public string titleTip;

	public string message;

	public string messageWithNoOk;

	public TutorialGuideDialog.RaceIconStatus raceIconStatus;

	public TutorialGuideDialog.TierIconStatus tierIconStatus;

	public bool showTimeCount;

	public Vector3 dialogScale = Vector3.one;

	public float maskAlpha = 0.8f;

	public DateTime countTimeFrom = DateTime.Now;
}
