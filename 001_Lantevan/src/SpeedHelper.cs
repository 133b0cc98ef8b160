/*
 * Simulates one car's engine speed and road speed during a race. The constructor copies the car's
 * battle data: the rpm segment bounds, five torque coefficient tables, gear ratios, mass, slip
 * bounds, nitro and tool bonuses. Init must run before CalculateNextSpeed, because it builds the
 * per-gear efficiencies and the conversion rates. Before the start, PressAcceleratorUpdate and
 * ReleaseAcceleratorUpdate move the engine rpm and BootStrap grades the launch. During the race,
 * CalculateNextSpeed advances speed each frame, GearUp grades a shift and starts a shift pause,
 * and UseNitro adds a timed force. The two rpm fields, the shifting flags and the nitro timer are
 * shared state across all of these calls.
 */
using System;
using UnityEngine;
using Lantevan.Jallabex.Protocol.Race;

public class SpeedHelper
{
    #region Basic Field
    private readonly float _nitroKeepingTime;
    /// <summary>
    /// Upper rpm bounds, taken in order, that choose which coefficient table CalculateT uses; the
    /// last entry also serves as the rpm limit.
    /// </summary>
    private int[] _partList;
    /// <summary>
    /// Polynomial coefficients with the constant term first, evaluated by Horner's rule in
    /// CalculateT.
    /// </summary>
    private float[] _tList;
    private float[] _tList2;
    private float[] _tList3;
    private float[] _tList4;
    private float[] _tList5;
    /// <summary>
    /// Gear ratios indexed by _currentGear, which starts at 0; MaxGear is the last index.
    /// </summary>
    private float[] dPgears;
    private float _mass;
    private float _gamePower;
    private float _nitroPower;
    private int _slipLowerRpm;
    private int _slipUpperRpm;
    private int _slipRpm;
    private int _RpmD;
    private int _RpmA;
    private int _RpmLimit;
    public int _RpmTarget;
    public int _shiftPoint;
    #endregion


    #region Racing Field
    private int _nitroNum;
    private int _currentGear;
    /// <summary>
    /// Rpm implied by the road speed in the current gear. _RpmIntake is the engine rpm, which can
    /// run above it while the wheels slip or the engine revs before the start.
    /// </summary>
    public int _RpmIntake0;
    private int _RpmIntake;
    public float _curSpeed;
    private float _gearForce;
    /// <summary>
    /// Time elapsed in the current shift pause; it is reset when the pause reaches _switchTime.
    /// </summary>
    public float _tempTimer;
    private bool _missTip;
    public bool _isShifting;
    /// <summary>
    /// Set when a shift into gear index 1 ends with engine and wheel rpm apart. While set,
    /// CalculateNextSpeed drives through the previous gear until the wheel rpm reaches _slipRpm.
    /// </summary>
    public bool _missCal;
    public bool _isNitroOn;
    private float _nitroLeftTime;
    private float _transRate;
    private float _rollRate;
    private float _powerRate;
    private float[] _gearEff;
    #endregion

    private readonly int _startTipRange;
    private readonly float _streetBootSpeed;
    private float _acceleration;
    private bool _isStreetBooting;
    private float _wheelRadius = 1f;
    public float _switchTime = 0.05f;
    public int _RpmIntakeDrop = 1000;
    private float _torqueFactor = 1f;
    private GearPerformance _gearPerformance = GearPerformance.Early;

    public SpeedHelper(CarProfile car, ToolsInfo toolInfo = null)
    {
        this._curCar = car;
        this._partList = car.car_battle_data.segmentableJoin;
        this._tList = car.car_battle_data.engineDeltaTByT1;
        this._tList2 = car.car_battle_data.engineDeltaTByT2;
        this._tList3 = car.car_battle_data.engineDeltaTByT3;
        this._tList4 = car.car_battle_data.engineDeltaTByQuadratic;
        this._tList5 = car.car_battle_data.engineDeltaTByCubic;
        // Mass is scaled from displayWeight; _powerRate is its inverse.
        this._mass = car.displayWeight * 0.454f;
        this._wheelRadius = car.car_battle_data.wheelRadius;
        this.RpmIntake = 1000;
        // The last segment bound is the highest rpm the engine may reach.
        this._RpmLimit = car.car_battle_data.segmentableJoin[this._partList.Length - 1];
        this._slipLowerRpm = car.car_battle_data.slipLowerRpm;
        this._slipUpperRpm = car.car_battle_data.slipUpperRpm;
        this._slipRpm = car.car_battle_data.slipRpm;
        // The shift pause is the base switch time less the car's total_gear_change.
        this._switchTime = car.car_battle_data.switchTime - car.total_gear_change;
        if (car.nitro_lv == 0)
        {
            this._nitroKeepingTime = 0f;
            this._nitroPower = 0f;
            this._nitroNum = 0;
        }
        else
        {
            // Nitro bonus arrays are indexed by level minus one, so nitro level 1 reads index 0.
            // The Nitro10 tool gives two charges instead of one.
            this._nitroKeepingTime = car.car_battle_data.nitroWorkingTimeBonus[car.nitro_lv - 1];
            this._nitroPower = car.car_battle_data.nitroPowerBonus[car.nitro_lv - 1];
            this._nitroNum = ((toolInfo != null && toolInfo.Use_Nitro10) ? 2 : 1);
        }
        this._shiftPoint = car.car_battle_data.shirt_point;
        this._RpmTarget = car.car_battle_data.shirt_point;
        this.dPgears = car.car_battle_data.speedTimeBounder;
        float gripBonus = 0f;
        this._acceleration = 0f;
        if (toolInfo != null)
        {
            if (toolInfo.Use_ECU)
            {
                // Each tool bonus shrinks as displayPower moves away from 1360. With displayPower
                // 610, the divisor is (750/75)² = 100, so ECU adds 0.15 and Fuel adds 0.24.
                this._acceleration += 15f / Mathf.Pow((1360f - this._curCar.displayPower) / 75f, 2f);
            }
            if (toolInfo.Use_Fuel)
            {
                this._acceleration += 24f / Mathf.Pow((1360f - this._curCar.displayPower) / 75f, 2f);
            }
            if (toolInfo.Use_Wheel)
            {
                // The wheel tool raises the grip cap by a value proportional to mass.
                gripBonus = 20f / Mathf.Pow((1360f - this._curCar.displayPower) / 75f, 2f) * this._mass;
            }
            if (toolInfo.Use_NitroCapacity)
            {
                this._nitroKeepingTime += 0.6f;
            }
        }

        // The nitro timer starts full, including the capacity tool bonus.
        this._nitroLeftTime = this._nitroKeepingTime;
        // Ratio of boosted power to base power; it scales every torque value from CalculateT.
        this._torqueFactor = (car.max_power + car.PowerBonus) / car.max_power;
        this._gamePower = car.GripForce + gripBonus;
        // Starting values for the rev-drop and rev-rise ramps used by the accelerator updates.
        this._RpmA = this.RpmDrop;
        this._RpmD = this.RpmRoadLimit;
        this._startTipRange = car.car_battle_data.startTipRange;
        this._streetBootSpeed = car.CalculateBootSpeed();
    }

    private CarProfile _curCar;
    public void Init()
    {
        // Efficiency per gear is 1/(1 + k·ratio²), so a ratio of 0 gives 1 and larger ratios give
        // less.
        this._gearEff = new float[this.dPgears.Length];
        for (int i = 0; i < this.dPgears.Length; i++)
        {
            this._gearEff[i] = this.CalucateNinv(this.dPgears[i]);
        }
        this.Ready();
    }

    public void Ready()
    {
        this._transRate = 1f / this._wheelRadius;
        // Speed divided by the circumference 2πr gives wheel turns per second; multiplied by the
        // gear ratio and by 60, that gives rpm.
        this._rollRate = 1f / (6.2831855f * this._wheelRadius);
        this._powerRate = 1f / this._mass;
    }

    public float StreetBootSpeed
    {
        get
        {
            return this._streetBootSpeed;
        }
    }

    public void BootStrap()
    {
        // Engine rpm is clamped to 100 below the limit before the launch is graded.
        if (this._RpmIntake >= this._RpmLimit - 100)
        {
            this._RpmIntake = this._RpmLimit - 100;
        }
        int level = CarCalculateUtil.CalculateStartTipLight(this.RpmIntake, this._shiftPoint, this._startTipRange);
        this._isStreetBooting = false;
        // Start-light level 4 is a perfect launch that sets speed to the boot speed, level 5
        // counts as late, and any other level counts as early.
        if (level == 4)
        {
            this._gearPerformance = GearPerformance.Perfect;
            this._isStreetBooting = true;
            this._curSpeed = this._streetBootSpeed;
            return;
        }
        if (level == 5)
        {
            this._gearPerformance = GearPerformance.Late;
            return;
        }
        this._gearPerformance = GearPerformance.Early;
    }

    public bool IsStreetBooting
    {
        get
        {
            return this._isStreetBooting;
        }
    }

    public float NitroLeftTime
    {
        get
        {
            return this._nitroLeftTime;
        }
    }

    private float CalucateNinv(float gs)
    {
        return 1f / (1f + 0.0021947874f * gs * gs);
    }

    private float CalculateT(int rpm)
    {
        float num = 0f;
        // The first table is used only from 1000 rpm up to the first bound. A table with fewer
        // than two coefficients yields 0. For coefficients [a0, a1, a2], the result is (a2·rpm +
        // a1)·rpm + a0.
        if (rpm <= this._partList[0] && rpm >= 1000)
        {
            int num2 = this._tList.Length - 1;
            if (num2 <= 0)
            {
                return 0f;
            }
            num = this._tList[num2];
            for (int i = num2 - 1; i >= 0; i--)
            {
                num = (float)rpm * num + this._tList[i];
            }
        }
        else if (rpm <= this._partList[1])
        {
            int num3 = this._tList2.Length - 1;
            if (num3 <= 0)
            {
                return 0f;
            }
            num = this._tList2[num3];
            for (int j = num3 - 1; j >= 0; j--)
            {
                num = (float)rpm * num + this._tList2[j];
            }
        }
        else if (rpm <= this._partList[2])
        {
            int num4 = this._tList3.Length - 1;
            if (num4 <= 0)
            {
                return 0f;
            }
            num = this._tList3[num4];
            for (int k = num4 - 1; k >= 0; k--)
            {
                num = (float)rpm * num + this._tList3[k];
            }
        }
        else if (rpm <= this._partList[3])
        {
            int num5 = this._tList4.Length - 1;
            if (num5 <= 0)
            {
                return 0f;
            }
            num = this._tList4[num5];
            for (int l = num5 - 1; l >= 0; l--)
            {
                num = (float)rpm * num + this._tList4[l];
            }
        }
        else
        {
            int num6 = this._tList5.Length - 1;
            if (num6 <= 0)
            {
                return 0f;
            }
            num = this._tList5[num6];
            for (int m = num6 - 1; m >= 0; m--)
            {
                num = (float)rpm * num + this._tList5[m];
            }
        }
        return num;
    }

    public float Acceleration
    {
        get
        {
            return this._gearForce * this._powerRate;
        }
    }

    public float CalculateNextSpeed(float deltaTime)
    {
        int num = this._currentGear;
        // During a shift pause speed is frozen and no force is applied, but a running nitro still
        // burns its time.
        if (this._isShifting)
        {
            this._tempTimer += deltaTime;
            if (this._tempTimer >= this._switchTime)
            {
                this._tempTimer = 0f;
                this._isShifting = false;
                // Leaving a shift into gear index 1 with engine rpm not equal to wheel rpm starts
                // the slip state.
                if (this._currentGear == 1 && this._RpmIntake != this._RpmIntake0)
                {
                    this._missCal = true;
                }
            }
            if (this._isNitroOn)
            {
                this._nitroLeftTime -= deltaTime;
                if (this._nitroLeftTime <= 0f)
                {
                    this._isNitroOn = false;
                }
            }
            return this._curSpeed;
        }
        // Wheel rpm from current speed is floored at 1000 and capped 50 below the limit. The
        // engine rpm is raised to it when it is lower.
        this._RpmIntake0 = (int)((this._curSpeed * this._rollRate) * dPgears[this._currentGear] * 60);
        this._RpmIntake0 = (this._RpmIntake0 < 1000 ? 1000 : _RpmIntake0);

        if (this._RpmIntake0 > this._RpmLimit - 50)
        {
            this._RpmIntake0 = this._RpmLimit - 50;
        }
        if (this._RpmIntake0 > this._RpmIntake)
        {
            this._RpmIntake = this._RpmIntake0;
        }
        // In the slip state, force is computed through the previous gear and the step is flagged
        // as a miss until the wheel rpm reaches _slipRpm.
        if (this._missCal)
        {
            if (this._RpmIntake0 < this._slipRpm)
            {
                this._missTip = true;
                num--;
            }
            else
            {
                this._missTip = false;
                // Once the slip ends, engine rpm snaps to wheel rpm, unless it is at or below
                // slipLowerRpm.
                this._RpmIntake = ((this._RpmIntake <= this._slipLowerRpm) ? this._RpmIntake : this._RpmIntake0);
                this._missCal = false;
            }
        }
        float force = this.CalculateT(this._RpmIntake) * this._torqueFactor;
        this._gearForce = force * this.dPgears[num] * this._transRate;
        // Dividing the bonus by powerRate and efficiency cancels the same factors in the speed
        // step below, so the acceleration bonus adds exactly _acceleration·deltaTime to speed.
        this._gearForce += this._acceleration / (this._powerRate * this._gearEff[num]);
        if (this._isNitroOn)
        {
            this._gearForce += this._nitroPower / (this._powerRate * this._gearEff[num]);
            this._nitroLeftTime -= deltaTime;
            if (this._nitroLeftTime <= 0f)
            {
                this._isNitroOn = false;
            }
        }
        // Force above the grip limit is capped and the step is flagged as a miss.
        if (this._gearForce > this._gamePower)
        {
            this._missTip = true;
            this._gearForce = this._gamePower;
        }
        else
        {
            this._missTip = false;
        }
        // Wheel rpm is capped at limit − 50 above, so this holds speed exactly when that cap
        // applied.
        if (this._RpmIntake0 >= this._RpmLimit - 50)
        {
            return this._curSpeed;
        }
        else
        {
            // Speed grows by force × efficiency / mass × deltaTime. For example, 3000 × 0.9 / 1500
            // × 0.02 adds 0.036.
            return this._curSpeed += this._gearForce * this._gearEff[num] * this._powerRate * deltaTime;
        }
    }

    public bool IsIntake
    {
        get
        {
            return this._RpmIntake0 == this._RpmIntake;
        }
    }

    public void PressAccelerator()
    {
        this._RpmD = this.RpmRoadLimit;
    }

    public void ReleaseAcclerator()
    {
        this._RpmA = this.RpmDrop;
    }

    public void PressAcceleratorUpdate()
    {
        // The rise rate grows by 12000 per second, about 200 per frame at 60 fps, and the rpm
        // rises by the rate times deltaTime.
        this._RpmD += (int)(12000f * Time.deltaTime);
        this._RpmIntake += (int)((float)this._RpmD * Time.deltaTime);
        if (this._RpmIntake >= this._RpmLimit)
        {
            // Reaching the limit bounces the rpm to between 1 and 101 below it.
            this._RpmIntake = (int)((float)(this._RpmLimit - 1) - UnityEngine.Random.value * 100f);
        }
    }

    public void ReleaseAcceleratorUpdate()
    {
        // The drop rate shrinks by 30000 per second but never below half of RpmDrop. Rpm falls by
        // that rate and is floored at 1000.
        this._RpmA -= (int)(30000f * Time.deltaTime);
        if (this._RpmA < this.RpmDrop / 2)
        {
            this._RpmA = this.RpmDrop / 2;
        }
        this._RpmIntake -= (int)((float)this._RpmA * Time.deltaTime);
        if (this._RpmIntake < 1000)
        {
            this._RpmIntake = 1000;
        }
    }

    public bool IsMiss
    {
        get
        {
            return this._missTip;
        }
    }

    public float TransMission
    {
        get
        {
            return this._curCar.car_battle_data.gearRatio;
        }
    }

    public int GetPart(int i)
    {
        return this._partList[i];
    }

    public int PartCount
    {
        get
        {
            return this._partList.Length;
        }
    }

    public int RpmDrop
    {
        get
        {
            return this._curCar.car_battle_data.rpmDrop;
        }
    }

    public int RpmRoadLimit
    {
        get
        {
            return this._curCar.car_battle_data.rpmRoadLimit;
        }
    }

    public bool GearUp()
    {
        if (this._currentGear >= this.MaxGear)
        {
            return false;
        }
        // The shift is graded from the wheel rpm against the best shift point of the gear being
        // left. Perfect adds the full boot speed, Great half, Good a quarter, and any other grade
        // adds nothing.
        int bestShiftPointByGear = this._curCar.GetBestShiftPointByGear(this._currentGear);
        int rpm = this._RpmIntake0;
        this._gearPerformance = CarCalculateUtil.CalculateGearPerformance(rpm, bestShiftPointByGear);
        switch (this._gearPerformance)
        {
            case GearPerformance.Perfect:
                this._curSpeed += this._streetBootSpeed;
                break;
            case GearPerformance.Great:
                this._curSpeed += this._streetBootSpeed / 2f;
                break;
            case GearPerformance.Good:
                this._curSpeed += this._streetBootSpeed / 4f;
                break;
        }
        this._currentGear++;
        // Wheel rpm is recomputed for the new gear from the speed that now includes the shift
        // bonus.
        this._RpmIntake0 = (int)((this._curSpeed * this._rollRate) * dPgears[this._currentGear] * 60);
        this._RpmIntakeDrop = this._RpmIntake0;
        // Into gear index 1, the engine rpm snaps to wheel rpm only when it lies in [slipRpm,
        // slipUpperRpm). Otherwise, an engine rpm above slipLowerRpm raises slipRpm to
        // slipUpperRpm, and that higher value is the target that ends the slip state.
        if (this._currentGear == 1)
        {
            if (this._RpmIntake >= this._slipRpm && this._RpmIntake < this._slipUpperRpm)
            {
                this._RpmIntake = this._RpmIntake0;
            }
            else
            {
                this._slipRpm = ((this._RpmIntake <= this._slipLowerRpm) ? this._slipRpm : this._slipUpperRpm);
            }
        }
        else
        {
            this._RpmIntake = this._RpmIntake0;
        }
        // Starts the shift pause; isCurrentCanGearUp stays false until CalculateNextSpeed ends it.
        this._isShifting = true;
        return true;
    }

    public GearPerformance Performance
    {
        get
        {
            return this._gearPerformance;
        }
    }

    public void CheckR()
    {
        // Clamps both rpm values to at most the limit; only the wheel rpm is also floored at 1000.
        this._RpmIntake0 = (this._RpmIntake0 < 1000 ? 1000 : _RpmIntake0);
        if (this._RpmIntake0 > this._RpmLimit)
        {
            this._RpmIntake0 = this._RpmLimit;
        }
        if (this._RpmIntake > this._RpmLimit)
        {
            this._RpmIntake = this._RpmLimit;
        }
    }

    public bool IsNitroAvailable
    {
        get
        {
            return this._nitroNum > 0 && !this._isNitroOn;
        }
    }

    public int RemainNitroNum
    {
        get
        {
            return this._nitroNum;
        }
    }

    /// <summary>
    /// A charge is spent only when one is left and none is burning. Each use refills the timer to
    /// the full keeping time.
    /// </summary>
    public void UseNitro()
    {
        if (this.IsNitroAvailable)
        {
            this._isNitroOn = true;
            this._nitroNum--;
            this._nitroLeftTime = this._nitroKeepingTime;
        }
    }

    public int MaxGear
    {
        get
        {
            return this.dPgears.Length - 1;
        }
    }

    public int GetCurrentGear()
    {
        return this._currentGear;
    }

    /// <summary>
    /// False while a shift is running and in top gear.
    /// </summary>
    public bool isCurrentCanGearUp
    {
        get
        {
            return !this._isShifting && this._currentGear < this.MaxGear;
        }
    }

    public int RpmIntake
    {
        get
        {
            return this._RpmIntake;
        }
        set
        {
            this._RpmIntake = value;
        }
    }

    public int RpmLimit
    {
        get
        {
            return this._RpmLimit;
        }
    }

    public float GetSpeed()
    {
        return this._curSpeed;
    }

    public float WheelRadius
    {
        get
        {
            return this._wheelRadius;
        }
    }
}
