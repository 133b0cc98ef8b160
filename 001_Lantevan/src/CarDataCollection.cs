/*
 * CarDataObject is a ScriptableObject asset holding one car's tuning and shop data: a torque curve
 * of up to five ascending-order polynomial pieces split at the rpm breakpoints in segmentableJoin,
 * per-gear random delta ranges, per-level upgrade costs, and paint and decal choices.
 * CalculateBaseT and CalculateBasePower send each piece with its rpm interval to
 * CalulateMaxOfQuadratic, which appends candidate (rpm, value) points, and then keep the largest.
 * maxPower combines both peaks with the top upgrade deltas. CarDataCollection files cars into six
 * lists indexed by its Collection enum, and those lists have to exist (ClearDataMap creates them)
 * before Collect or any lookup indexes into them.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using System;
using System.Collections.Generic;
using UnityEngine;


public class CarDataObject : ScriptableObject
{
    /// <summary>
    /// carId is what the FindByID lookups match. collectionType is overwritten by
    /// CarDataCollection.Collect with the index of the collection the car is filed under.
    /// </summary>
    public int carId;
    public int collectionType;

    public string name1;
    public string name2;

    public string brandName;

    public string modelName;

    public float[] engineDeltaTBase;

    /// <summary>
    /// Coefficients of the torque pieces in ascending order, constant first, one array per piece
    /// from T1 to Cubic. Piece i covers the rpm range ending at segmentableJoin[i].
    /// </summary>
    public float[] engineDeltaTByT1;

    public float[] engineDeltaTByT2;

    public float[] engineDeltaTByT3;

    public float[] engineDeltaTByQuadratic;

    public float[] engineDeltaTByCubic;


    /// <summary>
    /// Ascending rpm breakpoints, at most five, one per torque piece. The first piece runs from
    /// 1000 to segmentableJoin[0], and piece i runs from segmentableJoin[i - 1] to
    /// segmentableJoin[i].
    /// </summary>
    public int[] segmentableJoin;

    public int speedLevel;

    public int gearCount;

    public float explodeRatio;

    public int backwardAcfkPct;

    public int powerTend;

    public int acceleration;

    public int handling;

    public float weight;

    public int unlockLevel;

    public bool isMutiDir;

    public int dirLeft;

    public int dirRight;

    public int explodeCount;

    /// <summary>
    /// Six entries per gear or level, holding min/max pairs for hardType 0, 1 and 2, read as [gear
    /// * 6 + hardType * 2] and the next index. The turbo, intake and gear arrays below share this
    /// layout.
    /// </summary>
    public int[] engineDeltaTByRpmMinMax;

    public int[] turboDeltaTByRpmMinMax;

    public int[] intakeDeltaTByRpmMinMax;

    public float[] gearDeltaTByRpmMinMax;

    public float[] gearDeltaTByRpmMinMaxUpgraded;

    public int[] steerPerformanceBinder;

    public int[] closefireSpeedSpan;

    public int[] speedFloorNitroTimespan;

    public int[] speedFloorNitroAnimationBinder;

    public int speedFloorNitro;

    public int engineLevelMaximum;

    /// <summary>
    /// Two entries per level: [level * 2] is the dollar cost and [level * 2 + 1] the gold cost. The
    /// other six cost arrays share this layout.
    /// </summary>
    public int[] engineupgradeCostByNetValue;

    public int[] turboupgradeCostByNetValue;

    public int[] gearupgradeCostByNetValue;

    public int[] nitroupgradeCostByNetValue;

    public int[] bodyupgradeCostByNetValue;

    public int[] intakeupgradeCostByNetValue;

    public int[] tireupgradeCostByNetValue;

    public ColorInfo[] avaliableColors;

    public Color defaultColor;

    public int[] unlockRequirements;

    public float[] gearDeltaTWhenTrotateMinMax;

    public float[] gearDeltaTWhenTrotateMinMaxUpgraded;

    public float tireTScale = 0.5f;

    /// <summary>
    /// Returned by avaliableDecal when the car has no decals.
    /// </summary>
    public int defaultDecal = -1;

    /// <summary>
    /// Starts as an empty array so avaliableDecal can read Length before any decal is added.
    /// </summary>
    public DecalInfo[] avaliableDecals = new DecalInfo[] { };

    /// <summary>
    /// Gold price of the car; cashCost is its cash price, 0 or less when it sells for gold only.
    /// </summary>
    public int price;

    public int cashCost;

    /// <summary>
    /// Seconds per gear shift before gearbox upgrades; shirt_point is the default shift rpm.
    /// </summary>
    public float default_gear_time;

    public int shirt_point;

    /// <summary>
    /// One entry per upgrade level 1 to 5.
    /// </summary>
    public int[] body_weight_add_array;

    /// <summary>
    /// Its last entry is taken as the best tyre grip by maxGrip.
    /// </summary>
    public int[] tires_grip_array;

    public int[] body_grip_array;

    public float wheelRadius = 1f;

    public int slipLowerRpm;

    public int slipUpperRpm;

    public int slipRpm;

    public float switchTime;

    /// <summary>
    /// Overall gear ratio of each gear, first gear first.
    /// </summary>
    public float[] speedTimeBounder;

    /// <summary>
    /// Indexed by nitro level - 1.
    /// </summary>
    public float[] nitroWorkingTimeBonus;

    public float[] nitroPowerBonus;

    /// <summary>
    /// Engine rpm per second: the fall when the accelerator is released and the first climb
    /// when it is pressed.
    /// </summary>
    public int rpmDrop = 8000;

    public int rpmRoadLimit = 3000;

    /// <summary>
    /// Rpm either side of the shift point that still counts as a good launch.
    /// </summary>
    public int startTipRange = 500;

    public float gearRatio = 1f;

    public int realismValue;

    public int branding;

    public string requestCode;

    public string requestMd5;

    /// <summary>
    /// The getter joins name1 and name2 with a space. The setter assigns the asset's Unity Object
    /// name and leaves name1 and name2 unchanged.
    /// </summary>
    public string ShortNameString
    {
        get
        {
            return name1 + " " + name2;
        }

        set
        {
            name = value;
        }
    }

    /// <summary>
    /// Each read picks a random entry. The integer Random.Range excludes its upper bound, so any
    /// index from 0 to Length - 1 can come out. With no colours it returns defaultColor.
    /// </summary>
    public Color avaliableColor
    {
        get
        {
            if (avaliableColors.Length == 0)
            {
                return defaultColor;
            }
            else
            {
                int num = UnityEngine.Random.Range(0, avaliableColors.Length);
                return avaliableColors[num].color;
            }
        }
    }

    /// <summary>
    /// Same pattern as avaliableColor: a random decal id, or defaultDecal when the array is empty.
    /// </summary>
    public int avaliableDecal
    {
        get
        {
            if (avaliableDecals.Length == 0)
            {
                return defaultDecal;
            }
            int num = UnityEngine.Random.Range(0, avaliableDecals.Length);
            return avaliableDecals[num].decalID;
        }
    }

    /// <summary>
    /// The Random* methods draw from the matching Get...Range. The float overload of Random.Range
    /// includes both ends, so both min and max can come out.
    /// </summary>
    public float RandomEngineDeltaT(int gear, int hardType)
    {
        Vector2 enginedeltaTRange = GetEngineDeltaTRange(gear, hardType);
        return UnityEngine.Random.Range(enginedeltaTRange.x, enginedeltaTRange.y);
    }

    public float RandomTurboDeltaT(int gear, int hardType)
    {
        Vector2 turboDeltaTRange = GetTurboDeltaTRange(gear, hardType);
        return UnityEngine.Random.Range(turboDeltaTRange.x, turboDeltaTRange.y);
    }

    public float RandomIntakeDeltaT(int gear, int hardType)
    {
        Vector2 intakedeltaTRange = GetIntakeDeltaTRange(gear, hardType);
        return UnityEngine.Random.Range(intakedeltaTRange.x, intakedeltaTRange.y);
    }

    public float RandomGearDeltaTime(int gear, int hardtype)
    {
        Vector2 gearDeltaTimeRange = GetGearDeltaTimeRange(gear, hardtype);
        return UnityEngine.Random.Range(gearDeltaTimeRange.x, gearDeltaTimeRange.y);
    }


    /// <summary>
    /// Example: gear 2 with hardType 1 reads indices 14 and 15 as x (min) and y (max), and the int
    /// entries become floats. hardType is expected in 0 to 2; larger values land in the next gear's
    /// block.
    /// </summary>
    public Vector2 GetEngineDeltaTRange(int gear, int hardType)
    {
        return new Vector2(engineDeltaTByRpmMinMax[gear * 6 + hardType * 2], engineDeltaTByRpmMinMax[gear * 6 + hardType * 2 + 1]);
    }

    public Vector2 GetTurboDeltaTRange(int gear, int hardType)
    {
        return new Vector2(turboDeltaTByRpmMinMax[gear * 6 + hardType * 2], turboDeltaTByRpmMinMax[gear * 6 + hardType * 2 + 1]);
    }

    public Vector2 GetIntakeDeltaTRange(int gear, int hardType)
    {
        return new Vector2(intakeDeltaTByRpmMinMax[gear * 6 + hardType * 2], intakeDeltaTByRpmMinMax[gear * 6 + hardType * 2 + 1]);
    }

    /// <summary>
    /// Same layout, but the source array already holds floats.
    /// </summary>
    public Vector2 GetGearDeltaTimeRange(int gear, int hardType)
    {
        return new Vector2(gearDeltaTByRpmMinMax[gear * 6 + hardType * 2], gearDeltaTByRpmMinMax[gear * 6 + hardType * 2 + 1]);
    }

    /// <summary>
    /// Example: level 3 reads index 7 for gold, and the Dollor variant reads index 6. Each pair of
    /// methods below does the same on its own array.
    /// </summary>
    public int GetEngineUpgradeCostByGold(int level)
    {
        return engineupgradeCostByNetValue[(level * 2) + 1];
    }

    public int GetEngineUpgradeCostByDollor(int level)
    {
        return engineupgradeCostByNetValue[(level * 2)];
    }

    public int GetTurboUpgradeCostByGold(int level)
    {
        return turboupgradeCostByNetValue[(level * 2) + 1];
    }

    public int GetTurboUpgradeCostByDollor(int level)
    {
        return turboupgradeCostByNetValue[(level * 2)];
    }

    public int GetGearUpgradeCostByGold(int level)
    {
        return gearupgradeCostByNetValue[(level * 2) + 1];
    }

    public int GetGearUpgradeCostByDollor(int level)
    {
        return gearupgradeCostByNetValue[(level * 2)];
    }

    public int GetNitroUpgradeCostByGold(int level)
    {
        return nitroupgradeCostByNetValue[(level * 2) + 1];
    }

    public int GetNitroUpgradeCostByDollor(int level)
    {
        return nitroupgradeCostByNetValue[(level * 2)];
    }

    public int GetBodyUpgradeCostByGold(int level)
    {
        return bodyupgradeCostByNetValue[(level * 2) + 1];
    }

    public int GetBodyUpgradeCostByDollor(int level)
    {
        return bodyupgradeCostByNetValue[(level * 2)];
    }

    public int GetIntakeUpgradeCostByGold(int level)
    {
        return intakeupgradeCostByNetValue[(level * 2) + 1];
    }

    public int GetIntakeUpgradeCostByDollor(int level)
    {
        return intakeupgradeCostByNetValue[(level * 2)];
    }

    public int GetTireUpgradeCostByGold(int level)
    {
        return tireupgradeCostByNetValue[(level * 2) + 1];
    }

    public int GetTireUpgradeCostByDollor(int level)
    {
        return tireupgradeCostByNetValue[(level * 2)];
    }

    /// <summary>
    /// Routes to the per-assembly gold getter. Any CarAssembly value without a case yields -1
    /// instead of a cost.
    /// </summary>
    public int GetAssemblyUpgradeCostByGold(CarAssembly carAssembly, int level)
    {
        switch (carAssembly)
        {
            case CarAssembly.Engine:
                return GetEngineUpgradeCostByGold(level);
            case CarAssembly.Body:
                return GetBodyUpgradeCostByGold(level);
            case CarAssembly.GearBox:
                return GetGearUpgradeCostByGold(level);
            case CarAssembly.Intake:
                return GetIntakeUpgradeCostByGold(level);
            case CarAssembly.Nitro:
                return GetNitroUpgradeCostByGold(level);
            case CarAssembly.Tires:
                return GetTireUpgradeCostByGold(level);
            case CarAssembly.Turbo:
                return GetTurboUpgradeCostByGold(level);
            default:
                return -1;
        }
    }

    /// <summary>
    /// Dollar counterpart of GetAssemblyUpgradeCostByGold, with the same -1 for unlisted
    /// assemblies.
    /// </summary>
    public int GetAssemblyUpgradeCostByDollor(CarAssembly carAssembly, int level)
    {
        switch (carAssembly)
        {
            case CarAssembly.Engine:
                return GetEngineUpgradeCostByDollor(level);
            case CarAssembly.Body:
                return GetBodyUpgradeCostByDollor(level);
            case CarAssembly.GearBox:
                return GetGearUpgradeCostByDollor(level);
            case CarAssembly.Intake:
                return GetIntakeUpgradeCostByDollor(level);
            case CarAssembly.Nitro:
                return GetNitroUpgradeCostByDollor(level);
            case CarAssembly.Tires:
                return GetTireUpgradeCostByDollor(level);
            case CarAssembly.Turbo:
                return GetTurboUpgradeCostByDollor(level);
            default:
                return -1;
        }
    }

    /// <summary>
    /// Scales of the attribute bars: the power with engine, turbo and intake at the top level and
    /// their best roll, the stock weight (body upgrades only lighten the car) and the grip with
    /// the best tyres.
    /// </summary>
    public int maxPower
    {
        get
        {
            int r;
            float basePower = CalculateBasePower(out r);
            float baseT = CalculateBaseT(out r);
            // Index of the max of the hardType 2 pair in the block for level engineLevelMaximum;
            // for example, level 4 gives 4 * 6 + 5 = 29.
            int top = engineLevelMaximum * 6 + 5;
            float t = engineDeltaTByRpmMinMax[top] + turboDeltaTByRpmMinMax[top] + intakeDeltaTByRpmMinMax[top];
            // Scales peak power by the torque gain ratio: basePower 100, baseT 200 and t 50 give
            // 100 * 250 / 200 = 125.
            return (int)(basePower * (baseT + t) / baseT);
        }
    }

    public int maxWeight
    {
        get
        {
            return (int)weight;
        }
    }

    public int maxGrip
    {
        get
        {
            return handling + tires_grip_array[tires_grip_array.Length - 1];
        }
    }

    /// <summary>
    /// Highest rpm breakpoint, the top of the last torque piece. It throws if segmentableJoin is
    /// empty.
    /// </summary>
    public int maxR
    {
        get
        {
            return segmentableJoin[segmentableJoin.Length - 1];
        }
    }

    /// <summary>
    /// Finds the peak of torque times rpm over all pieces and returns it scaled by 2π / 44760, with
    /// r set to the rpm of that peak.
    /// </summary>
    public float CalculateBasePower(out int r)
    {
        List<Vector2> list = new List<Vector2>();
        float[][] array = new float[][]
            {
                engineDeltaTByT1,
                engineDeltaTByT2,
                engineDeltaTByT3,
                engineDeltaTByQuadratic,
                engineDeltaTByCubic
            };
        // One piece per breakpoint. segmentableJoin may hold at most five entries because only
        // five coefficient arrays exist.
        for (int i = 0; i < segmentableJoin.Length; i++)
        {
            // Prepending a zero shifts every coefficient up one degree, which multiplies the piece
            // by rpm: [a, b] (a + b·rpm) becomes [0, a, b] (a·rpm + b·rpm²).
            float[] ps = new float[array[i].Length + 1];
            ps[0] = 0;
            for (int j = 1; j < ps.Length; j++)
            {
                ps[j] = array[i][j - 1];
            }
            int min;
            // The first piece starts at 1000 rpm, and each later one starts at the previous
            // breakpoint.
            if (i == 0)
            {
                min = 1000;
            }
            else
            {
                min = segmentableJoin[i - 1];
            }
            CalulateMaxOfQuadratic(ps, min, segmentableJoin[i], list);
        }
        float num = float.MinValue;
        r = 1000;
        for (int k = 0; k < list.Count; k++)
        {
            Vector2 vector = list[k];
            // Using <= lets a later candidate with an equal value win. With no candidates, r stays
            // 1000 and num stays float.MinValue.
            if (num <= vector.y)
            {
                num = vector.y;
                r = (int)vector.x;
            }
        }
        return num * 2 * Mathf.PI / 44760;
    }

    /// <summary>
    /// Appends candidate (x, value) points for the maximum of an ascending-order polynomial of
    /// degree 4 or less on [min, max]. The caller picks the largest value.
    /// </summary>
    private void CalulateMaxOfQuadratic(float[] ps, float min, float max, List<Vector2> outs)
    {
        int num = ps.Length;
        // Zero leading coefficients are trimmed so a lower degree is used. A real quartic goes to
        // AddQuarticCandidates.
        if (num == 5 && ps[4] == 0) num = 4;
        if (num == 5)
        {
            AddQuarticCandidates(ps, min, max, outs);
            return;
        }
        // Each step can drop one more degree; for example, [5, 0, 0] falls from 3 to 2 to 1 and is
        // handled as the constant 5.
        if (num == 4 && ps[3] == 0) num = 3;
        if (num == 3 && ps[2] == 0) num = 2;
        if (num == 2 && ps[1] == 0) num = 1;
        // A constant or a line contributes only its value at max.
        if (num == 1)
        {
            outs.Add(new Vector2(max, ps[0]));
        }
        else if (num == 2)
        {
            outs.Add(new Vector2(max, ps[1] * max + ps[0]));
        }
        else if (num == 3)
        {
            // Vertex of c + b·x + a·x². Example: ps = [0, 4, -0.001] on [1000, 3000] gives -4 / (2
            // · -0.001) = 2000, which is inside the range, so only (2000, 4000) is added. A vertex
            // outside the range adds both endpoints instead.
            float num2 = -ps[1] / (ps[2] * 2);
            if (num2 < min || num2 > max)
            {
                outs.Add(new Vector2(min, ps[2] * min * min + ps[1] * min + ps[0]));
                outs.Add(new Vector2(max, ps[2] * max * max + ps[1] * max + ps[0]));
            }
            else
            {
                outs.Add(new Vector2(num2, ps[2] * num2 * num2 + ps[1] * num2 + ps[0]));
            }
        }
        else
        {
            // Cubic case: both endpoints go in, then any turning point strictly inside the range,
            // found from the derivative.
            outs.Add(new Vector2(min, ps[3] * min * min * min + ps[2] * min * min + ps[1] * min + ps[0]));
            outs.Add(new Vector2(max, ps[3] * max * max * max + ps[2] * max * max + ps[1] * max + ps[0]));
            // ps2 is the derivative in ascending order: [b, 2c, 3d] for a + b·x + c·x² + d·x³.
            float[] ps2 = new float[3];
            for (int i = 0; i < 3; i++)
            {
                ps2[i] = ps[i + 1] * (i + 1);
            }
            // A quadratic derivative has zero, one or two real roots depending on the discriminant
            // num3. The open-interval checks skip roots equal to min or max, which are already in
            // the list.
            if (ps2[2] != 0f)
            {
                float num3 = ps2[1] * ps2[1] - 4 * ps2[0] * ps2[2];
                if (num3 == 0f)
                {
                    float num4 = -ps2[1] / (2 * ps2[2]);
                    if (num4 > min && num4 < max)
                    {
                        outs.Add(new Vector2(num4, ps[3] * num4 * num4 * num4 + ps[2] * num4 * num4 + ps[1] * num4 + ps[0]));
                    }
                }
                else if (num3 > 0f)
                {
                    float num5 = (-ps2[1] + Mathf.Sqrt(num3)) / (2 * ps2[2]);
                    float num6 = (-ps2[1] - Mathf.Sqrt(num3)) / (2 * ps2[2]);
                    if (num5 > min && num5 < max)
                    {
                        outs.Add(new Vector2(num5, ps[3] * num5 * num5 * num5 + ps[2] * num5 * num5 + ps[1] * num5 + ps[0]));
                    }
                    if (num6 > min && num6 < max)
                    {
                        outs.Add(new Vector2(num6, ps[3] * num6 * num6 * num6 + ps[2] * num6 * num6 + ps[1] * num6 + ps[0]));
                    }
                }
            }
            else if (ps2[1] != 0f)
            {
                // With a linear derivative, its single root is the only possible turning point.
                float num7 = -ps2[0] / ps2[1];
                if (num7 > min && num7 < max)
                {
                    outs.Add(new Vector2(num7, ps[3] * num7 * num7 * num7 + ps[2] * num7 * num7 + ps[1] * num7 + ps[0]));
                }
            }
        }
    }


    /// <summary>
    /// Adds the endpoints and the interior turning points of an ascending-order quartic on
    /// [min, max]. The first derivative is monotonic between the roots of the second
    /// derivative, so each such piece holds at most one turning point, found by bisection.
    /// </summary>
    private void AddQuarticCandidates(float[] ps, float min, float max, List<Vector2> outs)
    {
        // Candidate x values. min, the in-range inflection points and max form the interval
        // bounds, and bisection results are appended after them.
        List<float> xs = new List<float>();
        xs.Add(min);
        // Second derivative, ascending: 2c + 6d*x + 12e*x^2.
        float a = 12 * ps[4];
        float b = 6 * ps[3];
        float c = 2 * ps[2];
        // a is non-zero here because the caller trims a zero quartic coefficient. With disc below
        // zero the second derivative keeps one sign, so the slope is monotonic and only [min, max]
        // is searched.
        float disc = b * b - 4 * a * c;
        if (disc >= 0f)
        {
            float s = Mathf.Sqrt(disc);
            // Sorting the two roots keeps xs ascending whatever the sign of a, and a double root
            // is added once.
            float x1 = Mathf.Min((-b - s) / (2 * a), (-b + s) / (2 * a));
            float x2 = Mathf.Max((-b - s) / (2 * a), (-b + s) / (2 * a));
            if (x1 > min && x1 < max) xs.Add(x1);
            if (x2 > min && x2 < max && x2 != x1) xs.Add(x2);
        }
        xs.Add(max);
        // count is taken before the loop so the points appended by bisection are not used as
        // interval bounds.
        int count = xs.Count;
        for (int i = 0; i + 1 < count; i++)
        {
            float lo = xs[i];
            float hi = xs[i + 1];
            float dlo = QuarticSlope(ps, lo);
            float dhi = QuarticSlope(ps, hi);
            // Only a strict sign change of the slope brackets a turning point. A slope of exactly
            // zero at a bound is skipped because that bound is already a candidate.
            if (!((dlo < 0f && dhi > 0f) || (dlo > 0f && dhi < 0f)))
            {
                continue;
            }
            // Halves the bracket until lo and hi are adjacent floats and no midpoint falls
            // strictly between them. lo moves whenever the slope at the midpoint has the same sign
            // as at the first lo.
            while (true)
            {
                float mid = (lo + hi) * 0.5f;
                if (mid <= lo || mid >= hi) break;
                if ((QuarticSlope(ps, mid) > 0f) == (dlo > 0f)) lo = mid; else hi = mid;
            }
            xs.Add(lo);
        }
        // Every candidate, bounds included, is evaluated with QuarticValue and appended for the
        // caller to compare.
        for (int i = 0; i < xs.Count; i++)
        {
            outs.Add(new Vector2(xs[i], QuarticValue(ps, xs[i])));
        }
    }

    /// <summary>
    /// Horner evaluation of e·x⁴ + d·x³ + c·x² + b·x + a for ps = [a, b, c, d, e].
    /// </summary>
    private static float QuarticValue(float[] ps, float x)
    {
        return (((ps[4] * x + ps[3]) * x + ps[2]) * x + ps[1]) * x + ps[0];
    }

    /// <summary>
    /// Horner form of the derivative 4e·x³ + 3d·x² + 2c·x + b.
    /// </summary>
    private static float QuarticSlope(float[] ps, float x)
    {
        return ((4 * ps[4] * x + 3 * ps[3]) * x + 2 * ps[2]) * x + ps[1];
    }

    /// <summary>
    /// Like CalculateBasePower but on the unshifted pieces, so it returns the peak torque itself,
    /// and r is its rpm.
    /// </summary>
    public float CalculateBaseT(out int r)
    {
        List<Vector2> list = new List<Vector2>();
        float[][] array = new float[][]
            {
                engineDeltaTByT1,
                engineDeltaTByT2,
                engineDeltaTByT3,
                engineDeltaTByQuadratic,
                engineDeltaTByCubic
            };
        for (int i = 0; i < segmentableJoin.Length; i++)
        {
            float[] ps = array[i];
            int min;
            if (i == 0)
            {
                min = 1000;
            }
            else
            {
                min = segmentableJoin[i - 1];
            }
            CalulateMaxOfQuadratic(ps, min, segmentableJoin[i], list);
        }
        float num2 = float.MinValue;
        r = 1000;
        for (int j = 0; j < list.Count; j++)
        {
            Vector2 vector = list[j];
            // The 0.001 slack lets a later candidate replace the best even when slightly lower: a
            // best of 100 followed by 99.9995 leaves 99.9995 and its rpm.
            if (num2 <= vector.y + 0.001f)
            {
                num2 = vector.y;
                r = (int)vector.x;
            }
        }
        return num2;
    }

    /// <summary>
    /// Evaluates the piece whose range holds rpm. An rpm above the last breakpoint gives 0.
    /// </summary>
    public float CalculateT(float rpm)
    {
        float num = 0f;
        if (rpm > segmentableJoin[segmentableJoin.Length - 1])
        {
            return 0f;
        }
        if (rpm <= segmentableJoin[0] && rpm >= 1000f)
        {
            // Horner's rule with ascending coefficients: [1, 2, 3] at rpm 10 gives 3, then 10·3 +
            // 2 = 32, then 10·32 + 1 = 321. A piece with fewer than two coefficients yields 0.
            int num2 = engineDeltaTByT1.Length - 1;
            if (num2 <= 0)
            {
                return 0f;
            }
            num = engineDeltaTByT1[num2];
            for (int i = num2 - 1; i >= 0; i--)
            {
                num = rpm * num + engineDeltaTByT1[i];
            }
        }
        else if (rpm <= segmentableJoin[1])
        {
            int num3 = engineDeltaTByT2.Length - 1;
            if (num3 <= 0)
            {
                return 0f;
            }
            num = engineDeltaTByT2[num3];
            for (int j = num3 - 1; j >= 0; j--)
            {
                num = rpm * num + engineDeltaTByT2[j];
            }
        }
        else if (rpm <= segmentableJoin[2])
        {
            int num4 = engineDeltaTByT3.Length - 1;
            if (num4 <= 0)
            {
                return 0f;
            }
            num = engineDeltaTByT3[num4];
            for (int k = num4 - 1; k >= 0; k--)
            {
                num = rpm * num + engineDeltaTByT3[k];
            }
        }
        else if (rpm <= segmentableJoin[3])
        {
            int num5 = engineDeltaTByQuadratic.Length - 1;
            if (num5 <= 0)
            {
                return 0f;
            }
            num = engineDeltaTByQuadratic[num5];
            for (int l = num5 - 1; l >= 0; l--)
            {
                num = rpm * num + engineDeltaTByQuadratic[l];
            }
        }
        else if (rpm <= segmentableJoin[4])
        {
            int num6 = engineDeltaTByCubic.Length - 1;
            if (num6 <= 0)
            {
                return 0f;
            }
            num = engineDeltaTByCubic[num6];
            for (int m = num6 - 1; m >= 0; m--)
            {
                num = rpm * num + engineDeltaTByCubic[m];
            }
        }
        return num;
    }

    /// <summary>
    /// Linear scan with Color's == operator that returns true on the first match.
    /// </summary>
    public bool ContainsAvaliableColor(Color color)
    {
        for (int i = 0; i < avaliableColors.Length; i++)
        {
            if (avaliableColors[i].color == color)
            {
                return true;
            }
        }
        return false;
    }

    public bool ContainsAvaliableDecal(int decalID)
    {
        for (int i = 0; i < avaliableDecals.Length; i++)
        {
            if (avaliableDecals[i].decalID == decalID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// ContextMenu adds this to the asset's Inspector menu. It logs backwardAcfkPct, the peak
    /// torque, that peak's rpm and the base power, in that order.
    /// </summary>
    [ContextMenu("PrintBaseT")]
    void DebugBaseT()
    {
        Debug.Log(backwardAcfkPct);
        int dummy;
        Debug.Log(this.CalculateBaseT(out dummy));
        Debug.Log(dummy);
        Debug.Log(CalculateBasePower(out dummy));
    }

    /// <summary>
    /// Serializable so the avaliableColors entries are saved with the asset and shown in the
    /// Inspector.
    /// </summary>
    [Serializable]
    public class ColorInfo
    {
        public Color color;
        public bool isCostDollar;
        public int price;
    }

    [Serializable]
    public class DecalInfo
    {
        public int decalID;
        public bool isCostDollar;
        public int price;
        public int bonus;
    }
}




public class CarDataCollection : ScriptableObject
{
    /// <summary>
    /// Six collections, one per listmap entry. The enum value is the list index, so a new value
    /// also needs another list in ClearDataMap.
    /// </summary>
    public enum Collection
    {
        T1,
        T2,
        T3,
        T4,
        T5,
        T6
    }

    /// <summary>
    /// Starts empty, so indexing by Collection throws until ClearDataMap has filled it or saved
    /// data supplies the lists.
    /// </summary>
    [SerializeField]
    private List<CarDataObjectList> listmap = new List<CarDataObjectList>();

    public void ClearDataMap()
    {
        // Replaces every list with six empty ones, dropping all collected cars.
        listmap = new List<CarDataObjectList>();
        for (int i = 0; i < 6; i++)
        {
            listmap.Add(new CarDataObjectList());
        }
    }

    /// <summary>
    /// Stamps the car with its collection and appends it. There is no duplicate check: a car
    /// collected twice is listed twice, and FindByID returns the first copy.
    /// </summary>
    public void Collect(Collection col, CarDataObject co)
    {
        co.collectionType = (int)col;
        listmap[(int)col].list.Add(co);
    }

    public CarDataObjectList GetCarList(Collection col)
    {
        return listmap[(int)col];
    }

    public CarDataObject FindByIndex(Collection col, int i)
    {
        return listmap[(int)col].FindByIndex(i);
    }

    public CarDataObject FindByID(Collection col, int id)
    {
        return listmap[(int)col].FindByID(id);
    }

    /// <summary>
    /// Searches the collections in enum order and returns the first car with this id, or null.
    /// </summary>
    public CarDataObject FindByID(int id)
    {
        for (int i = 0; i < listmap.Count; i++)
        {
            CarDataObject find = listmap[i].FindByID(id);
            if (find != null)
            {
                return find;
            }
        }
        return null;
    }

    /// <summary>
    /// For an empty collection, Random.Range(0, 0) returns 0, and FindByIndex gives null instead of
    /// throwing.
    /// </summary>
    public CarDataObject RandomInT(Collection col)
    {
        CarDataObjectList list = listmap[(int)col];
        int index = UnityEngine.Random.Range(0, list.list.Count);
        return list.FindByIndex(index);
    }

    public int Count(Collection col)
    {
        return listmap[(int)col].list.Count;
    }

    public int Count()
    {
        // Sums over every Collection value, so listmap must hold one list per enum value.
        Array vs = Enum.GetValues(typeof(Collection));
        int count = 0;
        foreach (object v in vs)
        {
            count += Count((Collection)v);
        }
        return count;
    }

    /// <summary>
    /// Wrapper so each collection serializes as one element of listmap, since Unity does not
    /// serialize a list of lists directly.
    /// </summary>
    [Serializable]
    public class CarDataObjectList
    {
        public List<CarDataObject> list;

        public CarDataObjectList()
        {
            list = new List<CarDataObject>();
        }

        public CarDataObject FindByIndex(int index)
        {
            // Indexes past the end return null; a negative index still throws.
            if (index >= list.Count) return null;
            return list[index];
        }

        public int Count
        {
            get
            {
                return list.Count;
            }
        }

        public CarDataObject FindByID(int id)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].carId == id)
                {
                    return list[i];
                }
            }
            return null;
        }
    }
}
