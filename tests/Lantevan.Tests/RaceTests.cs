/*
 * Tests the race model outside any scene, using a five-gear car that BindCar builds and binds into
 * a fresh global GameConfig. The private allCarData field is set by reflection so SpeedHelper and
 * CarProfile find the car. The tests cover one speed step, how RacingResult compares times, and
 * how a shift is graded around the gear's best point.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class RaceTests
{
	// A five-gear car bound into the game config, as SpeedHelper reads it through CarProfile.
	static CarProfile BindCar()
	{
		CarDataObject car = ScriptableObject.CreateInstance<CarDataObject>();
		car.carId = 26;
		car.engineDeltaTByT1 = new float[] { 88.66669f, 0.03733333f };
		car.engineDeltaTByT2 = new float[] { 135.3333f, 0.01866667f };
		car.engineDeltaTByT3 = new float[] { 219.3333f, -0.002333333f };
		car.engineDeltaTByQuadratic = new float[] { -746.375f, 0.3465f, -3.15e-05f };
		car.engineDeltaTByCubic = new float[] { -2842.857f, 0.9285714f, -7.142857e-05f };
		car.segmentableJoin = new int[] { 2500, 4000, 5500, 6500, 7200 };
		// The first entry, 13.1, is the factor the first-gear test multiplies the torque by before
		// dividing by the 0.32 wheel radius.
		car.speedTimeBounder = new float[] { 13.1f, 8.4f, 6.0f, 4.7f, 3.8f };
		car.weight = 2600;
		car.handling = 45;
		car.wheelRadius = 0.32f;
		car.switchTime = 0.35f;
		CarDataCollection cars = ScriptableObject.CreateInstance<CarDataCollection>();
		cars.ClearDataMap();
		cars.Collect(CarDataCollection.Collection.T1, car);
		GameConfig config = ScriptableObject.CreateInstance<GameConfig>();
		typeof(GameConfig).GetField("allCarData", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(config, cars);
		// Each BindCar call binds a new config, so no test sees car data left by another.
		GameConfig.BindInstance(config);
		return new CarProfile(car, "car-1", false);
	}

	[Fact]
	public void A_step_in_first_gear_gains_the_torque_at_the_engine_rpm_through_the_gear_over_the_mass()
	{
		SpeedHelper helper = new SpeedHelper(BindCar());
		helper.Init();
		helper.RpmIntake = 3000;
		float speed = helper.CalculateNextSpeed(0.01f);
		// 3000 rpm lies in the second torque segment; the gear's efficiency is 1/(1 + 0.0021947874 * 13.1^2).
		float force = (135.3333f + 0.01866667f * 3000) * 13.1f / 0.32f;
		// Worked: (135.3333 + 56.0) * 13.1 / 0.32 ≈ 7832.7, divided by 1.37665 ≈ 5689.7, then by
		// 1180.4 ≈ 4.820, times 0.01 ≈ 0.0482, compared to four decimals.
		float expected = force / (1f + 0.0021947874f * 13.1f * 13.1f) / (2600 * 0.454f) * 0.01f;
		Assert.Equal(expected, speed, 4);
		Assert.Equal(0, helper.GetCurrentGear());
	}

	[Fact]
	public void The_lower_time_wins_and_a_tie_loses()
	{
		RacingResult result = new RacingResult();
		result.SelfPerformance = new RacingPerformanceData { Clutch = 11.2f };
		Assert.Equal(RacingResult.Status.Unknown, result.StatusResult);
		result.PlayerPerformance = new RacingPerformanceData { Clutch = 11.5f };
		Assert.Equal(RacingResult.Status.Win, result.StatusResult);
		result.PlayerPerformance.Clutch = 11.2f;
		// Equal times do not count as a win, so the player needs a strictly lower time.
		Assert.Equal(RacingResult.Status.Lose, result.StatusResult);
	}

	[Fact]
	public void A_shift_near_the_gears_best_point_is_perfect_and_far_off_it_early_or_late()
	{
		CarProfile car = BindCar();
		car.CalculateScore();
		int best = car.GetBestShiftPointByGear(0);
		// Past the torque peak, the next gear pulls harder only near the top of the range.
		Assert.InRange(best, 5500, 7150);
		// The perfect window reaches at least 100 rpm past the best point but less than 600 on
		// either side.
		Assert.Equal(GearPerformance.Perfect, ShiftAt(car, best + 100));
		Assert.Equal(GearPerformance.Early, ShiftAt(car, best - 600));
		Assert.Equal(GearPerformance.Late, ShiftAt(car, best + 600));
	}

	static GearPerformance ShiftAt(CarProfile car, int rpm)
	{
		SpeedHelper helper = new SpeedHelper(car);
		helper.Init();
		// Each grading uses a fresh helper, so the shift is judged only from this rpm and the
		// starting gear.
		helper._RpmIntake0 = rpm;
		helper.GearUp();
		return helper.Performance;
	}
}
