/*
 * Handles result submission for random races while the component is alive. It subscribes to
 * RacingController.delegateOnSubmitResult and forwards the result to
 * RandomRaceController.SubmitResult. When the server answers, it copies the award into the result,
 * signals the final end, and then updates the player's profile.
 */
using System;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class RandomRacingBinding : MonoBehaviour
{
    public RandomRacingBinding()
    {
    }

    private void Awake()
    {
        RacingController.delegateOnSubmitResult += new Action<RacingResult, RacingResultDelegate>(this.OnSubmitResult);
    }

    private void OnDestroy()
    {
        RacingController.delegateOnSubmitResult -= new Action<RacingResult, RacingResultDelegate>(this.OnSubmitResult);
    }

    /// <summary>
    /// Energy and EPower are read from UserProfile here. This runs before the callback overwrites
    /// FuelCount with the server's energy, so they hold the local values.
    /// </summary>
    private void ProcessAward(RacingResult result, PVPAward award, LvUpResult levelUpResult)
    {
        result.ElastigirlBonus = award.unionValue;
        result.DevilBonus = award.superValue;
        result.CoinOfWinning = award.winCoin;
        result.CoinOfShiftScore = award.shiftScoreCoin;
        result.CoinOfFault = award.faultCoin;
        result.CoinOfKeptFault = award.keptFaultCoin;
        result.Exp = award.avatarExp;
        result.Energy = UserProfile.FuelCount;
        result.EPower = UserProfile.MaxFuelTank;
        result.GoldOfDoubleTap = levelUpResult.doubleTapGold;
        result.LevelUpBonus = levelUpResult.levelUpBonus;
        result.CoinOfGreate = levelUpResult.greatCoin;
        result.GoldOfWinning = levelUpResult.winGold;
    }

    private void OnSubmitResult(RacingResult mFinalResult, RacingResultDelegate delegateResultOk)
    {
        RandomRaceController.SubmitResult(mFinalResult, delegate(PVPAward _award, LvUpResult _LvUpResult)
        {
            this.ProcessAward(mFinalResult, _award, _LvUpResult);
            // The final end is signalled before the profile updates below are applied.
            RacingController.NotifyFinalEnd(mFinalResult);
            UserProfile.GloryLevel = _LvUpResult.oldGloryGrade;
            UserProfile.FuelCount = _LvUpResult.energy;
            UserProfile.AddExp(mFinalResult.Exp);
            UserProfile.Glory += mFinalResult.AddMileageFactor;
            // Only CoinOfWinning is added to Dollar; the other coin fields set in ProcessAward are
            // not added here.
            UserProfile.Dollar += mFinalResult.CoinOfWinning;
        });
    }
}
