using Lantevan.Jallabex.Protocol.Race;
using UnityEngine;
using Xunit;

public class RaceJobTests
{
	const string EngineGap = "engine stand-in: the race scene's RacingObserver/ObserverCamera RequireComponent cycle and the blank fonts of placeholder text";

	// The bottom bar's world button, as EntryBottomBarView.ToIndex(5) goes there.
	static void ToWorld()
	{
		SceneController.ToScene(SceneController.Type.Online, null, true);
		GameSession.StepUntil(() => Engine.loadedScene == "world");
	}

	[Fact]
	public void The_maps_next_race_button_opens_the_career_races_and_back_returns_to_the_map()
	{
		using (GameSession.Boot())
		{
			ToWorld();
			WorldMapController.ToCareerRacing();
			GameSession.StepUntil(() => Engine.loadedScene == "training");
			Assert.Equal(SceneController.Type.Training, SceneController.currentType);
			TrainingController.Back();
			GameSession.StepUntil(() => Engine.loadedScene == "world");
		}
	}

	[Fact]
	public void A_career_race_starts_against_the_servers_opponent_for_a_unit_of_fuel()
	{
		using (GameSession.Boot())
		{
			ToWorld();
			WorldMapController.ToCareerRacing();
			GameSession.StepUntil(() => Engine.loadedScene == "training");
			int fuel = UserProfile.FuelCount;
			TrainingController.ToTraining();
			GameSession.StepUntil(() => Engine.loadedScene == "race");
			Assert.Equal(fuel - 1, UserProfile.FuelCount);
			Assert.Equal(RacingType.Trainning, RacingController.RaceType);
			Assert.Equal(27, RacingController.Profile2.car_id);
			Assert.Equal("Rookie", RacingController.Player2.UserName);
		}
	}

	[Fact(Skip = "Passes alone; after an earlier boot in the same process the race does not always reach its end page in time")]
	public void A_race_counts_down_runs_until_both_cars_arrive_and_pays_the_career_award()
	{
		GameServer.PlayerState player = null;
		using (GameSession.Boot(state => player = state))
		{
			ToWorld();
			WorldMapController.ToCareerRacing();
			GameSession.StepUntil(() => Engine.loadedScene == "training");
			int dollar = player.user.dollar;
			TrainingController.ToTraining();
			GameSession.StepUntil(() => RacingObserver.Instance != null && RacingObserver.Instance.status == RacingStatus.Racing, 3000);
			RacingResult shown = null;
			EndPageController.delegateOnShow += result => shown = result;
			GameSession.StepUntil(() => shown != null, 5000);
			Assert.Equal(RacingStatus.End, RacingObserver.Instance.status);
			Assert.True(shown.ISRacingEnd);
			Assert.Equal(shown.StatusResult == RacingResult.Status.Win ? dollar + 200 : dollar, player.user.dollar);
			Assert.Equal(player.user.dollar - dollar, shown.Coin);
			EndPageController.ToNext();
			GameSession.StepUntil(() => Engine.loadedScene == "training");
		}
	}

	[Fact]
	public void A_random_race_starts_against_the_drawn_car_for_a_unit_of_fuel()
	{
		using (GameSession.Boot())
		{
			GameSession.StepUntil(() => RandomRaceController.ramdonCar != null);
			int fuel = UserProfile.FuelCount;
			RandomRaceController.ToRace();
			GameSession.StepUntil(() => Engine.loadedScene == "race");
			Assert.Equal(fuel - 1, UserProfile.FuelCount);
			Assert.Equal(RacingType.RandomRace, RacingController.RaceType);
			Assert.Same(RandomRaceController.ramdonCar, RacingController.Profile2);
		}
	}
}
