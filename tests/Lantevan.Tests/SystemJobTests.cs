/*
 * Boots a game session from a seeded player state and drives the garage by back-key presses and
 * taps, checking both the client's static state and the server's PlayerState. Each seed lambda
 * keeps the state it is given, so a test can read what the server holds after the client's
 * requests. OpenSettings is shared by the settings tests: one back press on the entry page, then
 * frames until the panel is up. Facebook's static login fields are set inside try and cleared in
 * finally, so they do not carry into other tests.
 */
using System;
using System.Collections.Generic;
using GameServer;
using Lantevan.BannerAd;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;
using Xunit;

// The system jobs from the garage against the game-server stand-in: server notices, the
// tutorial's start, ads, Facebook, rate/help/exit and reconnecting.
public class SystemJobTests : JobTest
{
	// The back key on the garage's entry page opens the settings.
	static SettingPanelView OpenSettings()
	{
		GameSession.PressBack();
		// Waits until the panel exists and is not hidden, so callers get one they can click into.
		GameSession.StepUntil(() => Find<SettingPanelView>() != null && !Find<SettingPanelView>().IsHide);
		return Find<SettingPanelView>();
	}

	[Fact]
	public void TheBackKeyOpensTheSettingsFromTheGaragesEntryPageAndClosesThemAgain()
	{
		// TutorialDone seeds a player past the guide, so the back key reaches the settings; during
		// a guided step it asks to exit instead, as the next test shows.
		using (GameSession.Boot(GameSession.TutorialDone))
		{
			OpenSettings();
			Assert.Equal(GaragePageController.PageType.Setting, GaragePageController.CurrentPage);
			GameSession.PressBack();
			GameSession.StepUntil(() => GaragePageController.CurrentPage == GaragePageController.PageType.Entry);
			// The second back removes the panel rather than only hiding it.
			Assert.Null(Find<SettingPanelView>());
		}
	}

	[Fact]
	public void WhileAGuidedStepHoldsTheBackKeyItAsksToExitAndYesQuits()
	{
		// The step is kept as the bytes of its int value under the TutorialStep property.
		using (GameSession.Boot(state => state.properties["TutorialStep"] = new List<byte>(OperatorUtil.IntToBytes((int)TutorialController.TutorialStep.Upgrade))))
		{
			GameSession.PressBack();
			Assert.NotNull(android.app.AlertDialog.shown);
			android.app.AlertDialog.shown.Press(android.app.AlertDialog.BUTTON_POSITIVE);
			Assert.True(Engine.quitRequested);
		}
	}

	[Fact]
	public void AServerMessageIsShownAfterBootAndDeletedOnTheServerOnceClosed()
	{
		PlayerState server = null;
		using (GameSession.Boot(state =>
		{
			server = state;
			GameSession.TutorialDone(state);
			PrivateInformBean message = new PrivateInformBean();
			message.id = 7;
			message.message = "Welcome back";
			state.init.Inform = new PrivateInform();
			state.init.Inform.informDic = new Dictionary<int, PrivateInformBean> { { 7, message } };
			DiscountCarItem sale = new DiscountCarItem();
			sale.Discount = 0.5;
			sale.TimeLeft = 3600;
			// Car 27 is put on sale at 0.5 with 3600 left, and HasCarSale(27) below shows that
			// boot read the discount info alongside the message.
			state.init.DiscountInfo.CarResource[27] = sale;
		}))
		{
			Assert.True(DiscountController.HasCarSale(27));
			GameSession.StepUntil(() => Find<LongMessageDialog>() != null && !Find<LongMessageDialog>().IsHide);
			Click(Field<CommonButton>(Find<LongMessageDialog>(), "_okButton").touchableObject);
			// Closing the dialog makes the client ask the server to delete message 7, which
			// empties its dictionary.
			GameSession.StepUntil(() => server.init.Inform.informDic.Count == 0);
		}
	}

	[Fact]
	public void ANewPlayerWithNoCarsBootsIntoTheTutorialRace()
	{
		using (GameSession.Boot(state =>
		{
			// A first login with no main car and an empty garage sends boot into the night race at
			// the tutorial's Racing step, checked below.
			state.user.firstLogin = true;
			state.user.mainCarGuid = "";
			state.init.Garage.Cars.Clear();
		}, "race"))
		{
			Assert.Equal(SceneController.Type.RaceNight, SceneController.currentType);
			Assert.Equal(TutorialController.TutorialStep.Racing, TutorialController.Step);
		}
	}

	[Fact]
	public void AdsAndAnalyticsRunThroughTheirStandInsWithoutShowingOrPayingAnything()
	{
		using (GameSession.Boot())
		{
			// Fuel is read first to show that loading ads paid nothing.
			int oil = UserProfile.FuelCount;
			FTGameAdLoader.StartLoad(0);
			GameSession.StepUntil(() => FTGameAdLoader.CheckLoaderStatusDone);
			Assert.False(ADController.isVideoReady);
			Assert.False(ADController.isNationalAndInterstitialReady);
			// With no ad ready the garage shows no ad entry to tap.
			Assert.False(Field<EntryAdView>(Find<GarageUI>(), "entryAdView_").gameObject.activeSelf);
			Assert.Null(FTBannerAdSource.FeatureAd);
			Assert.Equal(oil, UserProfile.FuelCount);
		}
	}

	[Fact]
	public void ALoggedInFacebookAccountIsBoundPaidAndUnbound()
	{
		PlayerState server = null;
		using (GameSession.Boot(state => { server = state; GameSession.TutorialDone(state); }))
		{
			FB.IsLoggedIn = true;
			FB.UserId = "fb-42";
			FB.accessToken = "fb-token";
			try
			{
				int gold = UserProfile.Gold;
				SettingPanelView settings = OpenSettings();
				Click(Field<Sprite>(settings, "m_FBButton").touchableObject);
				// Waits on both the bound flag and the gold rise; the rise must equal
				// EconomyData.FacebookBinding.
				GameSession.StepUntil(() => LogonController.isBoundToFacebook && UserProfile.Gold > gold);
				// The server keeps the access token as the binding's fbCode.
				Assert.Equal("fb-token", server.binding.fbCode);
				Assert.Equal(gold + EconomyData.FacebookBinding, UserProfile.Gold);

				// Tapped again, it asks first, then unbinds.
				Click(Field<Sprite>(settings, "m_FBButton").touchableObject);
				// The warning's OK confirms the unbind, after which the server's fbCode is null.
				Click(Field<CommonButton>(Find<WarningDialog>(), "buttonOk").touchableObject);
				GameSession.StepUntil(() => !LogonController.isBoundToFacebook);
				Assert.Null(server.binding.fbCode);
			}
			finally
			{
				FB.IsLoggedIn = false;
				FB.UserId = null;
				FB.accessToken = null;
			}
		}
	}

	[Fact]
	public void WithoutAFacebookLogInNothingIsBound()
	{
		PlayerState server = null;
		using (GameSession.Boot(state => { server = state; GameSession.TutorialDone(state); }))
		{
			Click(Field<Sprite>(OpenSettings(), "m_FBButton").touchableObject);
			// With FB.IsLoggedIn false, the tap ends in a warning and no bind.
			GameSession.StepUntil(() => Find<WarningDialog>() != null && !Find<WarningDialog>().IsHide);
			Assert.False(LogonController.isBoundToFacebook);
			Assert.Null(server.binding.fbCode);
		}
	}

	[Fact]
	public void RatingPaysItsGoldOnceTheHelpCentreOpensAndQuitEndsTheGame()
	{
		using (GameSession.Boot(GameSession.TutorialDone))
		{
			int gold = UserProfile.Gold;
			SettingPanelView settings = OpenSettings();
			Click(Field<Sprite>(settings, "m_RateButton").touchableObject);
			GameSession.StepUntil(() => UserProfile.hasRate);
			// Rating pays exactly EconomyData.RateGameCount gold once hasRate is set.
			Assert.Equal(gold + EconomyData.RateGameCount, UserProfile.Gold);

			Click(Field<Sprite>(settings, "m_HelpButton").touchableObject);
			HelpDialog help = Find<HelpDialog>();
			// The help dialog is checked right after the click, with no frames stepped.
			Assert.False(help.IsHide);

			Click(Field<Sprite>(settings, "m_QuitButton").touchableObject);
			Assert.True(Engine.quitRequested);
		}
	}

	[Fact]
	public void ARequestLeftUnansweredWhenTheServerDropsTheConnectionEndsQuietlyAndTheGameReconnectsAndLogsOnAgain()
	{
		PlayerState server = null;
		using (GameSession session = GameSession.Boot(state => { server = state; GameSession.TutorialDone(state); }))
		{
			FB.IsLoggedIn = true;
			FB.accessToken = "fb-token";
			try
			{
				Assert.False(LogonController.isBoundToFacebook);
				// The server already holds an fbCode the client never sent; it is still there at
				// the end, so the bound flag comes from logging on again, not from the lost
				// request.
				server.binding.fbCode = "bound-elsewhere";
				SettingPanelView settings = OpenSettings();
				session.game.DropConnections();
				// Waits until the client itself sees the connection gone before the tap.
				GameSession.StepUntil(() => !DRNetwork.hasConnected());
				// The bind goes out with no connection: it gets no answer, and its overlay goes.
				Click(Field<Sprite>(settings, "m_FBButton").touchableObject);
				GameSession.StepUntil(() => !Shows<NetworkingDialog>());
				// The longer limit, 3000, leaves room for the reconnect and the new logon.
				GameSession.StepUntil(() => LogonController.isBoundToFacebook, 3000);
				Assert.Equal("bound-elsewhere", server.binding.fbCode);
			}
			finally
			{
				FB.IsLoggedIn = false;
				FB.accessToken = null;
			}
		}
	}
}
