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

    // A ranked race's award: the opponent's side, and the player's exp and ladder place before it.
    public int OppLevel;
    public int OppLvUpAward;
    public int OppExp;
    public int OppCredit;
    public int OppNewScore;
    public int SelfNewExp;
    public int SelfOldExp;
    public int OldLadderLevel;
    public int OldLadderScore;

    // An elimination round's answer: when the round closes and the currency it paid.
    public long closeTime;
    public int getRewards;

    /// <summary>
    /// Each side's time grade: the tier frame, its stars and the places in the speed and ring
    /// rankings. The opponent's stays null when there is none.
    /// </summary>
    public class TimeGearInfo
    {
        public int TimeGearResult;
        public float Stars;
        public RankPosition MyPosition = new RankPosition();
    }

    public class RankPosition
    {
        public int SpeedRank;
        public int RingRank;
    }

    public TimeGearInfo TimeGear = new TimeGearInfo();
    public TimeGearInfo OppTimeGear;

    /// <summary>
    /// True when the glory grade rose in this race.
    /// </summary>
    public bool GloryLevelUp
    {
        get { return NewUCF > OldUCF; }
    }

    /// <summary>
    /// The race as the training server takes it: the player's car level, fuel left, average speed
    /// in mph, right shifts and time. Needs SelfPerformance and SelfCar.
    /// </summary>
    public class TrainingRaceData
    {
        public int PlayerCarSpeed;
        public int PlayerOil;
        public int ScoreCountSpeed;
        public int ScoreCountShift;
        public float RaceTime;
    }

    public TrainingRaceData RaceData
    {
        get
        {
            TrainingRaceData data = new TrainingRaceData();
            data.PlayerCarSpeed = SelfCar.Level;
            data.PlayerOil = UserProfile.FuelCount;
            float time = SelfPerformance.Clutch;
            data.ScoreCountSpeed = time > 0 ? (int)(RacingController.RaceDistance / time * GameConstant.miPerHourConvertiMpKm) : 0;
            data.ScoreCountShift = SelfPerformance.perfectCount + SelfPerformance.greatCount + SelfPerformance.goodCount;
            data.RaceTime = time;
            return data;
        }
    }

    /// <summary>
    /// Who raced and the fuel the start took (one unit). The start answer carries no token, so it
    /// is 0.
    /// </summary>
    public class TrainingEntryInfo
    {
        public int UserId;
        public int Token;
        public int FuelCost;
    }

    public TrainingEntryInfo EntryInfo
    {
        get
        {
            TrainingEntryInfo info = new TrainingEntryInfo();
            info.UserId = UserProfile.userID;
            info.FuelCost = 1;
            return info;
        }
    }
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
    /// Setting this also fixes both grades. The old grade is the player's glory level, the new one
    /// the level of the player's glory plus the value. A lookup below 1 keeps the old grade.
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
