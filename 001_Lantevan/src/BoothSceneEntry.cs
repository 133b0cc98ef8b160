/*
 * Spawns the booth UI on Awake, fades the background audio to the garage track, and registers a
 * back handler at priority 10 that OnDestroy pops.
 */
using System;
using UnityEngine;

public class BoothSceneEntry : MonoBehaviour
{
    static Action buttonBackCallback;

    void Awake()
    {
        var uiPrefab = UIPrefabManager.Load("Booth/BoothUI");
        Instantiate(uiPrefab);
        AudioController.FadeBackgroundToGarage();
        if (buttonBackCallback == null)
        {
            buttonBackCallback = () => { SceneController.Back(null); };
        }
        BackController.PushBackEvent(buttonBackCallback, 10);
    }

    private void OnDestroy()
    {
        BackController.Pop(10);
    }
}
