/*
 * Handles submitting a ladder race result. While the component exists, it answers
 * RacingController's submit event by sending the race stats to DailyRankController. When the rank
 * response arrives, it copies awards and level changes into the result context and tells
 * RacingController that the result is final. It then stores ladder and season info and credits
 * experience and coins.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class LadderRacingBinding : MonoBehaviour
{
    void Awake()
    {
        RacingController.delegateOnSubmitResult += OnSubmitResult;
    }

    void OnDestroy()
    {
        RacingController.delegateOnSubmitResult -= OnSubmitResult;
    }

    /// <summary>
    /// When award is null, the context keeps its earlier reward values. The old ladder level and
    /// score are read here, before the response handler stores the new ladder info.
    /// </summary>
    private void ProcessAward(RacingResult context, PVPAward award, LvUpResult lvup)
    {
        if (award != null)
        {
            context.OppLevel = award.OppLevel;
            context.OppLvUpAward = award.OppLvUpAward;
            context.OppExp = award.OppExpAward;
            context.OppCredit = award.OppCreditAward;
            context.OppNewScore = award.OppNewScore;
            context.LevelUpBonus = award.SelfLvUpAward;
            context.Exp = award.SelfExpAward;
            context.Coin = award.SelfCreditAward;
        }
        context.OldLadderLevel = UserProfile.LadderLevel;
        context.OldLadderScore = UserProfile.LadderScore;
        if (lvup != null)
        {
            context.SelfNewExp = lvup.NewExp;
            context.SelfOldExp = lvup.OldExp;
            context.MyLevel = lvup.NewGameLv;
            context.MyOldLevel = lvup.OldGameLv;
        }
    }

    private void OnSubmitResult(RacingResult context, RacingResultDelegate callback)
    {
        // Clutch is scaled by 1000 and cut to an int; for example, 0.2567 is sent as 256.
        DailyRankController.Submit(context.Replay.finalData, context.TimeGear.MyPosition.SpeedRank,
                                   context.SelfPerformance.perfectCount, context.SelfPerformance.missCount,
                                   (int)(context.SelfPerformance.Clutch * 1000), context.SelfPerformance.topSpeed,
                                   delegate(Lantevan.Jallabex.Protocol.RaceRank.RspSubmitRankResult response)
                                   {
                                       ProcessAward(context, response.RankingAward, response.LvUp);
                                       RacingController.NotifyFinalEnd(context);
                                       // response.LvUp may be null, as ProcessAward also allows.
                                       if (response.LvUp != null)
                                       {
                                           UserProfile.LadderInfo = response.LvUp.LadderInfo;
                                           UserProfile.Season = response.LvUp.Season;
                                       }
                                       // Exp and Coin are the values ProcessAward copied from the
                                       // award, or the context's earlier values if there was no
                                       // award.
                                       UserProfile.AddExp(context.Exp);
                                       UserProfile.Dollar += context.Coin;
                                   });
    }
}
