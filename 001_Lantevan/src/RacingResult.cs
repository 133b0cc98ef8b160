public class RacingResult
{
    public enum Status
    {
        Unknown,
        Win,
        Lose
    }
    /// <summary>
    /// Own clutch time lower than the opponent's wins. An opponent time of zero or less also wins,
    /// and a tie loses. Unknown only when there is no opponent data. SelfPerformance must be set
    /// whenever PlayerPerformance is.
    /// </summary>
    public Status StatusResult
    {
        get
        {
            if (PlayerPerformance == null)
            {
                return Status.Unknown;
            }
            else if (SelfPerformance.Clutch < PlayerPerformance.Clutch || PlayerPerformance.Clutch <= 0)
            {
                return Status.Win;
            }
            else
            {
                return Status.Lose;
            }
        }
    }
    public RacingPerformanceData SelfPerformance;
    public RacingPerformanceData PlayerPerformance;
    private int _coin;
    private int _addMileage;
    private int _exp;
    private int _ePower;
    private int _e;
    private int _elastigirlBonus;

    public int ElastigirlBonus
    {
        get
        {
            return _elastigirlBonus;
        }
        set
        {
            _elastigirlBonus = value;
        }
    }

    public int DevilBonus;
    public int CoinOfWinning;
    public int CoinOfShiftScore;
    public int CoinOfFault;
    public int CoinOfTip;
    public int CoinOfKeptFault;
    public int CoinOfGreate;
    
    public int GoldOfWinning;
    public int GoldOfDoubleTap;
    public int LevelUpBonus;
    public CarReplay Replay;
    public CarProfile SelfCar;
    public CarProfile OppCar;
    public bool isPlayerOnLeft;

    // Whether the player's car had crossed the line when the result was taken.
    public bool ISRacingEnd;
    public bool IsWin;

    // The server's award after the race, shown on the result page.
    public int MyDrivingUpExp;
    public int MyCoinUpDelta;
    public bool IsNewVictoryRecord;
    public int NewWinningSeq;
    public int RecentWinningSeqLast;
    public float NewRecordMeetTime;
    public int NewRecordWinningSeq;
    public int MyOldLevel;
    public int MyLevel;
    public int MyNewDefiniteMeetTimeExp;
    public int MyNewAdditionalLeagueScore;
    public int LevelUpDollor;
    public int PerfectStarLane;
    public int DecelBonus;
    private int _oldGrade;
    private int _newGrade;
    public int EPower
    {
        get
        {
            return _ePower;
        }
        set
        {
            _ePower = value;
        }
    }
    public int Energy
    {
        get
        {
            return _e;
        }
        set
        {
            _e = value;
        }
    }
    /// <summary>
    /// Setting this also fixes both grades. The old grade comes from s_NowMileage, the new one from
    /// s_OldMileage plus the value. A lookup below 1 keeps the old grade.
    /// </summary>
    public int AddMileageFactor
    {
        get
        {
            return _addMileage;
        }
        set
        {
            _addMileage = value;
            _oldGrade = UserProfile.GloryLevel;
            int newGrade = LevelAndGloryData.indexGloryLevel(UserProfile.Glory + value);
            if (newGrade < 1)
            {
                newGrade = _oldGrade;
            }
            _newGrade = newGrade;
        }
    }
    public int Exp
    {
        get
        {
            return _exp;
        }
        set
        {
            _exp = value;
        }
    }
    public int Coin
    {
        get
        {
            return _coin;
        }
        set
        {
            _coin = value;
        }
    }
    /// <summary>
    /// NewUCF and OldUCF are zero until AddMileageFactor has been set.
    /// </summary>
    public int NewUCF
    {
        get
        {
            return _newGrade;
        }
    }
    public int OldUCF
    {
        get
        {
            return _oldGrade;
        }
    }
    /// <summary>
    /// CoinOfTip, Coin and LevelUpBonus are not part of this sum.
    /// </summary>
    public int SubtotalCoin
    {
        get
        {
            return ElastigirlBonus + CoinOfWinning + CoinOfShiftScore + CoinOfFault
                + DevilBonus + CoinOfKeptFault + CoinOfGreate;
        }
    }
    /// <summary>
    /// Only win gold counts here; GoldOfDoubleTap is left out.
    /// </summary>
    public int SubtotalGold
    {
        get
        {
            return GoldOfWinning;
        }
    }
}
