using UnityEngine;
using Xunit;

public class RankJobTests
{
	[Fact]
	public void JoiningTheDailyRankOpensItsGroupWithThePlayerNotYetRanked()
	{
		using (GameSession.Boot())
		{
			SceneController.ToScene(SceneController.Type.Online, null, true);
			GameSession.StepUntil(() => WorldSetting.GetLeague(1) != null);
			WorldMapController.Select(1, 0);
			WorldMapController.ToRace();
			GameSession.StepUntil(() => Engine.loadedScene == "dailyRank");
			Assert.NotNull(DailyRankController.m_groupID);
			// Unranked, the place shown is the group's size: the three known players and the player.
			Assert.Equal(4, DailyRankController.m_playerRank);
		}
	}
}
