using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using Lantevan.Jallabex.Protocol.Race;
using UnityEngine;
using Xunit;

// The knockout match from the world map against the game-server stand-in: joining, racing its
// rounds, collecting its award and watching a decided round's replay.
public class EliminationJobTests : JobTest
{
	// Boots with the other players running each race in the given time, and joins the knockout league
	// by the garage's race tile, the map's marker and its panel.
	static GameSession Join(int othersTime, out PlayerState player)
	{
		PlayerState state = null;
		GameSession session = GameSession.Boot(seed =>
		{
			state = seed;
			foreach (int userID in seed.raceTimes.Keys.ToList())
			{
				seed.raceTimes[userID] = othersTime;
			}
		});
		player = state;
		RaceLeague(ToWorld().kickoutRace);
		GameSession.StepUntil(() => Engine.loadedScene == "eliminationMatch" && Find<EliminationBottomView>() != null);
		return session;
	}

	// The bottom view's race button, then the props page's go: the round's race runs to its end page,
	// whose end submits the player's race (EliminationRacingBinding); its next button leads back.
	static RacingResult RaceRound()
	{
		Click(Field<CommonButtonWithIconAndLabel>(Find<EliminationBottomView>(), "btnLeft").touchableObject);
		Click(Field<CommonButton>(Find<DailyRankPropsPanelView>(), "m_go").touchableObject);
		RacingResult shown = null;
		Action<RacingResult> onShow = result => shown = result;
		EndPageController.delegateOnShow += onShow;
		GameSession.StepUntil(() => shown != null, 8000);
		EndPageController.delegateOnShow -= onShow;
		Click(Field<Sprite>(Find<EndPageView>(), "NextBtn").touchableObject);
		// The round closes a moment later.
		GameSession.StepUntil(() => Engine.loadedScene == "eliminationMatch" && EliminationMatchController.myResult != MathResult.SUBMITTED);
		return shown;
	}

	[Fact]
	public void A_knockout_is_joined_raced_round_by_round_to_its_final_and_its_award_collected()
	{
		PlayerState player;
		using (Join(30000, out player))
		{
			int fuel = player.user.oil;
			RaceRound();
			Assert.Equal(fuel - 1, player.user.oil);
			Assert.Equal(EliminationMatchController.Progress.Top8, EliminationMatchController.currentProgress);
			RaceRound();
			RaceRound();
			RaceRound();
			Assert.Equal(EliminationMatchController.Progress.Top1, EliminationMatchController.currentProgress);
			int dollar = UserProfile.Dollar;
			Click(Field<AwardView>(Find<EliminationBottomView>(), "awardView").touchableObject);
			GameSession.StepUntil(() => UserProfile.Dollar == dollar + 5000);
			Assert.Equal(player.user.dollar, UserProfile.Dollar);
		}
	}

	[Fact]
	public void A_decided_rounds_replay_shows_both_sides_races()
	{
		PlayerState player;
		using (Join(20000, out player))
		{
			RacingResult raced = RaceRound();
			List<MatcherResultView> firstRound = Field<List<MatcherResultView>>(Find<EliminationMatchView>(), "Top8PlayCells");
			Click(Field<Sprite>(firstRound[0], "replayButton").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "race" && RacingController.Replay2 != null);
			Assert.Equal((int)(raced.SelfPerformance.Clutch * 1000), RacingController.Replay1.finalData.WholeTime);
			Assert.Equal(20000, RacingController.Replay2.finalData.WholeTime);
		}
	}
}
