/*
 * Spawns the daily rank racing UI and registers a priority-10 back handler routed to the daily
 * rank controller; OnDestroy pops it.
 */
using Lantevan.JallaBex.Protocol.Client;
using System;
using UnityEngine;

public class RankRacingSceneEntry : MonoBehaviour
{
    static Action buttonBackCallback;

    void Awake()
    {
        var uiPrefab = UIPrefabManager.Load("Rank/RankRacingUI");
        Instantiate(uiPrefab);
        BackController.PushBackEvent(() => { DailyRankController.Back(); }, 10);
    }
    private void OnDestroy()
    {
        BackController.Pop(10);
    }
}
