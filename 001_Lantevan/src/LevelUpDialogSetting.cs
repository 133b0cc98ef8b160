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

	public Action callback;
}
