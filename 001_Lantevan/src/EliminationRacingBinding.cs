/*
 * Listens to the racing controller's submit-result event for as long as this object lives, and
 * either submits an elimination result first or goes straight to the final-end notification.
 */
using Lantevan.Jallabex.Protocol.RaceElimination;
using UnityEngine;

public class EliminationRacingBinding : MonoBehaviour
{
    void Awake()
    {
        //绑定对局提交
        RacingController.delegateOnSubmitResult += OnSubmitResult;
    }

    void OnDestroy()
    {
        RacingController.delegateOnSubmitResult -= OnSubmitResult;
    }

    /// <summary>
    /// If quit is false, the replay's final data is submitted, and NotifyFinalEnd runs only in the
    /// response callback, after closeTime is copied in. If quit is true, NotifyFinalEnd runs at
    /// once and nothing is submitted.
    /// </summary>
    void OnSubmitResult(RacingResult result,RacingResultDelegate del)
    {
        var localRacingResult = result;
        //淘汰赛未提交成绩
        if (!RacingController.quit)
        {
            EliminationMatchController.SubmitResult(localRacingResult.Replay.finalData,
                (ResponseSubmitEliminationResult response) =>
                    {
                        localRacingResult.closeTime = response.CloseTime;
                        RacingController.NotifyFinalEnd(localRacingResult);
                        UserProfile.tokens = response.Tokens;
                        UserProfile.UserLevel = response.LV;
                    });
        }
        else
        {
            RacingController.NotifyFinalEnd(localRacingResult);
        }
    }
}
