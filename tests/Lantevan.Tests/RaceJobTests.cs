using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceRank;
using UnityEngine;
using Xunit;

public class RaceJobTests : JobTest
{
	[Fact]
	public void The_maps_next_race_button_opens_the_career_races_and_back_returns_to_the_map()
	{
		using (GameSession.Boot())
		{
			TrainingView career = ToCareerPage(ToWorld().nextRace.GetComponent<TouchableObject>());
			Assert.Equal(SceneController.Type.Training, SceneController.currentType);
			Click(Field<CommonButton>(Field<TopBar>(career, "topBar"), "m_backButton").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "world");
		}
	}

	[Fact]
	public void A_career_race_starts_against_the_servers_opponent_for_a_unit_of_fuel()
	{
		using (GameSession.Boot())
		{
			int fuel = UserProfile.FuelCount;
			ToCareerRace();
			GameSession.StepUntil(() => Engine.loadedScene == "race");
			Assert.Equal(fuel - 1, UserProfile.FuelCount);
			Assert.Equal(RacingType.Trainning, RacingController.RaceType);
			Assert.Equal(27, RacingController.Profile2.car_id);
			Assert.Equal("Rookie", RacingController.Player2.UserName);
		}
	}

	// From the map's next-race marker into the career race by the career page's race button.
	static void ToCareerRace()
	{
		TrainingView career = ToCareerPage(ToWorld().nextRace.GetComponent<TouchableObject>());
		Click(Field<CommonButton>(career.chatView, "buttonRace").touchableObject);
	}

	[Fact]
	public void A_career_race_won_by_shifting_pays_its_award_and_unlocks_the_next_race()
	{
		GameServer.PlayerState player = null;
		// A new player's first race, against the first opponent.
		using (GameSession.Boot(state => { player = state; state.init.Training.TrainingNPC.LvOrder = 0; state.init.Training.Race.LvRace = 0; }))
		{
			int dollar = player.user.dollar;
			ToCareerRace();
			RacingResult shown = RunToEndPage(true);
			Assert.Equal(RacingResult.Status.Win, shown.StatusResult);
			Assert.Equal(dollar + 200, player.user.dollar);
			Assert.Equal(player.user.dollar, UserProfile.Dollar);
			Assert.Equal(200, shown.CoinOfWinning);
			// The quarter mile race's time is the player's best quarter mile time.
			Assert.Equal(RacingLen.ForthMile, RacingController.RaceLen);
			Assert.Equal((int)(shown.SelfPerformance.Clutch * 1000f), UserProfile.instance.bestQuarterMileTime);
			ClickWhenPressable(Field<Sprite>(Find<EndPageView>(), "NextBtn").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "training");
			// The next race, as the server counts it.
			Assert.Equal(1, player.init.Training.Race.LvRace);
			Assert.Equal(1, UserProfile.TrainingRace);
		}
	}

	[Fact]
	public void A_career_race_without_shifting_is_lost_pays_nothing_and_is_left_cleanly()
	{
		GameServer.PlayerState player = null;
		using (GameSession.Boot(state => player = state))
		{
			int dollar = player.user.dollar;
			ToCareerRace();
			RacingResult shown = RunToEndPage(false);
			Assert.Equal(RacingResult.Status.Lose, shown.StatusResult);
			Assert.True(shown.SelfPerformance.Clutch > shown.PlayerPerformance.Clutch);
			Assert.Equal(dollar, player.user.dollar);
			Assert.Equal(dollar, UserProfile.Dollar);
			Assert.Equal(1, UserProfile.TrainingRace);
			// Leaving the race prints no exception while its objects run on.
			TrainingView career = ToCareerPage(Field<Sprite>(Find<EndPageView>(), "NextBtn").touchableObject);
			// Back from the career page's top bar, then from the map by the back key.
			Click(Field<CommonButton>(Field<TopBar>(career, "topBar"), "m_backButton").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "world" && Find<SceneLoadingDialog>() == null);
			GameSession.PressBack();
			GameSession.StepUntil(() => Engine.loadedScene == "garage");
			GameSession.StepUntil(() => GaragePageController.CurrentPage == GaragePageController.PageType.Entry);
		}
	}

	[Fact]
	public void A_ladder_race_against_a_faster_replay_is_lost_and_submits_the_players_replay()
	{
		using (GameSession.Boot())
		{
			RaceLeague(ToWorld().rankRace);
			GameSession.StepUntil(() => Engine.loadedScene == "dailyRank" && Find<DailyRankPanelView>() != null);
			// The ladder's join button, then the props page's go.
			Click(Field<Sprite>(Find<DailyRankPanelView>(), "joinButton").touchableObject);
			ClickGuideOk();
			Click(Field<CommonButton>(Find<DailyRankPropsPanelView>(), "m_go").touchableObject);
			RacingResult shown = RunToEndPage(false);
			// Against the slowest ranked player's 14.1 s.
			Assert.Equal(14.1f, shown.PlayerPerformance.Clutch);
			Assert.Equal(RacingResult.Status.Lose, shown.StatusResult);
			// The server ranks the player by the time the submitted replay carries.
			int time = (int)(shown.SelfPerformance.Clutch * 1000);
			bool ranked = false;
			for (IEnumerator<RankBean> ranks = DailyRankController.GetTopRankIterator(); ranks.MoveNext(); )
			{
				ranked |= ranks.Current.UserID == UserProfile.userID && ranks.Current.WholeTime == time;
			}
			Assert.True(ranked);
		}
	}

	[Fact]
	public void A_random_race_starts_against_the_drawn_car_for_a_unit_of_fuel_and_pays_the_servers_award()
	{
		GameServer.PlayerState player = null;
		using (GameSession.Boot(state => player = state))
		{
			GameSession.StepUntil(() => RandomRaceController.ramdonCar != null);
			int fuel = UserProfile.FuelCount;
			// The map's random-race marker opens its panel, whose button races.
			Click(Field<TouchableObject>(ToWorld().deadlyRace.GetComponent<WorldRandomEventView>(), "touchableObject"));
			Click(Field<CommonButton>(Find<WorldRandomPanelView>(), "button").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "race");
			Assert.Equal(fuel - 1, UserProfile.FuelCount);
			Assert.Equal(RacingType.RandomRace, RacingController.RaceType);
			Assert.Same(RandomRaceController.ramdonCar, RacingController.Profile2);
			int dollar = player.user.dollar;
			RacingResult shown = RunToEndPage(false);
			// The end page names the opponent's driver, the first of the known players.
			Assert.Equal(player.players[0].Name, Field<NativeTextSprite>(Field<VSPanelView>(Find<EndPageView>(), "vsPanel").opponent, "textRacerName").text);
			Assert.Equal(dollar + shown.CoinOfWinning, player.user.dollar);
			Assert.Equal(player.user.dollar, UserProfile.Dollar);
			Assert.Equal(player.user.oil, UserProfile.FuelCount);
		}
	}
}
