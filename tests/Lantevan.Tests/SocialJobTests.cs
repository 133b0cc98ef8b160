using System;
using System.Collections.Generic;
using GameServer;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;
using Xunit;

public class SocialJobTests : JobTest
{
	// The entry page's friends tile, then a tab of the social page (0 friends, 1 players, 2 requests).
	static void OpenSocialTab(int tab)
	{
		GameSession.TapTile("LabelFriends");
		GameSession.StepUntil(() => Find<SocialView>() != null);
		// The tab chosen last opens selected, its button hidden in its place.
		Sprite button = Field<Sprite[]>(Find<SocialView>(), "tabSprites")[tab];
		if (button.gameObject.activeSelf)
		{
			Click(button.touchableObject);
		}
	}

	// The item of the list named, for the player of that name.
	static T Item<T>(IEnumerable<T> items, string name) where T : Component
	{
		foreach (T item in items)
		{
			foreach (PlayerNameView nameView in item.gameObject.GetComponentsInChildren<PlayerNameView>(true))
			{
				if (nameView.GetComponent<NativeTextSprite>().text == name)
				{
					return item;
				}
			}
		}
		return null;
	}

	// The visit button of Jon in the players list: his garage.
	static void VisitJon()
	{
		OpenSocialTab(1);
		GameSession.StepUntil(() => Item(Field<List<RandomItemView>>(Find<RandomPanelView>(), "randomItems"), "Jon") != null);
		Click(Field<Sprite>(Item(Field<List<RandomItemView>>(Find<RandomPanelView>(), "randomItems"), "Jon"), "_visitBtn").touchableObject);
		GameSession.StepUntil(() => SceneController.currentType == SceneController.Type.FriendHome && GaragePageController.CurrentPage == GaragePageController.PageType.Friend);
	}

	// The entry page's club tile: the club's page, on a tab (0 the club, 1 members, 2 applications).
	static ClubSocialPanelView OpenClubTab(int tab)
	{
		GameSession.TapTile("LabelClub");
		GameSession.StepUntil(() => Find<ClubSocialPanelView>() != null);
		// Its Start (tab 0, the lists filled) runs with the next frame, before a tap can come.
		Engine.Step();
		Click(Field<Sprite[]>(Find<ClubSocialPanelView>(), "tab")[tab].touchableObject);
		return Find<ClubSocialPanelView>();
	}

	// The leader's edit button on the club's page, then the editor's disband button.
	static void DisbandTheClub()
	{
		ClubSocialPanelView club = OpenClubTab(0);
		Click(Field<Sprite>(Field<ClubLeaderController>(club.clubBaseInfoPanel, "clubLeaderController"), "_editButton").touchableObject);
		GameSession.StepUntil(() => Find<ClubEditorPanelView>() != null);
		Click(Field<Sprite>(Find<ClubEditorPanelView>(), "_disbandButton").touchableObject);
		GameSession.StepUntil(() => !ClubController.IsJoinedClub);
		Assert.Equal(GaragePageController.PageType.ClubEntry, GaragePageController.CurrentPage);
		BackToEntry();
	}

	// Out of a club, the club tile's entry page: its ranking button, the club's row, the join button.
	static void JoinFromTheRanking(string club)
	{
		GameSession.TapTile("LabelClub");
		GameSession.StepUntil(() => Find<ClubEntryPanelView>() != null);
		Click(Field<Sprite>(Find<ClubEntryPanelView>(), "_rankButton").touchableObject);
		GameSession.StepUntil(() => Array.Exists(UnityEngine.Object.FindObjectsOfType<GuildRankingItemView>(), row => row.clubName == club));
		GuildRankingItemView item = Array.Find(UnityEngine.Object.FindObjectsOfType<GuildRankingItemView>(), row => row.clubName == club);
		Click(Field<TouchableObject>(item, "guildRankTouchableObject"));
		Click(Field<CommonButton>(Find<ClubInfoPanelView>(), "_joinButton").touchableObject);
	}

	// The boot, with the server's state of the player.
	static GameSession Boot(out PlayerState state)
	{
		PlayerState seeded = null;
		GameSession session = GameSession.Boot(s => seeded = s);
		state = seeded;
		return session;
	}

	[Fact]
	public void EachRankingTabShowsTheServersOwnListForIt()
	{
		PlayerState state;
		using (GameSession session = Boot(out state))
		{
			RankingController.playWeekPlace = 0;
			RankingController.currentPlayerTab = 1;
			RankingController.currentClubTab = 0;
			Click(Find<EntryRankView>().touchableObject);
			// The week's scores: only Ana's 150 is above the player's 120.
			GameSession.StepUntil(() => RankingController.playWeekPlace == 2);
			RankingView ranking = Find<RankingView>();
			Rules server = session.game.rules;
			Sprite[] playerTabs = Field<Sprite[]>(ranking.friend, "m_tabs");
			Assert.Equal(((ResponseGetUserWeeklyRank)server.Answer(new RequestGetUserWeeklyRank())).userList.ConvertAll(row => row.userSortBean.Name), Shown(ranking, ranking.friend.playerList));
			Click(playerTabs[2].touchableObject);
			Assert.Equal(((ResponseGetUserRank)server.Answer(new RequestGetUserRank())).usersort_list.ConvertAll(row => row.userSortBean.Name), Shown(ranking, ranking.friend.playerList));
			// The club tab opens on its weekly list, then its all-time tab.
			Click(Field<Sprite[]>(ranking, "m_Tabs")[0].touchableObject);
			UIPortraitListDefaultController clubs = Field<GuildRankingPanelView>(ranking.club, "m_clubList").guildRankingList;
			Assert.Equal(((ResponseGetGuildWeeklyRank)server.Answer(new RequestGetGuildWeeklyRank())).guildList.ConvertAll(club => club.Name), Shown(ranking, clubs));
			Click(Field<Sprite[]>(ranking.club, "m_tabs")[1].touchableObject);
			Assert.Equal(((ResponseGetGuildRank)server.Answer(new RequestGetGuildRank())).guildRankList.ConvertAll(club => club.Name), Shown(ranking, clubs));
		}
	}

	// The names a ranking list shows once the answer its tab asked for is in (the page's loading circle gone).
	static List<string> Shown(RankingView ranking, UIPortraitListDefaultController list)
	{
		GameSession.StepUntil(() => !Field<NetworkCircle>(ranking, "m_NetworkCircle").gameObject.activeSelf);
		List<string> names = new List<string>();
		for (int i = 0; i < list.mContainer.itemCount; i++)
		{
			RankingPlayerItem player = list.mContainer[i] as RankingPlayerItem;
			GuildRankingItemView club = list.mContainer[i] as GuildRankingItemView;
			if (player != null || club != null)
			{
				names.Add(player != null ? Field<NativeTextSprite>(player, "_topSprite").text : club.clubName);
			}
		}
		return names;
	}

	[Fact]
	public void AFriendRequestFromTheServerIsAcceptedIntoTheFriendList()
	{
		PlayerState state;
		using (GameSession session = Boot(out state))
		{
			Assert.True(session.game.rules.SendFriendRequest(1003));
			session.game.SendPushes();
			GameSession.StepUntil(() => SocialController.FriendRequestCount == 1);
			OpenSocialTab(2);
			RequestItemView request = Field<List<RequestItemView>>(Find<RequestPanelView>(), "requestItems")[0];
			Click(Field<Sprite>(request, "acceptSprite").touchableObject);
			GameSession.StepUntil(() => SocialController.IsFriend(1003));
			Assert.Equal(0, SocialController.FriendRequestCount);
			Assert.Contains(state.friends, f => f.UserID == 1003);
		}
	}

	[Fact]
	public void ADeclinedFriendRequestLeavesNoFriend()
	{
		PlayerState state;
		using (GameSession session = Boot(out state))
		{
			session.game.rules.SendFriendRequest(1004);
			session.game.SendPushes();
			GameSession.StepUntil(() => SocialController.FriendRequestCount == 1);
			OpenSocialTab(2);
			RequestItemView request = Field<List<RequestItemView>>(Find<RequestPanelView>(), "requestItems")[0];
			Click(Field<Sprite>(request, "refuseSprite").touchableObject);
			GameSession.StepUntil(() => SocialController.FriendRequestCount == 0);
			Assert.False(SocialController.IsFriend(1004));
			Assert.Empty(state.pending);
			Assert.DoesNotContain(state.friends, f => f.UserID == 1004);
		}
	}

	[Fact]
	public void VisitingAPlayersGarageLetsThePlayerPraiseTheCarAndAddThemAsFriend()
	{
		PlayerState state;
		using (Boot(out state))
		{
			VisitJon();
			Assert.Equal("Jon", OtherGarageController.userInfo.nickname);
			FriendGarageBtns buttons = Find<GarageUI>().friendGarageButtons;
			Click(Field<TouchableObject>(buttons, "_appreciate"));
			GameSession.StepUntil(() => state.charms.ContainsKey(1004));
			Assert.Equal(1, OtherGarageController.userInfo.charm);
			Click(Field<TouchableObject>(buttons, "_addFriend"));
			GameSession.StepUntil(() => SocialController.IsFriend(1004));
			ClickOk<MessageDialog>();
			// The garage's buttons are set as a visit begins: the next visit, from the friend list, offers the
			// unfriend button, with its dialog's OK.
			Click(GarageBack());
			GameSession.StepUntil(() => SceneController.currentType == SceneController.Type.Garage && GaragePageController.CurrentPage == GaragePageController.PageType.Entry);
			OpenSocialTab(0);
			Click(Field<Sprite>(Item(Field<List<FriendItemView>>(Find<FriendPanelView>(), "friendItems"), "Jon"), "_visitBtn").touchableObject);
			GameSession.StepUntil(() => SceneController.currentType == SceneController.Type.FriendHome && GaragePageController.CurrentPage == GaragePageController.PageType.Friend);
			buttons = Find<GarageUI>().friendGarageButtons;
			ClickWhenPressable(Field<CommonButton>(buttons, "_deleteFriend").touchableObject);
			Click(Field<CommonButton>(Find<WarningDialog>(), "buttonOk").touchableObject);
			GameSession.StepUntil(() => !SocialController.IsFriend(1004));
			Assert.False(SocialController.IsFriend(1004));
			Assert.DoesNotContain(state.friends, f => f.UserID == 1004);
		}
	}

	[Fact]
	public void AFriendsChatMessageCountsUnreadUntilTheChatIsOpened()
	{
		PlayerState state;
		using (GameSession session = Boot(out state))
		{
			Assert.True(session.game.rules.SendChat(1002, "race tonight?"));
			session.game.SendPushes();
			GameSession.StepUntil(() => UnreadMessageController.UnreadChatCount == 1);
			Assert.Equal("race tonight?", MessageController.GetMessage(MessageController.MessageType.Chat));
			// The chat button of the friend in the friend list.
			OpenSocialTab(0);
			FriendItemView friend = Item(Field<List<FriendItemView>>(Find<FriendPanelView>(), "friendItems"), "Mika");
			Click(Field<Sprite>(friend, "_talkBtn").touchableObject);
			Assert.Equal(GaragePageController.PageType.Chat, GaragePageController.CurrentPage);
			Assert.Equal(0, UnreadMessageController.UnreadChatCount);
			// Once the chat has loaded, back to the friend list, two more lines, back to the entry page: its chat
			// button opens the friend's chat.
			GameSession.StepUntil(() => Find<LeagueChatPanelView>() != null);
			Click(GarageBack());
			session.game.rules.SendChat(1002, "at the docks");
			session.game.rules.SendChat(1002, "bring the 27");
			session.game.SendPushes();
			GameSession.StepUntil(() => UnreadMessageController.UnreadChatCount == 2);
			BackToEntry();
			ClickWhenPressable(Field<EntryChatView>(Find<GarageUI>(), "entryChatView_").GetComponent<TouchableObject>());
			LeagueChatPanelView chat = null;
			GameSession.StepUntil(() => (chat = Find<LeagueChatPanelView>()) != null);
			Assert.EndsWith("race tonight?|at the docks|bring the 27", string.Join("|", Lines(chat)));
			Assert.Equal(0, UnreadMessageController.UnreadMessageCount);
			// The reply, by the chat's send button, reaches the friend.
			chat.mInput.mText = "see you there";
			Click(Field<CommonButton>(chat, "m_sendButton").touchableObject);
			GameSession.StepUntil(() => state.sentChats.ContainsKey(1002));
			Assert.Equal(new[] { "see you there" }, state.sentChats[1002]);
		}
	}

	// A visited player's profile, opened from the garage's header, shows their quarter and half mile times in those rows.
	[Fact]
	public void AVisitedPlayersProfileShowsTheirRecordTimesInTheirRows()
	{
		using (GameSession.Boot(state => { state.FindPlayer(1004).race_record.winCount = 12500; state.FindPlayer(1004).race_record.streakWinMax = 25000; }))
		{
			VisitJon();
			Click(Find<GarageUserProfileBinding>().touchableObject);
			GameSession.StepUntil(() => Find<PlayerProfileDialog>() != null && Find<PlayerProfileDialog>().gameObject.activeSelf);
			PlayerProfileDialog profile = Find<PlayerProfileDialog>();
			Assert.Equal("12.5s", Field<NativeTextSprite>(Field<ProfileRecorder>(profile, "quaterMile"), "_value").text);
			Assert.Equal("25s", Field<NativeTextSprite>(Field<ProfileRecorder>(profile, "halfMile"), "_value").text);
		}
	}

	// The lines a chat page shows, oldest first.
	static List<string> Lines(LeagueChatPanelView chat)
	{
		List<string> lines = new List<string>();
		for (int i = 0; i < chat.chatList.mContainer.itemCount; i++)
		{
			lines.Add(Field<NativeTextSprite>(chat.chatList.mContainer[i], "content").text);
		}
		return lines;
	}

	[Fact]
	public void TheLeaderDisbandsTheClubAndThePlayerJoinsAnOpenOne()
	{
		PlayerState state;
		using (Boot(out state))
		{
			DisbandTheClub();
			Assert.Null(state.init.GuildInfo);
			JoinFromTheRanking("Redline");
			GameSession.StepUntil(() => ClubController.IsJoinedClub);
			Assert.Equal("Redline", ClubController.ClubInfo.UserGuildData.Name);
			Assert.Equal(2, ClubController.MemberCount);
			Assert.Equal(GaragePageController.PageType.ClubMain, GaragePageController.CurrentPage);
			BackToEntry();
		}
	}

	[Fact]
	public void ALockedClubOnlyListsTheRequestAndCreatingAClubNeedsItsGold()
	{
		PlayerState state;
		using (Boot(out state))
		{
			DisbandTheClub();
			JoinFromTheRanking("Slow Burn");
			GameSession.StepUntil(() => state.clubs[1].Applicants.Count == 1);
			Assert.False(ClubController.IsJoinedClub);
			// The ranking's back to the entry page, its create button, a name and the create button:
			// 40 gold of the 100 a club costs is not enough.
			Click(Field<CommonButton>(Find<RankingView>(), "m_BackButton").touchableObject);
			GameSession.StepUntil(() => Find<ClubEntryPanelView>() != null);
			Click(Field<Sprite>(Find<ClubEntryPanelView>(), "_enterButton").touchableObject);
			GameSession.StepUntil(() => Find<ClubCreateView>() != null);
			Field<UITextInput>(Find<ClubCreateView>(), "_claimInput").mText = "Apex";
			Click(Field<Sprite>(Find<ClubCreateView>(), "_createButton").touchableObject);
			GameSession.StepUntil(() => Find<NoEnoughDialog>() != null);
			Assert.False(ClubController.IsJoinedClub);
			Assert.Equal(40, state.user.gold);
			Assert.Equal(state.user.gold, UserProfile.Gold);
		}
	}

	[Fact]
	public void TheLeaderTakesAnApplicantPutsOutAMemberAndCollectsTheWeeklyAward()
	{
		PlayerState state;
		using (GameSession session = Boot(out state))
		{
			Assert.True(session.game.rules.SendClubJoinRequest(1003));
			session.game.SendPushes();
			GameSession.StepUntil(() => ClubController.ApplicationCount == 1);
			ClubSocialPanelView club = OpenClubTab(2);
			// The applicant's row, by the name it shows.
			Click(Field<Sprite>(Item(Field<List<RequestItemView>>(club.clubApplicationPanel, "m_items"), "Ana"), "acceptSprite").touchableObject);
			GameSession.StepUntil(() => ClubController.MemberCount == 3);
			// The member's row, then the kick of its menu.
			Click(Field<Sprite[]>(club, "tab")[1].touchableObject);
			ClubMemberItemView member = Field<List<ClubMemberItemView>>(club.clubMemberPanel, "clubMemberItems").Find(item => item.clubMemberID == 1002);
			Click(member.touchableObject);
			Click(Field<CommonButton>(Find<ClubMenuItem>(), "_btnTopLeft").touchableObject);
			GameSession.StepUntil(() => ClubController.MemberCount == 2);
			Assert.DoesNotContain(state.init.GuildInfo.UserClubMembers, m => m.UserID == 1002);
			// The ranking's weekly club tab tells of the award; collecting (nothing in the game taps it yet) pays it.
			BackToEntry();
			Click(Find<EntryRankView>().touchableObject);
			GameSession.StepUntil(() => Find<RankingView>() != null);
			Click(Field<Sprite[]>(Find<RankingView>(), "m_Tabs")[0].touchableObject);
			Click(Field<Sprite[]>(Field<ClubRankControlView>(Find<RankingView>(), "m_ClubRankControlView"), "m_tabs")[0].touchableObject);
			GameSession.StepUntil(() => RankingController.hasAwardClub);
			bool collected = false;
			RankingController.CollectClubAward(() => collected = true);
			GameSession.StepUntil(() => collected);
			Assert.False(RankingController.hasAwardClub);
			Assert.Equal(60, state.user.gold);
			Assert.Equal(state.user.gold, UserProfile.Gold);
		}
	}

	[Fact]
	public void APushedChallengeShowsABannerWithTheChallengersName()
	{
		using (GameSession session = GameSession.Boot(GameSession.TutorialDone))
		{
			Assert.True(session.game.rules.SendChallenge(1004));
			session.game.SendPushes();
			GameSession.StepUntil(() => Find<NotiChallengeRequestView>() != null && Find<NotiChallengeRequestView>().gameObject.activeSelf);
			Assert.Equal("Jon", Field<NativeTextSprite>(Find<NotiChallengeRequestView>(), "nameText").text);
		}
	}
}
