using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;
using Xunit;

public class TutorialTests : JobTest
{
	static void StepUntil(Func<bool> done)
	{
		for (int frame = 0; frame < 500 && !done(); frame++)
		{
			Engine.Step();
			Thread.Sleep(10);
		}
		Assert.True(done());
	}

	[Fact]
	public void EachStepDoneMovesToTheNextAndIsKeptOnTheServer()
	{
		Engine.Reset();
		GameService server = new GameService(new Rules(PlayerState.Load(Path.Combine(AppContext.BaseDirectory, "player.json"))));
		server.Start(0);
		Environment.SetEnvironmentVariable(DRNetwork.SERVER_SETTING, "127.0.0.1:" + server.port);
		try
		{
			bool connected = false;
			DRNetwork.Connect(ok => connected = ok);
			StepUntil(() => connected);

			TutorialController.MakeStepToNull();
			TutorialController.NextStep();
			TutorialController.NextStep();
			Assert.Equal(TutorialController.TutorialStep.BoothEntry, TutorialController.Step);

			List<byte> saved = null;
			DRNetwork.RequestCustomProperty(CustomAction.GET, "TutorialStep", null, bytes => saved = bytes);
			StepUntil(() => saved != null);
			Assert.Equal((int)TutorialController.TutorialStep.BoothEntry, OperatorUtil.BytesToInt(saved.ToArray()));
		}
		finally
		{
			DRNetwork.DisConnect(() => { });
			server.Stop();
		}
	}

	// The step the game is at, once saved on the server.
	static void SavedOnServer(PlayerState server)
	{
		GameSession.StepUntil(() => OperatorUtil.BytesToInt(server.properties["TutorialStep"].ToArray()) == (int)TutorialController.Step);
	}

	// The guide's hint bubble, shown.
	static bool TipShown()
	{
		TutorialCommonDialog tip = Find<TutorialCommonDialog>();
		return tip != null && tip.gameObject.activeInHierarchy;
	}

	// The guide's mask, open over a control.
	static bool HoleShown()
	{
		TutorialMask mask = Find<TutorialMask>();
		return mask != null && mask.HighLightedRect.width > 0;
	}

	// A tap on the control the guide's mask leaves open: one touch, which the mask over it and the control both take.
	static void TapThroughMask(Action tap)
	{
		TutorialMask mask = Find<TutorialMask>();
		GameSession.Tap(mask.touchableObject, mask.HighLightedRect.center);
		tap();
	}

	// A race by the pedal, each gear-up and the nitro as they take touches, to its end page.
	static void RaceByTaps()
	{
		// Once the cars are loaded (the scene's loading covers the race until then).
		GameSession.StepUntil(() => Find<RacingUIView>() != null && Field<Car>(Find<RacingUIView>(), "mCar") != null);
		RacingUIView ui = Find<RacingUIView>();
		bool started = false;
		GameSession.StepUntil(() =>
		{
			if (!started && GameSession.Pressable(ui.bootStrapView.touchableObject))
			{
				GameSession.Touch(ui.bootStrapView.touchableObject, true);
				started = true;
			}
			if (GameSession.Pressable(ui.gearUpView.touchableObject))
			{
				GameSession.Touch(ui.gearUpView.touchableObject, true);
			}
			TouchableObject nitro = Field<NitroView>(ui, "nitroView").touchableObject;
			if (GameSession.Pressable(nitro))
			{
				GameSession.Tap(nitro);
			}
			return Find<EndPageView>() != null;
		}, 8000);
	}

	// A new player's tutorial, from the boot by taps: the guided race, the dealer, the garage, the map and the career.
	[Fact]
	public void ANewPlayerIsGuidedByTapsFromTheTutorialRaceToTheEnd()
	{
		PlayerState server = null;
		using (GameSession.Boot(state => server = state, "race", "newplayer.json"))
		{
			// The race: the welcome guide's OK, the pedal, then each guided gear-up and the nitro; its end guide leads
			// to the dealer.
			ClickGuideOk();
			RaceByTaps();
			ClickGuideOk();
			GameSession.StepUntil(() => Engine.loadedScene == "carbooth");
			Assert.Equal(TutorialController.TutorialStep.BoothEntry, TutorialController.Step);
			SavedOnServer(server);
			// The dealer's guide, then car 26 (the one on show) bought and delivered.
			ClickGuideOk();
			Assert.Equal(TutorialController.TutorialStep.BoothBuyCar, TutorialController.Step);
			BoothUI booth = Find<BoothUI>();
			// The top bar's back holds while the dealer guides.
			Click(Field<CommonButton>(Field<TopBar>(booth, "m_tTopBar"), "m_backButton").touchableObject);
			ClickWhenPressable(booth.m_tBoothBuyButton.buttonDollar.touchableObject);
			GameSession.StepUntil(() => DeliverController.Contains(26));
			Assert.Equal(TutorialController.TutorialStep.BoothDeliverCar, TutorialController.Step);
			ClickWhenPressable(Field<DeliverButtonView>(booth, "m_tDelierButton").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "garage");
			Assert.Equal(TutorialController.TutorialStep.EditProfile, TutorialController.Step);
			SavedOnServer(server);
			Assert.Equal(26, server.init.Garage.Cars.Find(c => c.guid == server.user.mainCarGuid).hardware_id);
			Assert.Equal(server.user.dollar, UserProfile.Dollar);
			// The garage's profile step (on the first login its entry page comes up at once, over the queued arrival
			// guide): the profile, its avatar, the name and an avatar picked, saved.
			GameSession.StepUntil(TipShown);
			TapThroughMask(() => Click(Find<GarageUserProfileBinding>().touchableObject));
			GameSession.StepUntil(() => Find<PlayerProfileDialog>() != null && TipShown());
			TapThroughMask(() => Click(Field<TouchableObject>(Find<PlayerProfileDialog>(), "avatar")));
			GameSession.StepUntil(() => Find<ProfileEditorView>() != null && TipShown());
			ProfileEditorView editor = Find<ProfileEditorView>();
			TapThroughMask(() => Click(editor.nameInput.touchableObject));
			// The keyboard's part: the name typed.
			editor.nameInput.mText = "Speedy";
			// A tap on the avatars, then the save.
			GameSession.StepUntil(TipShown);
			GameSession.Tap(Find<TutorialMask>().touchableObject, Find<TutorialMask>().HighLightedRect.center);
			Assert.Equal(TutorialController.TutorialStep.GoWorldMap, TutorialController.Step);
			Click(Field<CommonButton>(editor, "buttonSave").touchableObject);
			GameSession.StepUntil(() => server.user.nickname == "Speedy" && Find<PlayerProfileDialog>() != null);
			SavedOnServer(server);
			// Back on the entry page, the guide leads to the race tile: the world map, to the career's next race.
			ClickWhenPressable(Field<CommonButton>(Find<PlayerProfileDialog>(), "closeBut").touchableObject);
			ClickGuideOk();
			GameSession.StepUntil(() => Find<TutorialMask>() != null);
			TapThroughMask(() => GameSession.TapTile("LabelRace"));
			Assert.Equal(TutorialController.TutorialStep.CarrerEntry, TutorialController.Step);
			GameSession.StepUntil(() => Engine.loadedScene == "world");
			ClickGuideOk();
			GameSession.StepUntil(() => Find<TutorialMask>() != null);
			TrainingView career = ToCareerPage(Find<WorldMap>().nextRace.GetComponent<TouchableObject>());
			Assert.Equal(TutorialController.TutorialStep.CarrerGo, TutorialController.Step);
			SavedOnServer(server);
			// The career: its fuel tip, then the race button it leads to, a race by taps and its end page's next.
			GameSession.StepUntil(() => TipShown() && HoleShown());
			TapThroughMask(() => Click(Field<CommonButton>(career.chatView, "buttonRace").touchableObject));
			Assert.Equal(TutorialController.TutorialStep.CarrerRacing, TutorialController.Step);
			RaceByTaps();
			Assert.Equal(TutorialController.TutorialStep.UpgradeEntry, TutorialController.Step);
			ClickWhenPressable(Field<Sprite>(Find<EndPageView>(), "NextBtn").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "training");
			// The career page's guide leads to the garage's upgrade: the refit and upgrade tiles, a part, its upgrade
			// and its delivery at once.
			ClickGuideOk();
			Assert.Equal(TutorialController.TutorialStep.Upgrade, TutorialController.Step);
			GameSession.StepUntil(() => Engine.loadedScene == "garage" && HoleShown());
			TapThroughMask(() => GameSession.TapTile("LabelRefit"));
			GameSession.StepUntil(() => GaragePageController.CurrentPage == GaragePageController.PageType.Remodel && HoleShown());
			TapThroughMask(() => GameSession.TapTile("LabelUpgrade"));
			GameSession.StepUntil(() => GaragePageController.CurrentPage == GaragePageController.PageType.Upgrade);
			GameSession.StepUntil(() => TipShown() && HoleShown());
			GarageUI garage = Find<GarageUI>();
			TapThroughMask(() => Click(Field<GarageUpgradeButton>(garage, "upgradeButton_").touchableObject));
			ClickOk<PriceDialog>();
			ClickGuideOk();
			Assert.Equal(TutorialController.TutorialStep.UpgradeDeliver, TutorialController.Step);
			GameSession.StepUntil(HoleShown);
			TapThroughMask(() => Click(Field<DeliverButtonView>(garage, "deliverButton_").touchableObject));
			ClickOk<PriceDialog>();
			Assert.False(Shows<NoEnoughDialog>());
			GameSession.StepUntil(() => TutorialController.Step == TutorialController.TutorialStep.AccountBinding);
			Assert.Equal(server.user.gold, UserProfile.Gold);
			SavedOnServer(server);
			// Back on the entry page by the top bar, the last guide ends the tutorial.
			ClickWhenPressable(GarageBack());
			GameSession.StepUntil(() => GaragePageController.CurrentPage == GaragePageController.PageType.Remodel);
			ClickWhenPressable(GarageBack());
			ClickGuideOk();
			Assert.Equal(TutorialController.TutorialStep.End, TutorialController.Step);
			SavedOnServer(server);
		}
	}

	// The message of the guide shown, else null.
	static string GuideShown()
	{
		TutorialGuideDialog guide = Find<TutorialGuideDialog>();
		return guide != null && guide.gameObject.activeInHierarchy ? Field<NativeTextSprite>(guide, "messageTxt").text : null;
	}

	// A player past the tutorial, with no friends yet: the garage's friends reminder and the map's guide to a new
	// race are shown once; marked done on the server, neither comes again in the next session.
	[Fact]
	public void APlayerPastTheTutorialIsShownEachHintOnceAndNotAgainOnceTheServerHasItDone()
	{
		PlayerState server = null;
		List<byte> done = null;
		Action<PlayerState> seed = state =>
		{
			server = state;
			GameSession.TutorialDone(state);
			state.user.level = 4;
			state.friends.Clear();
			if (done != null)
			{
				state.properties["Tutorial"] = done;
			}
		};
		using (GameSession.Boot(seed))
		{
			GameSession.StepUntil(() => GuideShown() != null);
			Assert.Equal(StringConfig.GetString("tutorialFriend"), GuideShown());
			ClickGuideOk();
			// Its hint points at the friends tile; a tap anywhere takes it away.
			GameSession.StepUntil(HoleShown);
			TapThroughMask(() => ToWorld());
			Assert.Equal(StringConfig.GetString("tutorialNpc"), GuideShown());
			ClickGuideOk();
			GameSession.StepUntil(() => HeldDone(server, TutorialController.TriggerTutorial.Friends)
				&& HeldDone(server, TutorialController.TriggerTutorial.RandomRace));
			done = server.properties["Tutorial"];
		}
		using (GameSession.Boot(seed))
		{
			// The entry page's panels come in with no reminder queued before them.
			GameSession.StepUntil(() => Find<GarageUserProfileView>() != null);
			Assert.Null(GuideShown());
			ToWorld();
			Assert.NotEqual(StringConfig.GetString("tutorialNpc"), GuideShown());
		}
	}
}
