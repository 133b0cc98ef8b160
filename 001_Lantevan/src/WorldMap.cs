using Lantevan.Jallabex.Protocol.Race;
using UnityEngine;

/// <summary>
/// The world map scene's map: loads the leagues when it starts, and holds the buttons the
/// tutorial points at. The next-race button opens the career races, the league markers pick
/// their league, the random-race marker opens the random race and the friend and stranger markers
/// open the challenges.
/// </summary>
public class WorldMap : MonoBehaviour
{
	public Transform basePanel;
	public Transform nextRace;
	public Transform rankRace;
	public Transform friendRace;
	public Transform strangerRace;
	public Transform kickoutRace;
	public Transform deadlyRace;

	void Awake()
	{
		TouchableObject nextRaceTouch = nextRace == null ? null : nextRace.GetComponent<TouchableObject>();
		if (nextRaceTouch != null)
		{
			nextRaceTouch.SetClickEvent(() => WorldMapController.ToCareerRacing());
		}
		JoinLeague(rankRace, RacingType.DailyLadder);
		JoinLeague(kickoutRace, RacingType.General);

		// The panels are found where the markers look for them (WorldRandomEventView.DetectIsFromEvent).
		WorldRandomPanelView randomPanel = transform.Find("BottomRegionFit/RandomPanel").GetComponent<WorldRandomPanelView>();
		randomPanel.SetRaceEvent(RandomRaceController.ToRace);
		deadlyRace.GetComponent<WorldRandomEventView>().SetSelectEvent(randomPanel.Show);
		WorldChallengePanelView challengePanel = transform.Find("BottomRegionFit/ChallengePanel").GetComponent<WorldChallengePanelView>();
		friendRace.GetComponent<WorldChallengeEventView>().SetSelectEvent(() => challengePanel.Show(false));
		strangerRace.GetComponent<WorldChallengeEventView>().SetSelectEvent(() => challengePanel.Show(true));
	}

	/// <summary>
	/// A league marker selects the league of its kind that the server sent, at the tier last picked.
	/// </summary>
	void JoinLeague(Transform marker, RacingType type)
	{
		marker.GetComponent<TouchableObject>().SetClickEvent(() =>
		{
			foreach (int leagueId in WorldSetting.LeagueIds)
			{
				LeagueSetting league = WorldSetting.GetLeague(leagueId);
				if (league.raceType == type)
				{
					WorldMapController.Select(leagueId, league.selectedTierIndex);
					return;
				}
			}
		});
	}

	void Start()
	{
		DialogManager.UnloadDialog<SceneLoadingDialog>();
		WorldMapController.Load();
	}
}
