/*
 * Unit tests of the client's model controllers, run on a reset engine with no server: fuel and its
 * restore timer, experience and levels, booth prices, upgrade deliveries, league selection and
 * club leadership. Each test feeds a controller the protocol objects the server would send
 * (ResponseInit, ServerGameData, RacingInfo and the like), then reads back the controller's static
 * state. That state is static and outlives a test, so each test sets up what it reads. xUnit
 * builds a new instance for each test, so the constructor's Engine.Reset runs before every one.
 */
using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;
using Xunit;

public class ModelTests
{
	public ModelTests()
	{
		Engine.Reset();
	}

	/// <summary>
	/// Feeds UserProfile a minimal init answer: the fuel held, the tank size, the restore period in
	/// seconds (as the first fuel test reads it) and the time left to the next restore.
	/// </summary>
	static void InitProfile(int oil, int oilMax, int recoverPeriod, int remainRecover)
	{
		ResponseInit init = new ResponseInit();
		init.User = new UserInfo();
		init.User.oil = oil;
		init.User.oilMax = oilMax;
		init.OilRecoverPeriod = recoverPeriod;
		init.OilRemainRecoverTime = remainRecover;
		UserProfile.Init(init);
	}

	[Fact]
	public void Spending_fuel_is_announced_and_starts_the_restore_timer()
	{
		// A full tank of 5: spending one tells the listener 4 and starts a full 300-second
		// restore, read as 299 if a second has passed.
		InitProfile(5, 5, 300, 0);
		int told = -1;
		Action<int> listener = value => told = value;
		UserProfile.delegateOnPhysicalStrengthChanged += listener;
		UserProfile.FuelCount--;
		UserProfile.delegateOnPhysicalStrengthChanged -= listener;
		Assert.Equal(4, told);
		Assert.InRange(UserProfile.GasRestoreSeconds, 299, 300);
	}

	[Fact]
	public void Fuel_due_while_away_is_restored_on_read_up_to_the_tank()
	{
		// 3 of 4 with a 60-second period and nothing left on the timer: the one unit due is added
		// when FuelCount is read, and with the tank full the timer reads 0.
		InitProfile(3, 4, 60, 0);
		Assert.Equal(4, UserProfile.FuelCount);
		Assert.Equal(0, UserProfile.GasRestoreSeconds);
		Assert.False(UserProfile.CheckIsFuelEnoughOrPopDialog());
	}

	[Fact]
	public void Exp_past_the_level_cost_levels_up_and_keeps_the_rest()
	{
		ServerGameData data = new ServerGameData();
		// ExpLevel holds each level's cost. From level 1 with 60, adding 50 gives 110, which
		// passes level 2's 100, so the player reaches level 2 with 10 left; level 3's 250 is out
		// of reach.
		data.ExpLevel = new Dictionary<int, int> { { 1, 0 }, { 2, 100 }, { 3, 250 } };
		data.GloryLevel = new Dictionary<int, int> { { 1, 0 } };
		data.LockLevelList = new List<int>();
		LevelAndGloryData.Init(data);
		UserProfile.UserLevel = 1;
		UserProfile.Exp = 60;
		UserProfile.AddExp(50);
		Assert.Equal(2, UserProfile.UserLevel);
		Assert.Equal(10, UserProfile.Exp);
	}

	[Fact]
	public void Booth_prices_apply_the_player_multiplier_rounded_up()
	{
		// An empty garage: a booted test's cars are left in it, their data gone with its session.
		GarageProfile.Init(new ResponseGarage { Cars = new List<CarInfo>() });
		DiscountController.Init(new DiscountInfo());
		CarDataObject car = ScriptableObject.CreateInstance<CarDataObject>();
		// At 0.85, a cash cost of 100 gives 85 dollars; at 0.5, a price of 33 gives 16.5 gold,
		// rounded up to 17.
		car.cashCost = 100;
		car.price = 33;
		UserProfile.instance.PriceModify = 0.85;
		Assert.Equal(85, BoothController.DollarPrice(car));
		UserProfile.instance.PriceModify = 0.5;
		Assert.Equal(17, BoothController.GoldPrice(car));
		// The multiplier lives on the shared profile instance, so it is put back to 1 once the
		// checks are done.
		UserProfile.instance.PriceModify = 1;
	}

	[Fact]
	public void Upgrade_delivery_costs_gold_for_the_time_left()
	{
		// At 0.001 gold per millisecond, a delivery with 90 seconds left costs 90 gold.
		UserProfile.instance.RefreshGoldByMillSecond = 0.001;
		UpgradeController.Deliver deliver = new UpgradeController.Deliver("car-1", CarAssembly.Engine,
			DateTime.Now + TimeSpan.FromSeconds(90), 120000, 0f);
		UpgradeController.AddDeliver(deliver);
		// A second delivery for the same car and part is ignored: FindDeliver still returns the
		// first, with its own 90 seconds.
		UpgradeController.AddDeliver(new UpgradeController.Deliver("car-1", CarAssembly.Engine,
			DateTime.Now + TimeSpan.FromSeconds(10), 120000, 0f));
		Assert.Same(deliver, UpgradeController.FindDeliver("car-1", CarAssembly.Engine));
		// LeftTime is in milliseconds and reads a little under 90000 once the test has run a
		// moment.
		Assert.InRange(deliver.LeftTime, 89000, 90000);
		Assert.Equal(90, deliver.price);
		Assert.Null(UpgradeController.FindDeliver("car-1", CarAssembly.Turbo));
	}

	[Fact]
	public void Selecting_a_league_tier_reads_its_race_and_top_three_awards()
	{
		// Tier 2 of league 7 holds a race with RaceStatus.Exit, which the league reads as
		// defeated, and awards of 500 and 200 for the first two places.
		RacingTierDetail detail = new RacingTierDetail();
		detail.RaceUUID = "race-1";
		detail.Status = RaceStatus.Exit;
		RacingInfo info = new RacingInfo();
		info.RacingInfoID = 7;
		info.Type = RacingType.General;
		info.AwardType = AwardType.Dollor;
		info.TMap = new Dictionary<byte, RacingTierDetail> { { 2, detail } };
		info.RankAward = new Dictionary<byte, Dictionary<int, int>> { { 2, new Dictionary<int, int> { { 1, 500 }, { 2, 200 } } } };
		WorldMapController.Reset();
		WorldSetting.AddLeague(new LeagueSetting(info));
		LeagueSetting told = null;
		Action<LeagueSetting> listener = league => told = league;
		WorldMapController.delegateOnLeagueSelected += listener;
		// Selecting league 8, which was never added, changes neither the league the listener was
		// told nor the selected race.
		WorldMapController.Select(7, 2);
		WorldMapController.Select(8, 0);
		WorldMapController.delegateOnLeagueSelected -= listener;
		Assert.Same(WorldSetting.GetLeague(7), told);
		Assert.True(told.isDefeated);
		Assert.Equal("race-1", WorldMapController.selectInfo.selectedRaceInfo.raceUUID);
		Assert.Equal(AwardType.Dollor, WorldMapController.EconomyAwardType);
		// A place with no award in the tier reads 0, as place 3 does here.
		Assert.Equal(new[] { 500, 200, 0 }, new[] { WorldMapController.awardGotTypes[1], WorldMapController.awardGotTypes[2], WorldMapController.awardGotTypes[3] });
	}

	[Fact]
	public void Only_the_member_marked_king_leads_the_club()
	{
		// The player is member 11 and only member 12 is marked king, so the player doesn't lead.
		UserProfile.userID = 11;
		FriendInfo me = new FriendInfo();
		me.UserID = 11;
		FriendInfo king = new FriendInfo();
		king.UserID = 12;
		king.is_king = true;
		ResponseInit init = new ResponseInit();
		init.GuildInfo = new ResponseGuildInfo();
		init.GuildInfo.UserGuildData = new GuildInfo();
		init.GuildInfo.UserClubMembers = new List<FriendInfo> { me, king };
		ClubController.Init(init);
		Assert.False(ClubController.IsClubLeader);
		// Kicking member 12 leaves the count at 2. The controller reads the same FriendInfo
		// objects it was given, so marking the player king afterwards makes them leader.
		ClubController.KickMember(12);
		Assert.Equal(2, ClubController.MemberCount);
		me.is_king = true;
		Assert.True(ClubController.IsClubLeader);
	}
}
