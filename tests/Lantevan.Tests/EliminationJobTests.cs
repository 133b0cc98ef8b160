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

	// The bottom bar the page shows.
	static EliminationBottomView ShownBar()
	{
		return Field<EliminationBottomView>(Find<EliminationUI>(), "bottomView");
	}

	// A race (the player's or a watched replay) runs to its end page; its next button, enabled at the
	// end of its animation, leads back.
	static RacingResult RaceToItsEnd()
	{
		RacingResult shown = null;
		Action<RacingResult> onShow = result => shown = result;
		EndPageController.delegateOnShow += onShow;
		GameSession.StepUntil(() => shown != null, 8000);
		EndPageController.delegateOnShow -= onShow;
		ClickWhenPressable(Field<Sprite>(Find<EndPageView>(), "NextBtn").touchableObject);
		return shown;
	}

	// The bottom bar's race button, then the props page's go: the round's race runs to its end page,
	// whose end submits the player's race (EliminationRacingBinding).
	static RacingResult RaceRound()
	{
		Click(Field<CommonButtonWithIconAndLabel>(ShownBar(), "btnLeft").touchableObject);
		Click(Field<CommonButton>(Find<DailyRankPropsPanelView>(), "m_go").touchableObject);
		RacingResult shown = RaceToItsEnd();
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
			Click(Field<AwardView>(ShownBar(), "awardView").touchableObject);
			GameSession.StepUntil(() => UserProfile.Dollar == dollar + 5000);
			Assert.Equal(player.user.dollar, UserProfile.Dollar);
		}
	}

	[Fact]
	public void A_decided_rounds_replay_shows_both_sides_races_and_is_not_submitted_as_the_next_round()
	{
		PlayerState player;
		using (Join(30000, out player))
		{
			RacingResult raced = RaceRound();
			List<MatcherResultView> firstRound = Field<List<MatcherResultView>>(Find<EliminationMatchView>(), "Top8PlayCells");
			Click(Field<Sprite>(firstRound[0], "replayButton").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "race" && RacingController.Replay2 != null);
			Assert.Equal((int)(raced.SelfPerformance.Clutch * 1000), RacingController.Replay1.finalData.WholeTime);
			Assert.Equal(30000, RacingController.Replay2.finalData.WholeTime);

			RaceToItsEnd();
			GameSession.StepUntil(() => Engine.loadedScene == "eliminationMatch" && GameSession.Pressable(Field<CommonButtonWithIconAndLabel>(ShownBar(), "btnLeft").touchableObject));
			Assert.Equal(MathResult.UNKNOWN, EliminationMatchController.myResult);
			int fuel = player.user.oil;
			RaceRound();
			Assert.Equal(fuel - 1, player.user.oil);
			Assert.Equal(player.user.oil, UserProfile.FuelCount);
			Assert.Equal(EliminationMatchController.Progress.Top4, EliminationMatchController.currentProgress);
		}
	}
}
