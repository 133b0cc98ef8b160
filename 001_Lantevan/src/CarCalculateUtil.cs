using UnityEngine;

/// <summary>
/// Car performance maths shared by the garage and the race: the best shift point of each gear,
/// the car's score, the shift lights and the grade of a shift. Forces follow SpeedHelper's model.
/// </summary>
public static class CarCalculateUtil
{
	/// <summary>
	/// Rpm either side of the best shift point for a Perfect shift (the green light), a Great and a
	/// Good one; further off is Early or Late.
	/// </summary>
	public const int PerfectRange = 150;
	public const int GreatRange = 300;
	public const int GoodRange = 500;

	const float QuarterMile = 402.336f;
	const float StepTime = 0.01f;
	const float MaxRaceTime = 120f;

	public static GearPerformance CalculateGearPerformance(int rpm, int bestShiftPoint)
	{
		int offset = rpm - bestShiftPoint;
		int distance = Mathf.Abs(offset);
		if (distance <= PerfectRange)
		{
			return GearPerformance.Perfect;
		}
		if (distance <= GreatRange)
		{
			return GearPerformance.Great;
		}
		if (distance <= GoodRange)
		{
			return GearPerformance.Good;
		}
		return offset < 0 ? GearPerformance.Early : GearPerformance.Late;
	}

	/// <summary>
	/// Launch lights: 4 (green) within startTipRange of the shift point, 5 (red) above that, and
	/// one light less for each further range below it, down to 0.
	/// </summary>
	public static int CalculateStartTipLight(int rpm, int shiftPoint, int startTipRange)
	{
		int offset = rpm - shiftPoint;
		if (offset > startTipRange)
		{
			return 5;
		}
		if (offset >= -startTipRange)
		{
			return 4;
		}
		int rangesBelow = (-offset - startTipRange - 1) / Mathf.Max(startTipRange, 1);
		return Mathf.Max(0, 3 - rangesBelow);
	}

	/// <summary>
	/// Shift lights in the race, by the same ranges as the grade: 4 (green) for a Perfect shift,
	/// 3 for Great, 2 for Good, 1 from lightStartRpm up, 5 (red) past the green or at the limit.
	/// None while the car can't shift up.
	/// </summary>
	public static int CalculateTipLight(int rpm, int rpmLimit, int bestShiftPoint, int lightStartRpm, bool canGearUp)
	{
		if (!canGearUp)
		{
			return 0;
		}
		int offset = rpm - bestShiftPoint;
		if (offset > PerfectRange || rpm >= rpmLimit)
		{
			return 5;
		}
		if (offset >= -PerfectRange)
		{
			return 4;
		}
		if (offset >= -GreatRange)
		{
			return 3;
		}
		if (offset >= -GoodRange)
		{
			return 2;
		}
		return rpm >= lightStartRpm ? 1 : 0;
	}

	/// <summary>
	/// bestShiftPoints gets, for each gear but the top one, the rpm from which the next gear pulls
	/// harder. The score is 10000 over the car's quarter-mile time in seconds with those shifts.
	/// </summary>
	public static float CalculateScore(CarProfile car, out int[] bestShiftPoints)
	{
		CarDataObject data = car.car_battle_data;
		float[] gears = data.speedTimeBounder;
		// Road rpm is held 50 under the limit, so no shift can wait past that.
		int topRpm = data.maxR - 50;
		bestShiftPoints = new int[gears.Length - 1];
		for (int i = 0; i < bestShiftPoints.Length; i++)
		{
			bestShiftPoints[i] = BestShiftPoint(data, gears[i], gears[i + 1], topRpm);
		}
		return 10000f / QuarterMileTime(car, bestShiftPoints, topRpm);
	}

	static int BestShiftPoint(CarDataObject data, float gear, float nextGear, int topRpm)
	{
		for (int rpm = 1000; rpm < topRpm; rpm += 10)
		{
			float nextRpm = Mathf.Max(1000f, rpm * nextGear / gear);
			if (data.CalculateT(nextRpm) * nextGear * Efficiency(nextGear) >= data.CalculateT(rpm) * gear * Efficiency(gear))
			{
				return rpm;
			}
		}
		return topRpm;
	}

	/// <summary>
	/// The same drop with the gear ratio as SpeedHelper's per-gear efficiency.
	/// </summary>
	static float Efficiency(float gear)
	{
		return 1f / (1f + 0.0021947874f * gear * gear);
	}

	/// <summary>
	/// Launches at the shift point, shifts at the best points, holds speed while shifting and cuts
	/// the force at the tyres' grip.
	/// </summary>
	static float QuarterMileTime(CarProfile car, int[] bestShiftPoints, int topRpm)
	{
		CarDataObject data = car.car_battle_data;
		float[] gears = data.speedTimeBounder;
		float mass = car.displayWeight * 0.454f;
		float grip = car.GripForce;
		float torqueFactor = (car.max_power + car.PowerBonus) / car.max_power;
		float shiftTime = Mathf.Max(data.switchTime - car.total_gear_change, 0f);
		float rollRate = 1f / (2f * Mathf.PI * data.wheelRadius);
		int gear = 0;
		float speed = 0f;
		float distance = 0f;
		float time = 0f;
		while (distance < QuarterMile && time < MaxRaceTime)
		{
			int roadRpm = (int)(speed * rollRate * gears[gear] * 60f);
			if (gear < bestShiftPoints.Length && roadRpm >= bestShiftPoints[gear])
			{
				gear++;
				time += shiftTime;
				distance += speed * shiftTime;
				continue;
			}
			if (roadRpm < topRpm)
			{
				int rpm = Mathf.Max(Mathf.Max(roadRpm, 1000), gear == 0 ? data.shirt_point : 0);
				float force = Mathf.Min(data.CalculateT(rpm) * torqueFactor * gears[gear] / data.wheelRadius, grip);
				speed += force * Efficiency(gears[gear]) / mass * StepTime;
			}
			distance += speed * StepTime;
			time += StepTime;
		}
		return time;
	}
}
