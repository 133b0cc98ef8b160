using System;
using System.Collections.Generic;
using GameServer;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;
using Xunit;

// The economy jobs from the garage against the game-server stand-in: tasks, the login reward, the
// shop's VIP and package buys, fuel, the profile and the settings.
public class EconomyJobTests : JobTest
{
	// The top bar's gold plus: the shop on its currency page.
	static void OpenShop()
	{
		Click(Field<CommonButton>(Find<TopBar>(), "m_goldPlus").touchableObject);
		GameSession.StepUntil(() => Engine.loadedScene == "shop" && Find<ShopEntryPanelView>() != null);
	}

	// In the shop, its back button to its entry page, then an entry (1 packages, 2 VIP).
	static void OpenShopEntry(int index)
	{
		Click(Field<CommonButton>(Find<ShopUI>(), "_back").touchableObject);
		Click(Field<List<ShopEntryItemView>>(Find<ShopEntryPanelView>(), "_entryItemViews")[index].touchableObject);
	}

	// The world map's next-race button, then the career race's button: a race that takes fuel.
	static void ToACareerRace()
	{
		TrainingView career = ToCareerPage(ToWorld().nextRace.GetComponent<TouchableObject>());
		Click(Field<CommonButton>(career.chatView, "buttonRace").touchableObject);
		GameSession.StepUntil(() => Shows<NoEnoughFuelDialog>());
	}

	// The garage header's profile, then its avatar: the profile editor.
	static ProfileEditorView OpenProfileEditor()
	{
		Click(Find<GarageUserProfileBinding>().touchableObject);
		GameSession.StepUntil(() => Find<PlayerProfileDialog>() != null);
		Click(Field<TouchableObject>(Find<PlayerProfileDialog>(), "avatar"));
		GameSession.StepUntil(() => Find<ProfileEditorView>() != null);
		return Find<ProfileEditorView>();
	}

	// The task panel's card that shows the task named, else null.
	static TaskItemView TaskCard(string title)
	{
		return Array.Find(UnityEngine.Object.FindObjectsOfType<TaskItemView>(), item => Field<NativeTextSprite>(item, "_labelTaskName").text == title);
	}

	[Fact]
	public void ACollectedTaskPaysItsAwardAndItsCardGivesWayToTheServersNextTask()
	{
		PlayerState server = null;
		using (GameSession.Boot(s => server = s))
		{
			Click(Find<EntryMissionView>().touchableObject);
			GameSession.StepUntil(() => Find<TaskPanelView>() != null);
			TaskPanelView panel = Find<TaskPanelView>();
			UIContainer cards = panel.taskList.container;
			Assert.Equal(3, cards.itemCount);

			// The done side task's receive button, then the done daily task's, once the panel's swap is over.
			foreach (string[] done in new string[][] { new[] { "Drive 5 km", "Win two random races" }, new[] { "Upgrade a part", "Paint a car" } })
			{
				GameSession.StepUntil(() => !Field<TouchableObject>(panel, "_maskOfPanelWhenListMoving").gameObject.activeSelf);
				ClickWhenPressable(Field<CommonButton>(TaskCard(done[0]), "_buttonReceive").touchableObject);
				GameSession.StepUntil(() => TaskCard(done[0]) == null && TaskCard(done[1]) != null && cards.IndexOf(TaskCard(done[1])) >= 0);
			}
			Assert.Equal(3, cards.itemCount);
			Assert.Equal(60800, UserProfile.Dollar);
			Assert.Equal(server.user.dollar, UserProfile.Dollar);
			Assert.Equal(server.user.gold, UserProfile.Gold);
			Assert.Equal(new[] { 5 }, TaskController.sideTasks.Keys);
			Assert.Equal(4, TaskController.dailyTask.id);
		}
	}

	[Fact]
	public void TodaysLoginRewardIsCollectedOnceFromTheDialogThatTheBootQueues()
	{
		PlayerState state = null;
		using (GameSession.Boot(s => { state = s; s.user.loginRewardCollected = false; s.user.loginDay = 2; }))
		{
			GameSession.StepUntil(() => Shows<LoginRewardDialog>());
			Click(Field<CommonButton>(Find<LoginRewardDialog>(), "_getRewardButton").touchableObject);
			GameSession.StepUntil(() => UserProfile.HasReceivedLoginReward);
			Assert.Equal(62000, UserProfile.Dollar);
			Assert.True(state.user.loginRewardCollected);
		}
	}

	[Fact]
	public void TheShopOpensFromTheTopBarWithTheServersItems()
	{
		using (GameSession.Boot())
		{
			OpenShop();
			Assert.Equal(3, ShopController.iapItems.Count);
			Click(Field<CommonButton>(Find<ShopUI>(), "_back").touchableObject);
			Click(Field<CommonButton>(Find<ShopUI>(), "_back").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "garage");
		}
	}

	[Fact]
	public void AVipPlayerBuysAVipPackageWithGoldAndGetsItsTime()
	{
		using (GameSession.Boot(s => s.user.vipRemainSeconds = 3600))
		{
			OpenShop();
			OpenShopEntry(2);
			Click(Field<CommonButton>(UnityEngine.Object.FindObjectsOfType<ShopVIPItemView>()[0], "_button").touchableObject);
			Click(Field<CommonButton>(Find<PriceDialog>(), "btn_ok").touchableObject);
			GameSession.StepUntil(() => UserProfile.Gold == 20);
			Assert.True(UserProfile.VIPRemain > TimeSpan.FromDays(7));
		}
	}

	[Fact]
	public void APlayerWithoutVipIsToldToBecomeVipAndPaysNothing()
	{
		using (GameSession.Boot())
		{
			OpenShop();
			OpenShopEntry(2);
			Click(Field<CommonButton>(UnityEngine.Object.FindObjectsOfType<ShopVIPItemView>()[0], "_button").touchableObject);
			Assert.True(Shows<WarningDialog>());
			Assert.False(Shows<PriceDialog>());
			Assert.Equal(40, UserProfile.Gold);
		}
	}

	[Fact]
	public void BuyingAGiftPackageTakesItsGoldAndAddsItsCar()
	{
		PlayerState state = null;
		using (GameSession.Boot(s => state = s))
		{
			OpenShop();
			OpenShopEntry(1);
			ShopPackageItemView package = Array.Find(UnityEngine.Object.FindObjectsOfType<ShopPackageItemView>(), item => item.Id == 7);
			Click(Field<Sprite>(package, "_del").touchableObject);
			Click(Field<CommonButton>(Find<PriceDialog>(), "btn_ok").touchableObject);
			GameSession.StepUntil(() => UserProfile.Gold == 10);
			Assert.Null(GiftPackageController.FindPackageByGiftID(7));
			Assert.True(GarageProfile.IsOwnedOrOnDeliver(38));
			Assert.Contains(state.init.Garage.Cars, car => car.hardware_id == 38);
		}
	}

	[Fact]
	public void AnEmptyTankStopsTheRaceAndGoldFillsIt()
	{
		using (GameSession.Boot(s => s.user.oil = 0))
		{
			ToACareerRace();
			Click(Field<CommonButton>(Find<NoEnoughFuelDialog>(), "btn_fill").touchableObject);
			GameSession.StepUntil(() => UserProfile.FuelCount == 10);
			Assert.Equal(35, UserProfile.Gold);
		}
	}

	[Fact]
	public void FuelThatComesBackWhileTheFuelDialogIsOpenShowsInItsTankAndItsCountdownStartsOver()
	{
		PlayerState server = null;
		using (GameSession.Boot(s => { server = s; s.user.oil = 0; s.init.OilRecoverPeriod = 5; s.fuelTime = DateTime.UtcNow; }))
		{
			ToACareerRace();
			NoEnoughFuelDialog dialog = Find<NoEnoughFuelDialog>();
			OilStationView station = Field<OilStationView>(dialog, "stationView");
			Assert.Equal(0, station.oilPoint);
			// Each unit as its time comes: the tank shows it, and the countdown starts over for the next.
			for (int unit = 1; unit <= 2; unit++)
			{
				GameSession.StepUntil(() => station.oilPoint == unit);
				Assert.InRange(dialog.timeCounterView.timeSpan.TotalSeconds, 4, 5);
			}
			// Closed, then the race again: it takes a unit on both sides.
			Click(Field<CommonButton>(dialog, "btnClose").touchableObject);
			TrainingView career = Find<TrainingView>();
			ClickWhenPressable(Field<CommonButton>(career.chatView, "buttonRace").touchableObject);
			GameSession.StepUntil(() => Engine.loadedScene == "race");
			Assert.Equal(server.user.oil, UserProfile.FuelCount);
		}
	}

	[Fact]
	public void WithTooLittleGoldTheFuelDialogLeadsToTheShopOffer()
	{
		using (GameSession.Boot(s => { s.user.oil = 0; s.user.gold = 2; }))
		{
			ToACareerRace();
			Click(Field<CommonButton>(Find<NoEnoughFuelDialog>(), "btn_fill").touchableObject);
			Assert.True(Shows<NoEnoughDialog>());
			Assert.Equal(0, UserProfile.FuelCount);
		}
	}

	[Fact]
	public void AWatchedVideoFillsTheTank()
	{
		using (GameSession.Boot(s => s.user.oil = 0))
		{
			ToACareerRace();
			// The ad stand-ins never have a video ready, so the watch button is greyed out and can't be
			// pressed; the test plays the ad network's part: it tells the game a video was watched.
			Assert.False(Field<CommonButton>(Find<NoEnoughFuelDialog>(), "btn_watch").touchableObject.IsTouchEnable);
			ADController.NotifyVideoApproved();
			GameSession.StepUntil(() => UserProfile.FuelCount == 10);
			Assert.Equal(40, UserProfile.Gold);
		}
	}

	[Fact]
	public void TheProfileEditorSavesTheNewNameAndAvatar()
	{
		PlayerState state = null;
		using (GameSession.Boot(s => state = s))
		{
			ProfileEditorView editor = OpenProfileEditor();
			editor.nameInput.mText = "Speedy";
			// The avatar list dragged to the third avatar, and the finger let go.
			editor.picker.LocateTo(2);
			GameSession.Touch(editor.picker.touchableObject, false);
			Click(Field<CommonButton>(editor, "buttonSave").touchableObject);
			GameSession.StepUntil(() => state.user.nickname == "Speedy" && state.user.avatalType == 2);
			Assert.Equal(2, UserProfile.avatarID);
			Assert.Equal(GaragePageController.PageType.ProfileView, GaragePageController.CurrentPage);
		}
	}

	[Fact]
	public void AnEmptyNameIsNotSaved()
	{
		using (GameSession.Boot())
		{
			ProfileEditorView editor = OpenProfileEditor();
			editor.nameInput.mText = "";
			Click(Field<CommonButton>(editor, "buttonSave").touchableObject);
			Assert.True(Shows<WarningDialog>());
			Assert.Equal("Racer", UserProfile.nickname);
		}
	}

	[Fact]
	public void TheRedeemCodeButtonShowsThePlayersCodeFromTheServer()
	{
		using (GameSession.Boot())
		{
			Click(Field<Sprite>(Find<EntryEventView>(), "mRedeemCodeButton").touchableObject);
			GameSession.StepUntil(() => UserProfile.redeemCode != null);
			Assert.Equal("000003E9", UserProfile.redeemCode);
			Assert.Equal("000003E9", Field<NativeTextSprite>(Find<RedeemCodeCheckDialog>(), "_message").text);
			Find<RedeemCodeCheckDialog>().Hide();
		}
	}

	[Fact]
	public void TheSettingsTurnMusicOffAndNotificationsOn()
	{
		using (GameSession.Boot(GameSession.TutorialDone))
		{
			// The back key on the garage's entry page.
			GameSession.PressBack();
			GameSession.StepUntil(() => Shows<SettingPanelView>());
			SettingPanelView settings = Find<SettingPanelView>();
			Click(Field<Sprite>(settings, "m_MusicButton").touchableObject);
			Click(Field<Sprite>(settings, "m_PushNotificationButton").touchableObject);
			Assert.False(GlobalAudioSetting.IsMuteMusic);
			Assert.False(settings.musicStatu);
			Assert.True(OffLineNotificationController.IsPushAd);
			Assert.True(settings.notificationStatu);
		}
	}
}
