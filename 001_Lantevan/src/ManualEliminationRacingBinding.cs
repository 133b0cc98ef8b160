/*
 * Handles the racing controller's submit-result event for an elimination race while this component
 * exists. When IsFinalOn is false, a Top16 race that is not a win ends at once without submitting.
 * Any other result is sent to the elimination controller, and the race ends in the response
 * callback after the rewards are attached. When IsFinalOn is true, the result ends the race
 * directly.
 */
using UnityEngine;

using Lantevan.Jallabex.Protocol;
using Lantevan.Jallabex.Protocol.Race;
using System;
using Lantevan.Jallabex.Protocol.RaceElimination;

public class ManualEliminationRacingBinding : MonoBehaviour 
{

    void Awake()
    {
            RacingController.delegateOnSubmitResult += OnSubmitResult;
    }

    void OnDestroy()
    {
        RacingController.delegateOnSubmitResult -= OnSubmitResult;
    }

    void OnSubmitResult(RacingResult racingResult, RacingResultDelegate resultDelegate)
    {
        RacingResult result = racingResult;
        if (!RacingController.IsFinalOn)
        {
			if (EliminationMatchController.currentProgress == EliminationMatchController.Progress.Top16
				&& result.StatusResult != RacingResult.Status.Win)
			{
				Debug.LogError("Elimination Lose");
				RacingController.NotifyFinalEnd(result);

				return;
			}

            Debug.LogError("Submit Elimination");
			EliminationMatchController.SubmitResult(result.Replay.finalData, (ResponseSubmitEliminationResult res) =>
            {
				result.getRewards = res.increasedCurrency;
				RacingController.NotifyFinalEnd(result);
                UserProfile.LadderLevel = res.rank;
                UserProfile.LadderScore = res.newRankScore;
            });
        }
        else
        {
            RacingController.NotifyFinalEnd(result);
        }
    }
}
