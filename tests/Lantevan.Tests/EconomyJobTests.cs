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

	[Fact]
	public void CollectingACompletedTaskPaysItsAwardAndTakesItOffThePanel()
	{
		using (GameSession.Boot())
		{
			Click(Find<EntryMissionView>().touchableObject);
			GameSession.StepUntil(() => Find<TaskPanelView>() != null);
			UIContainer cards = Find<TaskPanelView>().taskList.container;
			Assert.Equal(2, cards.itemCount);

			// The receive button of the one card done (the daily task).
			TaskItemView done = Array.Find(UnityEngine.Object.FindObjectsOfType<TaskItemView>(), item => Field<CommonButton>(item, "_buttonReceive").touchableObject.IsTouchEnable);
			Click(Field<CommonButton>(done, "_buttonReceive").touchableObject);
			GameSession.StepUntil(() => cards.itemCount == 1);
			Assert.Equal(60500, UserProfile.Dollar);
			Assert.Equal(41, UserProfile.Gold);
			Assert.Null(TaskController.dailyTask);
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
