/*
 * Plain fields for a league award dialog: rank, award type and amount, glory, car garage level and
 * score, league level, title and description text, and an Action callback.
 */
using Lantevan.JallaBex.Protocol.Common;
using System;

public class LeagueAwardDialogSetting
{
	public int rank;

	public AwardType awardType;

	public int awardAmount;

	public int glory;

	public int carGarageLevel;

	public float carScore;

	public int leagueLevel;

	public string title;

	public string description;

	public Action callback;
}
