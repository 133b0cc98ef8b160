using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;
using Xunit;

public class ModelTests
{
	public ModelTests()
	{
		Engine.Reset();
	}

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
	public void Gold_change_is_announced_once()
	{
		UserProfile.Gold = 0;
		List<int> told = new List<int>();
		Action<int> listener = value => told.Add(value);
		UserProfile.delegateGoldUpdated += listener;
		UserProfile.Gold = 120;
		UserProfile.Gold = 120;
		UserProfile.delegateGoldUpdated -= listener;
		Assert.Equal(new[] { 120 }, told);
	}

	[Fact]
	public void Spending_fuel_is_announced_and_starts_the_restore_timer()
	{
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
		InitProfile(3, 4, 60, 0);
		Assert.Equal(4, UserProfile.FuelCount);
		Assert.Equal(0, UserProfile.GasRestoreSeconds);
		Assert.False(UserProfile.CheckIsFuelEnoughOrPopDialog());
	}

	[Fact]
	public void Exp_past_the_level_cost_levels_up_and_keeps_the_rest()
	{
		ServerGameData data = new ServerGameData();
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
		DiscountController.Init(new DiscountInfo());
		CarDataObject car = ScriptableObject.CreateInstance<CarDataObject>();
		car.CashCost = 100;
		car.BasePrice = 33;
		UserProfile.instance.PriceModify = 0.85;
		Assert.Equal(85, BoothController.DollarPrice(car));
		UserProfile.instance.PriceModify = 0.5;
		Assert.Equal(17, BoothController.GoldPrice(car));
		UserProfile.instance.PriceModify = 1;
	}

	[Fact]
	public void Upgrade_delivery_costs_gold_for_the_time_left()
	{
		UserProfile.instance.RefreshGoldByMillSecond = 0.001;
		UpgradeController.Deliver deliver = new UpgradeController.Deliver("car-1", CarAssembly.Engine,
			DateTime.Now + TimeSpan.FromSeconds(90), 120000, 0f);
		UpgradeController.AddDeliver(deliver);
		UpgradeController.AddDeliver(new UpgradeController.Deliver("car-1", CarAssembly.Engine,
			DateTime.Now + TimeSpan.FromSeconds(10), 120000, 0f));
		Assert.Same(deliver, UpgradeController.FindDeliver("car-1", CarAssembly.Engine));
		Assert.InRange(deliver.LeftTime, 89000, 90000);
		Assert.Equal(90, deliver.price);
		Assert.Null(UpgradeController.FindDeliver("car-1", CarAssembly.Turbo));
	}
}
