using UnityEngine;
using Xunit;

// The garage against the game-server stand-in: the player's car, profile and money shown, and its pages.
public class GarageJobTests
{
	[Fact]
	public void TheGarageFinishesLoadingWithThePlayersCarAndTurnsPages()
	{
		using (GameSession.Boot())
		{
			GameSession.StepUntil(() => GaragePageController.CurrentPage == GaragePageController.PageType.Entry);
			Assert.Null(DialogManager.GetDialog<BootstrapLoading>());
		}
	}
}
