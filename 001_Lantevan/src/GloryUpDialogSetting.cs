/*
 * Plain data holder: a glory level, an award amount and type, and an Action callback.
 */
using System;
using Lantevan.JallaBex.Protocol.Common;

public class GloryUpDialogSetting
{
	public int gloryLevel;
	public int awardAmount;
	public AwardType awardType;
	public Action callback;
}
