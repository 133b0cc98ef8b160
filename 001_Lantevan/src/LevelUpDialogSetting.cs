using System;

/// <summary>
/// Gold, diamond and energy rewards are separate fields; any left unassigned stay zero.
/// </summary>
public class LevelUpDialogSetting
{
	public int previousLevel;

	public int currentLevel;

	public int rewardGold;

	public int rewardDiamond;

	public int rewardEnergy;

	// The experience total the bar fills up to.
	public int exp;

	public int perfectLaneValue;

	public bool GloryLevelUp;

	public Action callback;
}
