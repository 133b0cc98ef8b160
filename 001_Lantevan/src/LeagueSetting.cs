using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Race;

/// <summary>
/// One league of the world map as the server describes it: its rules, its six tiers (one per car
/// collection) and which tier the player has selected.
/// </summary>
public class LeagueSetting
{
	public const int TIER_COUNT = 6;

	RacingInfo mInfo;
	LeagueTierSetting[] mTiers = new LeagueTierSetting[TIER_COUNT];
	int mSelectedTierIndex;

	public LeagueSetting(RacingInfo info)
	{
		mInfo = info;
		for (int i = 0; i < TIER_COUNT; i++)
		{
			RacingTierDetail detail = null;
			if (info.TMap != null)
			{
				info.TMap.TryGetValue((byte)i, out detail);
			}
			mTiers[i] = new LeagueTierSetting(this, i, detail, TopThree(info.RankAward, i), TopThree(info.GloryAward, i));
		}
	}

	/// <summary>
	/// The award of ranks 1 to 3 in one tier; a rank the server leaves out awards 0.
	/// </summary>
	static Dictionary<int, int> TopThree(Dictionary<byte, Dictionary<int, int>> awards, int tier)
	{
		Dictionary<int, int> table = null;
		if (awards != null)
		{
			awards.TryGetValue((byte)tier, out table);
		}
		Dictionary<int, int> topThree = new Dictionary<int, int>();
		for (int rank = 1; rank <= 3; rank++)
		{
			int value = 0;
			if (table != null)
			{
				table.TryGetValue(rank, out value);
			}
			topThree.Add(rank, value);
		}
		return topThree;
	}

	public RacingInfo info
	{
		get { return mInfo; }
	}

	public int LeagueId
	{
		get { return mInfo.RacingInfoID; }
	}

	public RacingType raceType
	{
		get { return mInfo.Type; }
	}

	public RacingLen mile
	{
		get { return mInfo.RaceLen; }
	}

	public string title
	{
		get { return mInfo.Title; }
	}

	public string description
	{
		get { return mInfo.Description; }
	}

	/// <summary>Fuel one race of this league takes.</summary>
	public int fuelCost
	{
		get { return mInfo.BodyExpense; }
	}

	public AwardType awardType
	{
		get { return mInfo.AwardType; }
	}

	public bool isNitroEnable
	{
		get { return mInfo.UseN; }
	}

	/// <summary>Whether the race shows its shift tips.</summary>
	public bool isTipEnable
	{
		get { return mInfo.HasOperation; }
	}

	/// <summary>Player level the league opens at.</summary>
	public int NeedCarTierLevel
	{
		get { return mInfo.LockLevel; }
	}

	/// <summary>
	/// 1 where nitro counts in this league's races, so the nitro props apply; 0 otherwise.
	/// </summary>
	public int HazardPunish
	{
		get { return isNitroEnable ? 1 : 0; }
	}

	/// <summary>
	/// A car may race here when the league names no cars, or names this one.
	/// </summary>
	public bool IsCarAllowed(CarProfile car)
	{
		if (car == null) return false;
		return mInfo.CarLimit == null || mInfo.CarLimit.Count == 0 || mInfo.CarLimit.Contains(car.car_id);
	}

	public LeagueTierSetting GetTierSetting(int index)
	{
		return mTiers[index];
	}

	public int selectedTierIndex
	{
		get { return mSelectedTierIndex; }
		set { mSelectedTierIndex = Math.Max(0, Math.Min(TIER_COUNT - 1, value)); }
	}

	public LeagueTierSetting currentTier
	{
		get { return mTiers[mSelectedTierIndex]; }
	}

	/// <summary>The player races in at least one tier of this league.</summary>
	public bool hasElimination
	{
		get
		{
			for (int i = 0; i < TIER_COUNT; i++)
			{
				if (mTiers[i].hasElimination) return true;
			}
			return false;
		}
	}

	/// <summary>The player was knocked out in a tier of this league.</summary>
	public bool isDefeated
	{
		get
		{
			for (int i = 0; i < TIER_COUNT; i++)
			{
				if (mTiers[i].hasElimination && mTiers[i].raceStatus == RaceStatus.Exit) return true;
			}
			return false;
		}
	}
}
