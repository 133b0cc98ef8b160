/*
 * Connects a race scene to training results for the lifetime of this object. When a race result is
 * submitted, it packs the performance numbers and sends a win or a loss to TrainingController.
 * That call's reply copies the award into the result, announces the final end, then updates the
 * player's experience, level and dollars. A status other than Win or Lose sends nothing.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceTraining;

public class TrainingRacingBinding : MonoBehaviour
{
    void Awake()
    {
        // The events are static, so the matching removal in OnDestroy keeps them from calling a
        // destroyed object.
        RacingController.delegateOnEnd += OnRacingEnd;
		RacingController.delegateOnSubmitResult += OnSubmitResult;
    }

    void OnDestroy()
    {
        RacingController.delegateOnEnd -= OnRacingEnd;
		RacingController.delegateOnSubmitResult -= OnSubmitResult;
    }

    // 根据返回奖励处理结果
    void ProcessAward(RacingResult racingResult, PVPAward award, LvUpResult lvUpResult)
    {
        // Player values map to MyDrivingUpExp and CoinOfWinning, and Cd values map to Exp and
        // MyCoinUpDelta.
        racingResult.MyDrivingUpExp = award.PlayerExp;
        racingResult.CoinOfWinning = award.PlayerGold;
        racingResult.Exp = award.CdExp;
        racingResult.MyCoinUpDelta = award.CdGold;
        // 经验或金币变化时使用
        racingResult.IsNewVictoryRecord = award.NewRecord;
        racingResult.NewWinningSeq = award.NewWinningSeq;
        racingResult.RecentWinningSeqLast = award.RecentWinningSeqLast;
        // These two record values are read from the local profile, not from the award.
        racingResult.NewRecordMeetTime = UserProfile.instance.bestQuarterMileTime;
        racingResult.NewRecordWinningSeq = UserProfile.raceRecord.streakWinMax;
		
		racingResult.MyOldLevel = lvUpResult.PrevLv;
		racingResult.MyLevel = lvUpResult.CurLv;
		racingResult.MyNewDefiniteMeetTimeExp = lvUpResult.NextLvExp;
		racingResult.MyNewAdditionalLeagueScore = lvUpResult.PerfExp;
    }

    void OnSubmitResult(RacingResult racingResult, RacingResultDelegate resultDelegate)
    {
        TrainingPerformance tp;
        {
            tp = new TrainingPerformance();
            tp.PlayerCarLv = racingResult.RaceData.PlayerCarSpeed;
            // Byte casts carry only values from 0 to 255 unchanged.
            tp.OilLeft = (byte)racingResult.RaceData.PlayerOil;
            tp.SpeedAverage = (byte)racingResult.RaceData.ScoreCountSpeed;
            tp.ShiftRight = (byte)racingResult.RaceData.ScoreCountShift;
        }
        if (racingResult.StatusResult == RacingResult.Status.Win)//胜利
        {
            // IsWin is set only here, so a loss leaves it as it was.
            racingResult.IsWin = true;
			TrainingController.FinishedTraining(racingResult.EntryInfo.UserId, racingResult.EntryInfo.Token, racingResult.RaceData.RaceTime, tp,
                                                  racingResult.EntryInfo.FuelCost, (award,lvUpResult) =>
                                                {
                                                    // The award is copied before NotifyFinalEnd so
                                                    // listeners see it. Then the server's level and
                                                    // experience are stored, the result's Exp is added
                                                    // on top, and the winning coins are added to Dollar.
                                                    ProcessAward(racingResult, award, lvUpResult);
                                                    RacingController.NotifyFinalEnd(racingResult);
													UserProfile.Exp = lvUpResult.CurExp;
													UserProfile.UserLevel = lvUpResult.CurLv;
													UserProfile.AddExp(racingResult.Exp);
													UserProfile.Dollar += racingResult.CoinOfWinning;
                                                });
        }
        else if (racingResult.StatusResult == RacingResult.Status.Lose)//失败
        {
            TrainingController.FailedTraining(racingResult.EntryInfo.UserId, racingResult.EntryInfo.Token, racingResult.RaceData.RaceTime, tp, racingResult.EntryInfo.FuelCost, (award,lvUpResult) =>
                                                  {
                                                      ProcessAward(racingResult, award, lvUpResult);
                                                      RacingController.NotifyFinalEnd(racingResult);
													  UserProfile.Exp = lvUpResult.CurExp;
													  UserProfile.UserLevel = lvUpResult.CurLv;
													  UserProfile.AddExp(racingResult.Exp);
													  UserProfile.Dollar += racingResult.CoinOfWinning;
                                                  });
        }
    }

	void OnRacingEnd(RacingResult result)
	{

	}
}
