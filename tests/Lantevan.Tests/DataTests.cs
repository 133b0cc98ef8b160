/*
 * Checks, against the game's own data folder, that the localized string tables and the game config
 * load through Engine's frame loop, and that every car in every tier has the arrays its upgrade
 * and race getters read. Each test resets Engine and points it at the data folder first. Loads
 * finish on a worker thread, so each test steps frames through RunUntil until the result shows up,
 * then asserts on it.
 */
using System;
using System.IO;
using System.Threading;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;
using Xunit;

public class DataTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so each test starts from Engine.Reset with the
	/// data folder set again.
	/// </summary>
	public DataTests()
	{
		Engine.Reset();
		Engine.dataFolder = DataFolder();
	}

	// 001_Lantevan/data, found upwards from the test's output folder.
	static string DataFolder()
	{
		// The nearest folder that has the data wins; if the file-system root is reached without
		// one, the constructor throws and every test fails there.
		for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
		{
			string data = Path.Combine(dir.FullName, "001_Lantevan", "data");
			if (Directory.Exists(data))
			{
				return data;
			}
		}
		throw new DirectoryNotFoundException("001_Lantevan/data");
	}

	// Bundles are read on a worker thread (WWW), so frames run until the load is seen or a limit is hit.
	static void RunUntil(Func<bool> done)
	{
		// The cap is 1000 frames, each with a 2 ms sleep, so about two seconds of sleeping plus
		// frame time; the sleep gives the worker thread time to finish.
		for (int frame = 0; frame < 1000 && !done(); frame++)
		{
			Engine.Step();
			Thread.Sleep(2);
		}
		// Checked once more after the loop, so a load that never ends fails here with a plain
		// assert and not later on a null.
		Assert.True(done());
	}

	static GameConfig LoadConfig()
	{
		GameConfig loaded = null;
		// The config arrives through the callback, not as a return value, so RunUntil steps frames
		// until the callback has set it.
		GameConfig.LoadConfig(config => loaded = config);
		RunUntil(() => loaded != null);
		return loaded;
	}

	[Fact]
	public void StringTablesLoadFromTheLocalizeBundle()
	{
		StringConfig.Load();
		// Waits on one known key so that the reads below don't run before the tables are in.
		RunUntil(() => StringConfig.Contains("LabelOK"));
		Assert.Equal("OK", StringConfig.GetString("LabelOK"));
		// The DialogLastDays entry takes one format argument: with 3 it gives "3 days left".
		Assert.Equal("3 days left", string.Format(StringConfig.GetString("DialogLastDays"), 3));
		Assert.Equal("", StringConfig.GetString("NoSuchString"));
	}

	[Fact]
	public void GameConfigFindsTheDefaultCarWithItsData()
	{
		GameConfig config = LoadConfig();
		// The loaded config is also the one GameConfig.Instance returns.
		Assert.Same(config, GameConfig.Instance);
		CarDataObject car = GameConfig.FindCarByID(config.defaultID);
		Assert.Equal(26, car.carId);
		Assert.Equal("Vantor Sprite", car.ShortNameString);
		// The default car is also the first car of tier T1.
		Assert.Same(car, config.carOption.FindByIndex(CarDataCollection.Collection.T1, 0));
		Assert.Equal(8, car.GetAssemblyUpgradeCostByGold(CarAssembly.Engine, 1));
		int rpm;
		// With precision 1, xUnit rounds both values to one decimal place before comparing them.
		Assert.Equal(210f, car.CalculateBaseT(out rpm), 1);
		Assert.Equal(4000, rpm);
		// An id that no car has gives null.
		Assert.Null(GameConfig.FindCarByID(999));
	}

	// Every car's packed arrays must hold what the upgrade and race getters index: six upgrade levels,
	// three hardness types, and a torque curve whose peak power lies within its rpm range.
	[Fact]
	public void EveryCarCarriesTheArraysItsGettersRead()
	{
		CarDataCollection cars = LoadConfig().carOption;
		// Guards against an empty collection, which would let the loops below pass without
		// checking anything.
		Assert.NotEqual(0, cars.Count());
		foreach (CarDataCollection.Collection tier in Enum.GetValues(typeof(CarDataCollection.Collection)))
		{
			for (int i = 0; i < cars.Count(tier); i++)
			{
				CarDataObject car = cars.FindByIndex(tier, i);
				// A car's collectionType is the int value of the tier it was found under.
				Assert.Equal((int)tier, car.collectionType);
				for (int level = 0; level <= 5; level++)
				{
					for (int hardType = 0; hardType < 3; hardType++)
					{
						// Each range is a pair whose x is the low end and y the high end.
						Assert.True(car.GetEngineDeltaTRange(level, hardType).x <= car.GetEngineDeltaTRange(level, hardType).y);
						Assert.True(car.GetTurboDeltaTRange(level, hardType).x <= car.GetTurboDeltaTRange(level, hardType).y);
						Assert.True(car.GetIntakeDeltaTRange(level, hardType).x <= car.GetIntakeDeltaTRange(level, hardType).y);
						Assert.True(car.GetGearDeltaTimeRange(level, hardType).x <= car.GetGearDeltaTimeRange(level, hardType).y);
					}
					foreach (CarAssembly part in Enum.GetValues(typeof(CarAssembly)))
					{
						// Every part must cost more than zero in both currencies at every level.
						Assert.True(car.GetAssemblyUpgradeCostByDollor(part, level) > 0 && car.GetAssemblyUpgradeCostByGold(part, level) > 0);
					}
				}
				int rpm;
				Assert.True(car.CalculateBasePower(out rpm) > 100f);
				// InRange is inclusive, so a peak at exactly 1000 rpm or at maxR passes.
				Assert.InRange(rpm, 1000, car.maxR);
			}
		}
	}
}
