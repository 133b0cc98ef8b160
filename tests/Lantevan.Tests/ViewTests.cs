/*
 * Two kinds of tests share this class. The GloryView tests build the view by hand, fill its
 * private prefab fields by reflection, then check which badge region and stars a glory level
 * shows. The others boot a game session and open the garage pages, shop, dealer, career and
 * daily-rank pages by taps, each tap followed by frames until its page or flag holds, so an
 * exception while opening fails the test. Handlers added to static delegates are removed after the
 * session ends.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ViewTests : JobTest
{
	/// <summary>
	/// Clears the static engine state before each test, as xUnit makes a new instance for each.
	/// </summary>
	public ViewTests()
	{
		Engine.Reset();
	}

	static void SetField(object target, string name, object value)
	{
		// Searches only non-public instance fields, such as the view's prefab wiring.
		target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
	}

	static TextureRegion Region()
	{
		TextureRegion region = ScriptableObject.CreateInstance<TextureRegion>();
		// An 8 by 8 texture is enough: the badge tests compare regions only by reference.
		region.Init(new Texture2D(8, 8));
		return region;
	}

	// A glory view with two badges and five stars, as the prefab wires it.
	static GloryView NewGloryView(out Sprite badge, out TextureRegion[] badges, out Sprite[] stars)
	{
		GloryView view = new GameObject("GloryView").AddComponent<GloryView>();
		badge = new GameObject("Badge").AddComponent<Sprite>();
		badges = new TextureRegion[] { Region(), Region() };
		// One star per StarsPerBadge, five by the star assertion below.
		stars = new Sprite[GloryView.StarsPerBadge];
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i] = new GameObject("Star" + i).AddComponent<Sprite>();
		}
		SetField(view, "m_badge", badge);
		SetField(view, "m_badgeRegions", badges);
		SetField(view, "m_stars", stars);
		return view;
	}

	[Fact]
	public void GloryLevelPicksBadgeByFivesAndStarsWithinIt()
	{
		Sprite badge;
		TextureRegion[] badges;
		Sprite[] stars;
		GloryView view = NewGloryView(out badge, out badges, out stars);

		view.gloryID = 7;

		// Level 7 is past the first badge's five levels, so it picks the second region, index 1,
		// and activates the first two stars.
		Assert.Same(badges[1], badge.m_TextureRegion);
		Assert.Equal(new[] { true, true, false, false, false }, System.Array.ConvertAll(stars, s => s.gameObject.activeSelf));
	}

	[Fact]
	public void GloryLevelZeroShowsNoBadgeAndNoStars()
	{
		Sprite badge;
		TextureRegion[] badges;
		Sprite[] stars;
		GloryView view = NewGloryView(out badge, out badges, out stars);
		// Level 3 first puts up a badge and stars, so the switch to 0 has to clear them rather
		// than leave defaults.
		view.gloryID = 3;

		view.gloryID = 0;

		Assert.Null(badge.m_TextureRegion);
		Assert.All(stars, s => Assert.False(s.gameObject.activeSelf));
	}

	// The pages and dialogs, opened from the boot by the player's taps: none may throw while opening.

	// A tap, as the touch manager delivers it, and the frames until what it opens holds.
	static void Tap(TouchableObject touchable, Func<bool> opened)
	{
		Click(touchable);
		// Frames are stepped until the given condition holds, which is how each tap waits for what
		// it opens.
		GameSession.StepUntil(opened);
	}

	static void Tap(GarageEntryItemView item, GaragePageController.PageType page)
	{
		// A garage entry item takes taps through its background sprite's touchable, and the wait
		// is for the page controller to reach the given page.
		Tap(Field<Sprite>(item, "mBackgroundSprite").touchableObject, () => GaragePageController.CurrentPage == page);
	}

	static void Back(GaragePageController.PageType to)
	{
		Tap(Field<CommonButton>(Field<TopBar>(Find<GarageUI>(), "topbar_"), "m_backButton").touchableObject, () => GaragePageController.CurrentPage == to);
	}

	static GameSession BootToGarage()
	{
		// Boots with default state and waits for the garage's entry page.
		return GameSession.Boot().Until(() => GaragePageController.CurrentPage == GaragePageController.PageType.Entry);
	}

	[Fact]
	public void EachGaragePageAndTabOpensByTapsWithoutAnException()
	{
		using (GameSession session = BootToGarage())
		{
			// Inactive items are included; by the pages they open, indices 0 to 3 are MyCar,
			// Remodel, ClubMain and Social, and index 4 opens the dealer in the shop test below.
			GarageEntryItemView[] bar = Find<EntryBottomBarView>().gameObject.GetComponentsInChildren<GarageEntryItemView>(true);
			Tap(bar[0], GaragePageController.PageType.MyCar);
			Back(GaragePageController.PageType.Entry);
			Tap(bar[1], GaragePageController.PageType.Remodel);
			GarageEntryItemView[] remodel = Find<RemodelEntryMenuView>().gameObject.GetComponentsInChildren<GarageEntryItemView>(true);
			// Remodel items 1 to 3 open Upgrade, colour and decal, and licence; each returns to
			// Remodel by the top bar's back.
			Tap(remodel[1], GaragePageController.PageType.Upgrade);
			Back(GaragePageController.PageType.Remodel);
			Tap(remodel[2], GaragePageController.PageType.DesignColorAndDecal);
			Back(GaragePageController.PageType.Remodel);
			Tap(remodel[3], GaragePageController.PageType.DesignLicense);
			Back(GaragePageController.PageType.Remodel);
			Back(GaragePageController.PageType.Entry);

			Tap(bar[3], GaragePageController.PageType.Social);
			GameSession.StepUntil(() => Find<SocialView>() != null);
			foreach (int tab in new[] { 1, 2, 0 })
			{
				// Each tab tap waits until SocialView.DefaultID equals the tab tapped.
				Tap(Field<Sprite[]>(Find<SocialView>(), "tabSprites")[tab].touchableObject, () => SocialView.DefaultID == tab);
			}
			Back(GaragePageController.PageType.Entry);

			Tap(bar[2], GaragePageController.PageType.ClubMain);
			GameSession.StepUntil(() => Find<ClubSocialPanelView>() != null);
			ClubSocialPanelView club = Find<ClubSocialPanelView>();
			// The member tab shows the member panel and hides the base info panel.
			Tap(Field<Sprite[]>(club, "tab")[1].touchableObject, () => club.clubMemberPanel.gameObject.activeSelf && !club.clubBaseInfoPanel.gameObject.activeSelf);
			Tap(Field<Sprite[]>(club, "tab")[0].touchableObject, () => club.clubBaseInfoPanel.gameObject.activeSelf);
			Back(GaragePageController.PageType.Entry);

			Tap(Find<EntryRankView>().touchableObject, () => Find<RankingView>() != null);
			// The ranking's tab 0 brings up the club control and tab 1 the player control, each
			// with its own tabs, checked through RankingController's current tab fields.
			Tap(Field<Sprite[]>(Find<RankingView>(), "m_Tabs")[0].touchableObject, () => RankingController.currentTab == 0);
			Tap(Field<Sprite[]>(Find<ClubRankControlView>(), "m_tabs")[1].touchableObject, () => RankingController.currentClubTab == 1);
			Tap(Field<Sprite[]>(Find<RankingView>(), "m_Tabs")[1].touchableObject, () => RankingController.currentTab == 1);
			Tap(Field<Sprite[]>(Find<PlayerRankControlView>(), "m_tabs")[2].touchableObject, () => RankingController.currentPlayerTab == 2);
			// The ranking covers the top bar and has its own back button.
			Tap(Field<CommonButton>(Find<RankingView>(), "m_BackButton").touchableObject, () => GaragePageController.CurrentPage == GaragePageController.PageType.Entry);

			Tap(Find<EntryMissionView>().touchableObject, () => Find<TaskPanelView>() != null);
			Back(GaragePageController.PageType.Entry);
			// A friend's message pops its banner, which opens the chat showing it.
			session.game.rules.SendChat(1002, "hi there");
			// The chat from 1002 is queued by the server's rules and sent to the client by
			// SendPushes.
			session.game.SendPushes();
			GameSession.StepUntil(() => Find<NotiMessageView>() != null);
			Tap(Field<CommonButton>(Find<NotiMessageView>(), "buttonOK").touchableObject, () => Find<CommonChatMessageItemView>() != null);
			Back(GaragePageController.PageType.Entry);
			// The device's back key on the entry page.
			GameSession.PressBack();
			GameSession.StepUntil(() => Find<SettingPanelView>() != null);
		}
	}

	[Fact]
	public void TheShopsEntriesAndCardsAndTheDealersCarsAnswerTheirTaps()
	{
		ShopController.Page page = ShopController.Page.Empty;
		Action<ShopController.Page, ShopController.Page> onPage = (from, to) => page = to;
		// The shop's page is tracked through its static page-change delegate, removed again after
		// the session.
		ShopController.delegateOnPageChange += onPage;
		using (BootToGarage())
		{
			Tap(Field<CommonButton>(Field<TopBar>(Find<GarageUI>(), "topbar_"), "m_goldPlus").touchableObject, () => Find<ShopItemView>() != null);
			// The billing answers unpaid: the purchase ends in a warning.
			Tap(Find<ShopItemView>().touchableObject, Shows<WarningDialog>);
			Tap(Field<CommonButton>(Find<WarningDialog>(), "buttonOk").touchableObject, () => !Shows<WarningDialog>());
			CommonButton back = Field<CommonButton>(Find<ShopUI>(), "_back");
			// _back returns a shop page to Entry; from Entry it leaves the shop for the garage, as
			// the last tap shows.
			Tap(back.touchableObject, () => page == ShopController.Page.Entry);
			List<ShopEntryItemView> entries = Field<List<ShopEntryItemView>>(Find<ShopEntryPanelView>(), "_entryItemViews");
			// Entry items 1, 2 and 3 open Package, VIP and Free.
			Tap(entries[2].touchableObject, () => page == ShopController.Page.VIP && Find<ShopVIPItemView>() != null);
			// Not a VIP yet: a warning.
			Tap(Field<CommonButton>(Find<ShopVIPItemView>(), "_button").touchableObject, Shows<WarningDialog>);
			Tap(back.touchableObject, () => page == ShopController.Page.Entry);
			Tap(entries[1].touchableObject, () => page == ShopController.Page.Package);
			Tap(back.touchableObject, () => page == ShopController.Page.Entry);
			Tap(entries[3].touchableObject, () => page == ShopController.Page.Free);
			Tap(back.touchableObject, () => page == ShopController.Page.Entry);
			Tap(back.touchableObject, () => Engine.loadedScene == "garage" && Find<EntryBottomBarView>() != null);

			GarageEntryItemView dealer = Find<EntryBottomBarView>().gameObject.GetComponentsInChildren<GarageEntryItemView>(true)[4];
			Tap(Field<Sprite>(dealer, "mBackgroundSprite").touchableObject, () => Find<BoothBottomList>() != null);
			BoothListTab[] tabs = Field<BoothListTab[]>(Find<BoothBottomList>(), "tabs");
			// Each dealer tab owns a list of cars, which its tap shows.
			Tap(tabs[1].touchableObject, () => Field<UILandscapeListDefalutController>(tabs[1], "listCars").gameObject.activeSelf);
			Tap(tabs[0].touchableObject, () => Field<UILandscapeListDefalutController>(tabs[0], "listCars").gameObject.activeSelf);
			// The first tab's second item selects car 27.
			Tap(Field<List<GameObject>>(tabs[0], "itemList")[1].GetComponent<TouchableObject>(), () => BoothController.s_CurrentCarId == 27);
		}
		ShopController.delegateOnPageChange -= onPage;
	}

	[Fact]
	public void TheTrainingPagesRaceButtonStartsTheRaceWithoutAnException()
	{
		using (BootToGarage())
		{
			// The world map's next race leads to the career page, whose race button loads the race
			// scene.
			TrainingView career = ToCareerPage(ToWorld().nextRace.GetComponent<TouchableObject>());
			Tap(Field<CommonButton>(career.chatView, "buttonRace").touchableObject, () => Engine.loadedScene == "race");
		}
	}

	[Fact]
	public void TheDailyRanksPropsPageAndGoButtonStartTheRaceWithoutAnException()
	{
		using (BootToGarage())
		{
			RaceLeague(ToWorld().rankRace);
			GameSession.StepUntil(() => Find<DailyRankPanelView>() != null);
			Tap(Field<Sprite>(Find<DailyRankPanelView>(), "joinButton").touchableObject, () => Find<DailyRankPropsPanelView>() != null);
			// A guide comes up over the props page and is dismissed before its five items are
			// counted.
			ClickGuideOk();
			Assert.Equal(5, Find<DailyRankPropsPanelView>().gameObject.GetComponentsInChildren<DailyRankPropsItemView>(true).Length);
			Tap(Field<CommonButton>(Find<DailyRankPropsPanelView>(), "m_go").touchableObject, () => Engine.loadedScene == "race");
		}
	}

	[Fact]
	public void ANewPlayersTutorialRaceLoadsBothCarsAndIsReadiedByAPressWithoutAnException()
	{
		bool loaded = false;
		// The load counts only when the context carries both myCar and oppCar.
		Action<RacingLoader.Context> onLoaded = context => loaded = Field<Car>(context, "myCar") != null && Field<Car>(context, "oppCar") != null;
		RacingLoader.delegateOnLoadFinished += onLoaded;
		using (GameSession.Boot(state =>
		{
			state.user.firstLogin = true;
			state.user.mainCarGuid = "";
			state.init.Garage.Cars.Clear();
		}, "race"))
		{
			GameSession.StepUntil(() => loaded && Find<TutorialGuideDialog>() != null);
			// The welcome guide holds the race until its OK, then the pedal takes touches.
			ClickWhenPressable(Field<CommonButton>(Find<TutorialGuideDialog>(), "okButton").touchableObject);
			TouchableObject pedal = Find<RacingUIView>().bootStrapView.touchableObject;
			GameSession.StepUntil(() => GameSession.Pressable(pedal));
			// Touching the pedal takes the race to its Ready status.
			GameSession.Touch(pedal, true);
			GameSession.StepUntil(() => RacingObserver.Instance.status == RacingStatus.Ready);
		}
		// Removed after the session so the handler does not outlive this test.
		RacingLoader.delegateOnLoadFinished -= onLoaded;
	}
}
