/*
 * Holds one car's figures for a single race: its time, shift grade and score, skid, launch
 * acceleration and early penalty, plus public counters that are filled in while the race runs. The
 * private fields sit behind plain get/set properties that do no checks. Reset zeroes the figures
 * so one object can serve another run, and FromReplayData builds a new object from a stored
 * replay.
 */
using Lantevan.Jallabex.Protocol.Race;

public class RacingPerformanceData
{
    /// <summary>
    /// Race time in seconds. RacingResult counts the smaller value as the winner, and
    /// RandomRaceController sends it multiplied by 1000 as milliseconds.
    /// </summary>
    private float _clutch;
    private bool _isFalseStart;
    private int _grade;
    private int _shiftScore;
    private int _shiftTipCount;
    private int _shiftPerect;
    private float _accelerate;
    private int _slip;
    private float _earlyPenalty;
    // Live figures of one run: top speed, launch speed, times to 30 and 60 mph, and the count of
    // shifts by grade.
    public int topSpeed;
    public float bootSpeed;
    public float _30MIRT;
    public float _60MIRT;
    public int perfectCount;
    public int greatCount;
    public int goodCount;
    public int missCount;
    public RacingPerformanceData()
    {
    }
    public float Clutch
    {
        get
        {
            return _clutch;
        }
        set
        {
            _clutch = value;
        }
    }
    public bool IsFalseStart
    {
        get
        {
            return _isFalseStart;
        }
        set
        {
            _isFalseStart = value;
        }
    }
    public int Grade
    {
        get
        {
            return _grade;
        }
        set
        {
            _grade = value;
        }
    }
    public int ShiftScore
    {
        get
        {
            return _shiftScore;
        }
        set
        {
            _shiftScore = value;
        }
    }
    public int ShiftTipCount 
    {
        get
        {
            return _shiftTipCount;
        }
        set
        {
            _shiftTipCount = value;
        }
    }
    public int ShiftPerect
    {
        get
        {
            return _shiftPerect;
        }
        set
        {
            _shiftPerect = value;
        }
    }
    public float AccelerationSpeed
    {
        get
        {
            return _accelerate;
        }
        set
        {
            _accelerate = value;
        }
    }
    public int Skid
    {
        get
        {
            return _slip;
        }
        set
        {
            _slip = value;
        }
    }
    public float EarlyPenalty
    {
        get
        {
            return _earlyPenalty;
        }
        set
        {
            _earlyPenalty = value;
        }
    }
    /// <summary>
    /// Zeroes every figure and counter but leaves the false-start flag alone, so a reused object
    /// keeps the last run's flag until it is set again.
    /// </summary>
    public void Reset()
    {
        _clutch = 0;
        _grade = 0;
        _shiftScore = 0;
        _shiftTipCount = 0;
        _slip = 0;
        _accelerate = 0;
        _earlyPenalty = 0;
        _shiftPerect = 0;
        topSpeed = 0;
        bootSpeed = 0;
        _30MIRT = 0;
        _60MIRT = 0;
        perfectCount = 0;
        greatCount = 0;
        goodCount = 0;
        missCount = 0;
    }
    /// <summary>
    /// The replay stores the arrival time in milliseconds and Clutch holds seconds, so 2350 becomes
    /// 2.35. Skid is read from Ext0, and ShiftPerfect is truncated to int.
    /// </summary>
    public static RacingPerformanceData FromReplayData(CarReplayData _replayData)
    {
        // Only the listed properties come from the replay. IsFalseStart stays false, and the
        // public live counters such as topSpeed and perfectCount stay 0.
        return new RacingPerformanceData()
        {
            Clutch = _replayData.WholeTime / 1000f,
            Grade = _replayData.ShiftGrade,
            ShiftScore = _replayData.ShiftScore,
            ShiftTipCount = _replayData.ShiftTipCount,
            Skid = _replayData.Ext0,
            AccelerationSpeed = _replayData.AccelerateSpeed,
            EarlyPenalty = _replayData.EarlyPenalty,
            ShiftPerect = (int)_replayData.PerfectShiftCount
        };
    }

}
