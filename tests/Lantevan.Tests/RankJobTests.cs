/*
 * Drives the daily ladder and club creation through the running game. Each test boots a
 * GameSession and keeps the seeded server PlayerState from the Boot callback. It clicks controls
 * read from private fields, then checks that the client's UserProfile agrees with the server's
 * state. ToDailyRank is the shared path from the map into the dailyRank scene, returning its
 * panel.
 */
using System;
using System.Collections.Generic;
using GameServer;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using Xunit;

public class RankJobTests : JobTest
{
	// The garage's race tile, the map's ladder marker and its panel's buttons: the daily ladder.
	static DailyRankPanelView ToDailyRank()
	{
		RaceLeague(ToWorld().rankRace);
		GameSession.StepUntil(() => Engine.loadedScene == "dailyRank");
		// The scene wait comes first because the DailyRankUI, and so its panel, only exists once
		// dailyRank has loaded.
		return Field<DailyRankPanelView>(UnityEngine.Object.FindObjectOfType(typeof(DailyRankUI)), "panel");
	}

	[Fact]
	public void JoiningTheDailyRankOpensItsGroupWithThePlayerNotYetRanked()
	{
		using (GameSession.Boot())
		{
			ToDailyRank();
			// A group id is set as soon as the ladder opens, before any race is run.
			Assert.NotNull(DailyRankController.m_groupID);
			// Unranked, the place shown is the group's size: the three known players and the player.
			Assert.Equal(4, DailyRankController.m_playerRank);
		}
	}

	[Fact]
	public void TheDailyRankRaceIsStartedWithPropsPaidAsTheServerTakesThem()
	{
		PlayerState player = null;
		using (GameSession.Boot(state => player = state))
		{
			DailyRankPanelView panel = ToDailyRank();
			Click(Field<Sprite>(panel, "joinButton").touchableObject);
			ClickGuideOk();
			// The props page is read only after the guide's OK, once the join has brought it up.
			DailyRankPropsPanelView props = Field<DailyRankPropsPanelView>(UnityEngine.Object.FindObjectOfType(typeof(DailyRankUI)), "cardPanel");
			Dictionary<ToolType, DailyRankPropsItemView> items = Field<Dictionary<ToolType, DailyRankPropsItemView>>(props, "m_dailyRankItemDict");
			Click(Field<TouchableObject>(items[ToolType.ECU], "checkbox"));
			Click(Field<TouchableObject>(items[ToolType.Fuel], "checkbox"));
			// Gold is read right before go, so the only change the test sees is the two checked
			// props: three gold in all.
			int gold = player.user.gold;
			Click(Field<CommonButton>(props, "m_go").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "race");
			Assert.Equal(gold - 3, player.user.gold);
			Assert.Equal(player.user.gold, UserProfile.Gold);
			Assert.Equal(player.user.dollar, UserProfile.Dollar);
		}
	}

	[Fact]
	public void ThePropsHintIsShownOnceAndNotOnANewBootOnceTheServerHoldsItDone()
	{
		PlayerState player = null;
		using (GameSession.Boot(state => player = state))
		{
			Click(Field<Sprite>(ToDailyRank(), "joinButton").touchableObject);
			ClickGuideOk();
			// The session stays open until the server records the Prop tutorial as done, so the
			// properties carried into the next boot include it.
			GameSession.StepUntil(() => HeldDone(player, TutorialController.TriggerTutorial.Prop));
		}
		// The server's properties as the first run left them.
		using (GameSession.Boot(state => state.properties = player.properties))
		{
			Click(Field<Sprite>(ToDailyRank(), "joinButton").touchableObject);
			// No step is taken after the join tap, so the hint would have to appear at once to
			// fail this.
			Assert.Null(Find<TutorialGuideDialog>());
		}
	}

	[Fact]
	public void TheDailyRankAwardIsCollectedIntoTheGamesMoney()
	{
		PlayerState player = null;
		using (GameSession session = GameSession.Boot(state =>
		{
			// The player raced in this round already and leads it.
			player = state;
			state.players.Add(state.Me());
			// The player's own entry, with a time of 11000, makes them ranked and ahead in the
			// round the server then ends.
			state.rankTimes[state.user.userId] = 11000;
		}))
		{
			DailyRankPanelView panel = ToDailyRank();
			int dollar = player.user.dollar;
			// EndRank closes the round on the server, and SendPushes delivers the result that
			// turns on the achieve button.
			Assert.True(session.game.rules.EndRank());
			session.game.SendPushes();
			Sprite achieve = Field<Sprite>(panel, "achieveButton");
			GameSession.StepUntil(() => achieve.gameObject.activeSelf);
			Click(achieve.touchableObject);
			GameSession.StepUntil(() => UnityEngine.Object.FindObjectOfType(typeof(LeagueAwardDialog)) != null);
			Assert.Equal(dollar + 3000, player.user.dollar);
			Assert.Equal(player.user.dollar, UserProfile.Dollar);
			Assert.Equal(player.user.gold, UserProfile.Gold);
		}
	}

	[Fact]
	public void AClubCreatedLeavesTheGamesGoldAsTheServers()
	{
		PlayerState player = null;
		// With no guild and 150 gold, creating a club that costs 100 should leave 50.
		using (GameSession.Boot(state => { player = state; state.init.GuildInfo = null; state.user.gold = 150; }))
		{
			GameSession.StepUntil(() => GaragePageController.CurrentPage == GaragePageController.PageType.Entry);
			// The bottom bar's club button, then the entry page's create button.
			GameSession.TapTile("LabelClub");
			GameSession.StepUntil(() => Find<ClubEntryPanelView>() != null);
			Click(Field<Sprite>(Find<ClubEntryPanelView>(), "_enterButton").touchableObject);
			GameSession.StepUntil(() => Find<ClubCreateView>() != null);
			ClubCreateView create = Find<ClubCreateView>();
			// The name is set directly on the input's text rather than typed.
			Field<UITextInput>(create, "_claimInput").mText = "Apex";
			Click(Field<Sprite>(create, "_createButton").touchableObject);
			GameSession.StepUntil(() => ClubController.IsJoinedClub);
			Assert.Equal(50, player.user.gold);
			Assert.Equal(player.user.gold, UserProfile.Gold);
			// The new club's page leads back to the entry page, not out of the game.
			Assert.Equal(GaragePageController.PageType.ClubMain, GaragePageController.CurrentPage);
			// Leaving through BackToEntry checks that the club page returns to the entry page.
			BackToEntry();
		}
	}
}
