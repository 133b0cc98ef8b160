/*
 * Spawns the elimination UI on Awake and registers a priority-10 back handler that forwards back
 * presses to the match controller; OnDestroy pops that priority.
 */
using System;
using UnityEngine;

public class EliminationSceneEntry : MonoBehaviour
{
    static Action buttonBackCallback;

    void Awake()
    {
        var uiPrefab = UIPrefabManager.Load("Elimination/EliminationUI");
        Instantiate(uiPrefab);
        if (buttonBackCallback == null)
        {
            buttonBackCallback = () => { EliminationMatchController.Back(); };
        }
        BackController.PushBackEvent(buttonBackCallback, 10);
    }
    private void OnDestroy()
    {
        BackController.Pop(10);
    }
}
