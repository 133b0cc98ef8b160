/*
 * Runs the random race flow through static state: the opponent car built from the server's AI
 * data, the player's random-race info and the league award. ProcessRandomRace fills all three,
 * first from the init answer and afterwards from each submit answer. ToRace reads the cached car
 * and info when the start request answers, so an init or submit answer must have arrived before
 * it. SubmitResult turns a RacingResult into the server's integer and byte fields and hands the
 * award back through its callback.
 */
using System;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceRandom;
using Lantevan.Jallabex.Protocol.RaceTraining;

public class RandomRaceController
{
    private static LeagueAward _leagueAward;
    private static RandomNPC _selfRandomInfo;
    private static CarProfile _randomCar;
    private static Action cacheActionDoneStartRandomRacing;

    public RandomRaceController()
    {
    }

    public static void RequestInitRandomRace()
    {
        int grade;
        // GenerateOppCar returns the grade through the out parameter. A null car ends the call
        // before any request is sent.
        CarProfile randomOppCar = RandomRaceUtil.GenerateOppCar(out grade);
        if (randomOppCar == null)
        {
            return;
        }
        DRNetwork.RequestRandomRace(randomOppCar, grade, delegate(RspInitRandomRace response)
        {
            ProcessRandomRace(response);
        });
    }

    private static void ProcessRandomRace(RspInitRandomRace response)
    {
        // All three cached values are replaced together, so they always come from the same server
        // answer.
        _randomCar = ConvertAIDataToCarProfile(response.RandomAI);
        _selfRandomInfo = response.SelfRandomInfo;
        _leagueAward = response.LeagueAward;
    }

    //提交随机赛结果
    public static void SubmitResult(RacingResult result, Action<PVPAward, LvUpResult> onReceived)
    {
        // The callback is copied into a local, and the response lambda below calls that local.
        Action<PVPAward, LvUpResult> action = onReceived;
        bool isWin = result.StatusResult == RacingResult.Status.Win;
        // Seconds become truncated milliseconds, so 12.3456 is sent as 12345; AccelerationSpeed
        // and EarlyPenalty are scaled the same way.
        int clutchMillisecond = (int)(result.SelfPerformance.Clutch * 1000f);
        int shiftGrade = result.SelfPerformance.ShiftPerect;
        int accelerateSpeed = (int)(result.SelfPerformance.AccelerationSpeed * 1000f);
        int missAwardBaseCurve = (int)(result.SelfPerformance.EarlyPenalty * 1000f);
        TrainingPerformance trainingPerformance = new TrainingPerformance();
        trainingPerformance.IsFalseStart = result.SelfPerformance.IsFalseStart;
        // A cast to byte keeps only the low 8 bits in an unchecked context, so a value of 300
        // would be sent as 44.
        trainingPerformance.ShiftGrade = (byte)result.SelfPerformance.Grade;
        trainingPerformance.ShiftScore = (byte)result.SelfPerformance.ShiftScore;
        trainingPerformance.ShiftTipCount = (byte)result.SelfPerformance.ShiftTipCount;
        int grade;
        // A fresh opponent car and grade are generated for this request; they are not the car that
        // was raced.
        CarProfile randomOppCar = RandomRaceUtil.GenerateOppCar(out grade);
        DRNetwork.SubmitRandomRace(UserProfile.CurrentCar.car_id, UserProfile.CurrentCar.car_profile_id, grade,
            UserProfile.CurrentCar.icon, isWin, clutchMillisecond, shiftGrade,
            accelerateSpeed, missAwardBaseCurve, trainingPerformance, randomOppCar, delegate(RspSubmitRandomRace res)
            {
                // The cache is refreshed with the new random info before the caller's callback
                // runs, so the next ToRace uses the new opponent.
                ProcessRandomRace(res.NewRandomInfo);
                action(res.PvpAward, res.LvUpResult);
            });
    }

    public static CarProfile ramdonCar
    {
        get
        {
            return _randomCar;
        }
    }

    public static RandomNPC selfRandomInfo
    {
        get
        {
            return _selfRandomInfo;
        }
    }

    public static LeagueAward randomLeagueAward
    {
        get
        {
            return _leagueAward;
        }
    }

    public static void ToRace()
    {
        // A true result ends the call here, and no start request is sent.
        if (UserProfile.CheckIsFuelEnoughOrPopDialog())
        {
            return;
        }
        DialogManager.ShowNetworking();
        // The start callback is built once and cached. It reads ramdonCar and selfRandomInfo when
        // it runs, not when it is created, so it always picks up the latest cached values.
        if (RandomRaceController.cacheActionDoneStartRandomRacing == null)
        {
            RandomRaceController.cacheActionDoneStartRandomRacing = delegate()
            {
                DialogManager.HideNetworking();
                // Fuel is taken locally only after the server has answered the start request.
                UserProfile.FuelCount--;
                RacingLoadSetting racingLoadSetting = new RacingLoadSetting(RacingType.RandomRace, false, RacingLen.ForthMile, new AISetting());
                racingLoadSetting.Profile1 = UserProfile.CurrentCar;
                racingLoadSetting.Profile2 = RandomRaceController.ramdonCar;
                racingLoadSetting.Player1 = PlayerInfo.FromCurrentUserProfile();
                // The opponent's PlayerInfo carries only the avatar and level from the random
                // info; its other arguments are 0 or null.
                racingLoadSetting.Player2 = new PlayerInfo(0, RandomRaceController.selfRandomInfo.GameAvatarID, 0, RandomRaceController.selfRandomInfo.Level, null, 0);
                SceneController.ToScene(SceneController.Type.RaceNight, racingLoadSetting, true);
            };
        }
        DRNetwork.RequestStartRandomRace(RandomRaceController.cacheActionDoneStartRandomRacing);
    }

    private static CarProfile ConvertAIDataToCarProfile(RandomAIData _info)
    {
        // Each converted AI car gets a new GUID as its profile id. Its levels, four accessories,
        // colour, avatar and level are all set before CalculateScore, so the score reflects them.
        CarProfile carProfile = new CarProfile(GameConfig.FindCarByID(_info.GameCarID), Guid.NewGuid().ToString(), false);
        carProfile.InitilizeLevels(_info.GameCarUgrList);
        carProfile.SetAssemblyValueAdd(CarAssembly.Engine, _info.EngineAccessoryID, true);
        carProfile.SetAssemblyValueAdd(CarAssembly.Turbo, _info.TurboAccessoryID, true);
        carProfile.SetAssemblyValueAdd(CarAssembly.Intake, _info.IntakeAccessoryID, true);
        carProfile.SetAssemblyValueAdd(CarAssembly.GearBox, _info.TransmissionAccessoryID, true);
        carProfile.skin_color = OperatorUtil.IntToColor(_info.CarColor);
        carProfile.icon = _info.GameAvatarID;
        carProfile.Level = _info.Level;
        carProfile.CalculateScore();
        return carProfile;
    }
}
