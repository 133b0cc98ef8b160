using System;
using UnityEngine;
using Xunit;

// The world map from the garage's race button against the game-server stand-in.
public class WorldJobTests : JobTest
{
	[Fact]
	public void TheLadderPickedOnTheMapShowsItsPanelAndItsStartButtonEntersTheDailyRank()
	{
		using (GameSession.Boot())
		{
			Click(ToWorld().rankRace.GetComponent<TouchableObject>());
			RacingInfoPanelView panel = Find<RacingInfoPanelView>();
			Assert.Equal("Daily Ladder", Field<NativeTextSprite>(Field<WorldMapDesPanel>(panel, "ࡪ"), "m_title").text);
			// The start button opens the car list, whose race button joins the race.
			Click(Field<Sprite>(panel, "hgm").touchableObject);
			Click(Field<Sprite>(panel, "ࣉ").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "dailyRank");
		}
	}
}
