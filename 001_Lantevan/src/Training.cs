/*
 * Wraps a TrainingLevel, which is an opponent NPC plus an optional race detail. When a race is
 * present, the constructor builds the opponent's CarProfile from it. The race-based properties
 * return 0 or an empty string when the race is null. CloneAndUpdateRace builds the next level
 * against the same opponent by pairing this NPC with a new race detail.
 */
using Lantevan.Jallabex.Protocol.RaceTraining;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class Training
{
    TrainingLevel level;

    CarProfile trainingCar;

    public Training(TrainingLevel level)
    {
        this.level = level;

        // With no race, trainingCar stays null, and so does TrainingCar.
        if (level.Race != null)
        {
            trainingCar = GenerateProfileFromRace(level.Race);
        }
    }

    // 根据之前的Level对象和新返回的Race对象复杂生成下一个Level
    public Training CloneAndUpdateRace(TrainingRaceDetail newRaceDetail)
    {
        // The new level shares this TrainingNPC. This instance itself is left unchanged.
        Training result = new Training(new TrainingLevel() { TrainingNPC = this.level.TrainingNPC, Race = newRaceDetail });
        return result;
    }

    public static CarProfile GenerateProfileFromRace(TrainingRaceDetail race)
    {
		// Each call gives the profile a fresh Guid string as its id.
		CarProfile carProfile = new CarProfile(GameConfig.FindCarByID((int)race.CarKind), System.Guid.NewGuid().ToString(), false);
        carProfile.InitilizeLevels(race.ShiftPositions);
		carProfile.SetAssemblyValueAdd(CarAssembly.Engine, race.EngineLv, true);
		carProfile.SetAssemblyValueAdd(CarAssembly.Turbo, race.TurboLv, true);
		carProfile.SetAssemblyValueAdd(CarAssembly.Intake, race.AirIntakeLv, true);
        // Only the gearbox level is scaled, so a GearBoxLv of 1500 is applied as 1.5.
        carProfile.SetAssemblyValueAdd(CarAssembly.GearBox, race.GearBoxLv / 1000f, true);

        carProfile.skin_color = OperatorUtil.IntToColor(race.BodyColor);
        carProfile.Level = race.PlayerLv;
        carProfile.decal_id = race.PaintId;
        // The score is computed last, after levels, assembly values, colour, level and decal are
        // all set.
        carProfile.CalculateScore();
        
        return carProfile;
    }

    public int Time
    {
        get
        {
            if (level.Race == null)
                return 0;

            // Time returns the race's EnemyMin.
            return level.Race.EnemyMin;
        }
    }

    public int GoldAward
    {
        get
        {
            if (level.Race == null)
                return 0;

            return level.Race.GoldAward;
        }
    }

    public CarProfile TrainingCar
    {
        get { return trainingCar; }
    }

    public TrainingNPC TrainingNPC
    {
        get { return level.TrainingNPC; }
    }

    /// <summary>
    /// The opponent's place in the career: its order, name, races and avatars. Avatar ids follow
    /// the order, so the previous opponent's id is negative before the first one.
    /// </summary>
    public class Conf
    {
        public int npcIndex;
        public string npcName;
        public int stepNum;
        public int npcIconID;
        public int preNpcIconID;
        public int nextNpcIconID;
    }

    public Conf conf
    {
        get
        {
            // Each read builds a new Conf. For LvOrder 3, the icons are 3, previous 2 and next 4.
            Conf result = new Conf();
            result.npcIndex = level.TrainingNPC.LvOrder;
            result.npcName = level.TrainingNPC.Name;
            result.stepNum = RacesPerLevel;
            result.npcIconID = result.npcIndex;
            result.preNpcIconID = result.npcIndex - 1;
            result.nextNpcIconID = result.npcIndex + 1;
            return result;
        }
    }

    // Each opponent is raced four times, as UserProfile.TrainingRace counts.
    public const int RacesPerLevel = 4;

    /// <summary>
    /// What the opponent says before the race.
    /// </summary>
    public string content
    {
        // The chat string gets the NPC name first and the rival player's name second. The rival's
        // name is empty when there is no race.
        get { return string.Format(StringConfig.GetString("TrainingNpcChat"), level.TrainingNPC.Name, RivalName); }
    }

    /// <summary>
    /// The race's award, which the server pays in dollars; 0 when the level has no race.
    /// </summary>
    public int dollar
    {
        get
        {
            if (level.Race == null)
                return 0;

            return level.Race.GoldAward;
        }
    }

    public string RivalName
    {
        get
        {
            if (level.Race == null)
                return string.Empty;
            return level.Race.PlayerName;
        }
    }
}
