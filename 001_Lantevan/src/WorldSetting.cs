/*
 * Holds static world state for the whole process: which random events have happened, keyed by
 * league id or by tier uuid, and the loaded league settings by league id. AddLeague fills the
 * dictionary and marks defeated leagues and general-race elimination leagues as happened. Lookups
 * scan each league's six tiers. ExitAndPushNotification uses the same scan to schedule a local
 * notification.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldSetting
{
    private static HashSet<int> eventHasBeenHappened = new HashSet<int>();

    private static HashSet<string> eventHasBeenHappenedUUIDs = new HashSet<string> ();
	/// <summary>
	/// Duplicates are ignored; each id is held at most once.
	/// </summary>
	public static void MarkEventHappenForLeague(int leagueId)
    {
        if (!eventHasBeenHappened.Contains(leagueId))
        {
            eventHasBeenHappened.Add(leagueId);
        }
    }

	public static bool HasEventHappenForLeague(int leagueId)
    {
        return eventHasBeenHappened.Contains(leagueId);
    }

    public static void RemoveEventHappenForLeague(int leagueId)
    {
        eventHasBeenHappened.Remove(leagueId);
    }

	public static void MarkEventHappenForLeagueTier(string uuid)
	{
		if (!eventHasBeenHappenedUUIDs.Contains(uuid))
		{
			eventHasBeenHappenedUUIDs.Add(uuid);
		}
	}
	
	public static bool HasEventHappenForLeagueTier(string uuid)
	{
		return eventHasBeenHappenedUUIDs.Contains(uuid);
	}
	
	public static void RemoveEventHappenForLeagueTier(string uuid)
	{
		eventHasBeenHappenedUUIDs.Remove(uuid);
	}

    private static Dictionary<int, LeagueSetting> leagueSettings = new Dictionary<int, LeagueSetting>();

    /// <summary>
    /// Empties only the league dictionary; both happened-sets keep their entries.
    /// </summary>
    public static void Clear()
    {
        leagueSettings.Clear();
    }

	/// <summary>
	/// Finds the earliest expireTime among general-race elimination tiers whose race is not
	/// reported unsubmitted, and schedules a notification two minutes before it. MaxValue means no
	/// tier qualified, and then nothing is scheduled.
	/// </summary>
	public static void ExitAndPushNotification()
	{
		System.DateTime leastTime = System.DateTime.MaxValue;
		foreach (int leagueId in leagueSettings.Keys)
		{
			LeagueSetting leagueSetting = leagueSettings[leagueId];
			for (int i = 0; i < 6; ++i)
			{
				LeagueTierSetting tierSetting = leagueSettings[leagueId].GetTierSetting(i);
				if (tierSetting.raceType == Lantevan.Jallabex.Protocol.Race.RacingType.General && tierSetting.hasElimination)
				{
					if (EliminationMatchController.isRaceUnSubmited(tierSetting.raceUUID) == false && tierSetting.expireTime < leastTime)
					{
						leastTime = tierSetting.expireTime;
					}
				}
			}
		}

		if (leastTime != System.DateTime.MaxValue)
		{
			OffLineNotificationController.Add(new OffLineNotificationController.Notification()
				{
					ContentText = "EliminationWillBeEndSoon!",
					TickerText = "EliminationWillBeEndSoon!",
					ID = "EliminationWillBeEndSoon!",
					DateTime = leastTime - System.TimeSpan.FromMinutes(2)
				});
		}
	}

    /// <summary>
    /// Dictionary.Add throws if the league id is already present.
    /// </summary>
    public static void AddLeague(LeagueSetting leagueSetting)
    {
        leagueSettings.Add(leagueSetting.LeagueId, leagueSetting);
        if (leagueSetting.isDefeated)
        {
            MarkEventHappenForLeague(leagueSetting.LeagueId);
        }
        else if (leagueSetting.raceType == Lantevan.Jallabex.Protocol.Race.RacingType.General && leagueSetting.hasElimination)
        {
            MarkEventHappenForLeague(leagueSetting.LeagueId);
        }

    }

    public static LeagueSetting GetLeague(int leagueId)
    {
        LeagueSetting leagueSetting = null;
        leagueSettings.TryGetValue(leagueId, out leagueSetting);
        return leagueSetting;
    }

    public static Dictionary<int, LeagueSetting>.KeyCollection LeagueIds
    {
        get { return leagueSettings.Keys; }
    }

	/// <summary>
	/// Returns the league holding the first tier whose raceUUID matches, with that tier's index
	/// 0-5; with no match, returns null and index 0.
	/// </summary>
	public static LeagueSetting FindTierSettingByUUID(string uuid, out int index)
	{
		foreach (int leagueId in leagueSettings.Keys)
		{
			LeagueSetting leagueSetting = leagueSettings[leagueId];
			for (int i = 0; i < 6; ++i)
			{
				LeagueTierSetting tierSetting = leagueSettings[leagueId].GetTierSetting(i);
				if (tierSetting.raceUUID == uuid)
				{
					index = i;
					return leagueSetting;
				}
			}
		}
		index = 0;
		return null;
	}


}
