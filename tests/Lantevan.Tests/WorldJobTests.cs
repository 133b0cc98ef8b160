using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The world map from the garage's race button against the game-server stand-in.
public class WorldJobTests
{
	static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
	}

	static T Find<T>() where T : UnityEngine.Object
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	// A tap on a touchable, as the touch manager delivers it.
	static void Click(TouchableObject touchable)
	{
		Field<Func<TouchWrapper, bool>>(touchable, "OnClickHandler")(null);
	}

	[Fact]
	public void TheLadderPickedOnTheMapShowsItsPanelAndItsStartButtonEntersTheDailyRank()
	{
		using (GameSession.Boot())
		{
			EntryBottomBarView bar = Field<EntryBottomBarView>(Find<GarageUI>(), "entryBottomBarView_");
			Click(Field<Sprite>(bar.gameObject.GetComponentsInChildren<GarageEntryItemView>(true)[5], "mBackgroundSprite").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "world" && WorldSetting.LeagueIds.Count > 0);
			Click(Find<WorldMap>().rankRace.GetComponent<TouchableObject>());
			RacingInfoPanelView panel = Find<RacingInfoPanelView>();
			Assert.Equal("Daily Ladder", Field<NativeTextSprite>(Field<WorldMapDesPanel>(panel, "ࡪ"), "m_title").text);
			// The start button opens the car list, whose race button joins the race.
			Click(Field<Sprite>(panel, "hgm").touchableObject);
			Click(Field<Sprite>(panel, "ࣉ").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "dailyRank");
		}
	}
}
