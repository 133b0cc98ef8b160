using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.Race;

/// <summary>
/// One tier of a league: the race the player runs in it, if any, with its state and end time,
/// and the awards of its top three places.
/// </summary>
public class LeagueTierSetting
{
	LeagueSetting mLeague;
	int mIndex;
	RacingTierDetail mDetail;
	DateTime mExpireTime;

	public Dictionary<int, int> m_topAwardReward;
	public Dictionary<int, int> m_topGloryReward;

	public LeagueTierSetting(LeagueSetting league, int index, RacingTierDetail detail, Dictionary<int, int> topAwardReward, Dictionary<int, int> topGloryReward)
	{
		mLeague = league;
		mIndex = index;
		mDetail = detail;
		m_topAwardReward = topAwardReward;
		m_topGloryReward = topGloryReward;
		// The server sends the seconds left; the end is kept on the local clock.
		mExpireTime = DateTime.Now + TimeSpan.FromSeconds(detail == null ? 0 : detail.RemainSeconds);
	}

	public LeagueSetting league
	{
		get { return mLeague; }
	}

	/// <summary>Tier index 0 to 5, also the car collection that races in it.</summary>
	public int tierIndex
	{
		get { return mIndex; }
	}

	public RacingType raceType
	{
		get { return mLeague.raceType; }
	}

	/// <summary>True while the player has joined a race in this tier.</summary>
	public bool hasElimination
	{
		get { return mDetail != null && !string.IsNullOrEmpty(mDetail.RaceUUID); }
	}

	/// <summary>Id of the player's race in this tier (its chat topic), or null.</summary>
	public string raceUUID
	{
		get { return hasElimination ? mDetail.RaceUUID : null; }
	}

	public RaceStatus raceStatus
	{
		get { return mDetail == null ? RaceStatus.Waiting : mDetail.Status; }
	}

	public DateTime expireTime
	{
		get { return mExpireTime; }
	}

	/// <summary>
	/// The race is waiting for the player's own run.
	/// </summary>
	public bool isHurry
	{
		get { return hasElimination && raceStatus == RaceStatus.Waiting && EliminationMatchController.isRaceUnSubmited(raceUUID); }
	}

	/// <summary>The player's place and score in a ladder race.</summary>
	public int rankIndex
	{
		get { return mDetail == null ? 0 : mDetail.Rank; }
	}

	public int rankScore
	{
		get { return mDetail == null ? 0 : mDetail.Score; }
	}
}
