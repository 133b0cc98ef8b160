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
	// Boots with the other players running each race in the given time (the player's first opponent, seated
	// next, may be yet to race), and joins the knockout league by the garage's race tile, the map's marker and
	// its panel.
	static GameSession Join(int othersTime, out PlayerState player, bool opponentYetToRace = false)
	{
		PlayerState state = null;
		GameSession session = GameSession.Boot(seed =>
		{
			state = seed;
			foreach (int userID in seed.raceTimes.Keys.ToList())
			{
				seed.raceTimes[userID] = othersTime;
			}
			if (opponentYetToRace)
			{
				seed.raceTimes.Remove(seed.players[0].UserID);
			}
		});
		player = state;
		ToKnockoutPage(() => RaceLeague(ToWorld().kickoutRace));
		return session;
	}

	// Taps that lead to the knockout page: the page, once its Start has run (and shown any guide due).
	static void ToKnockoutPage(Action taps)
	{
		bool loaded = false;
		Action onLoaded = () => loaded = true;
		EliminationMatchController.delegateOnLoadDone += onLoaded;
		try
		{
			taps();
			GameSession.StepUntil(() => loaded);
		}
		finally
		{
			EliminationMatchController.delegateOnLoadDone -= onLoaded;
		}
	}

	// The bottom bar the page shows.
	static EliminationBottomView ShownBar()
	{
		return Field<EliminationBottomView>(Find<EliminationUI>(), "bottomView");
	}

	// A race (the player's, shifting or not, or a watched replay) runs to its end page; its next button,
	// enabled at the end of its animation, leads back, once the round has closed where all its races are in.
	static RacingResult RaceToItsEnd(bool roundCloses = true, bool shifting = false)
	{
		RacingResult shown = RunToEndPage(shifting);
		// The round closes a moment later; the player waits for it on the end page.
		GameSession.StepUntil(() => !roundCloses || EliminationMatchController.myResult != MathResult.SUBMITTED);
		ToKnockoutPage(() => ClickWhenPressable(Field<Sprite>(Find<EndPageView>(), "NextBtn").touchableObject));
		return shown;
	}

	// The bottom bar's race button, then the props page's go: the round's race runs to its end page,
	// whose end submits the player's race (EliminationRacingBinding).
	static RacingResult RaceRound(bool roundCloses = true, bool shifting = false)
	{
		Click(Field<CommonButtonWithIconAndLabel>(ShownBar(), "btnLeft").touchableObject);
		Click(Field<CommonButton>(Find<DailyRankPropsPanelView>(), "m_go").touchableObject);
		return RaceToItsEnd(roundCloses, shifting);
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
			RacingResult raced = RaceRound(true, true);
			// The player raced the round lost: no guide of a missed round.
			Assert.Null(Find<TutorialGuideDialog>());
			List<MatcherResultView> firstRound = Field<List<MatcherResultView>>(Find<EliminationMatchView>(), "Top8PlayCells");
			Click(Field<Sprite>(firstRound[0], "replayButton").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "race" && RacingController.Replay2 != null);
			Assert.Equal((int)(raced.SelfPerformance.Clutch * 1000), RacingController.Replay1.finalData.WholeTime);
			Assert.Equal(30000, RacingController.Replay2.finalData.WholeTime);
			// The watched car of the player runs the race recorded: its time and its shift grades.
			Car watched = null;
			GameSession.StepUntil(() => (watched = Array.Find(UnityEngine.Object.FindObjectsOfType<Car>(), car => car.carReplay == RacingController.Replay1)) != null);
			float arrived = 0f;
			watched.delegateArrived += time => arrived = time;
			CarReplayData recorded = RacingController.Replay1.finalData;

			RaceToItsEnd();
			Assert.InRange(arrived, raced.SelfPerformance.Clutch - 0.005f, raced.SelfPerformance.Clutch + 0.005f);
			RacingPerformanceData watchedRace = watched.performanceData;
			Assert.Equal(new[] { recorded.PerfectShiftCount, recorded.GreatShiftCount, recorded.GoodShiftCount, recorded.BadShiftCount },
				new[] { (byte)watchedRace.perfectCount, (byte)watchedRace.greatCount, (byte)watchedRace.goodCount, (byte)watchedRace.missCount });
			GameSession.StepUntil(() => Engine.loadedScene == "eliminationMatch" && GameSession.Pressable(Field<CommonButtonWithIconAndLabel>(ShownBar(), "btnLeft").touchableObject));
			Assert.Equal(MathResult.UNKNOWN, EliminationMatchController.myResult);
			int fuel = player.user.oil;
			RaceRound();
			Assert.Equal(fuel - 1, player.user.oil);
			Assert.Equal(player.user.oil, UserProfile.FuelCount);
			Assert.Equal(EliminationMatchController.Progress.Top4, EliminationMatchController.currentProgress);
		}
	}

	[Fact]
	public void The_guide_of_a_raced_first_round_shows_once_and_is_kept_done_on_the_server()
	{
		PlayerState player;
		// The player's opponent is yet to race, so the round stays open.
		using (Join(30000, out player, true))
		{
			RaceRound(false);
			ClickGuideOk();
			GameSession.StepUntil(() => HeldDone(player, TutorialController.TriggerTutorial.EliminationRaceSubmitted));
			// Out to the map by the top bar's back and, once the map holds the server's leagues again, in: not shown again.
			bool mapLoaded = false;
			Action onMapLoaded = () => mapLoaded = true;
			WorldMapController.delegateOnLoadDone += onMapLoaded;
			Click(Field<CommonButton>(Find<TopBar>(), "m_backButton").touchableObject);
			GameSession.StepUntil(() => mapLoaded);
			WorldMapController.delegateOnLoadDone -= onMapLoaded;
			ToKnockoutPage(() => RaceLeague(Find<WorldMap>().kickoutRace));
			Assert.Equal(MathResult.SUBMITTED, EliminationMatchController.myResult);
			Assert.Null(Find<TutorialGuideDialog>());
		}
	}
}
