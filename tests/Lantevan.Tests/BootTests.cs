/*
 * Boots a game session and checks that it reaches the garage holding the profile the server sent.
 * It also checks that logging on again in the same run returns to the garage entry page, and that
 * touches no control handles pass without error.
 */
using System;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void TheBootReachesTheGarageWithThePlayersDataFromTheServer()
	{
		using (GameSession.Boot())
		{
			Assert.Equal("garage", Engine.loadedScene);
			Assert.Equal(SceneController.Type.Garage, SceneController.currentType);
			Assert.Equal("Racer", UserProfile.nickname);
			Assert.Equal(60000, UserProfile.Dollar);
			Assert.Equal("car-26-1", UserProfile.CurrentCar.car_profile_id);
		}
	}

	[Fact]
	public void ARelogonInTheSameRunReachesTheGarageAgainOnItsEntryPage()
	{
		using (GameSession session = GameSession.Boot(GameSession.TutorialDone))
		{
			GameSession.PressBack();
			// The back press opens the settings page. Waiting for it makes the relogon start away
			// from the Entry page, so the later assertion shows that the page was reset.
			GameSession.StepUntil(() => GaragePageController.CurrentPage == GaragePageController.PageType.Setting);
			session.UntilGarageLoaded(LogonController.Relogon);
			Assert.Equal(GaragePageController.PageType.Entry, GaragePageController.CurrentPage);
			Assert.Equal("Racer", UserProfile.nickname);
		}
	}

	[Fact]
	public void AFingerOnTheGarageWhereNothingTakesItIsIgnored()
	{
		using (GameSession.Boot())
		{
			foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended })
			{
				Touch touch = new Touch();
				touch.phase = phase;
				touch.position = new Vector2(Screen.width / 2, Screen.height / 2);
				Input.touches = new Touch[] { touch };
				Engine.Step();
			}
			Input.touches = null;
			// Steps no further, and fails on any exception printed.
			GameSession.StepUntil(() => true);
		}
	}
}
