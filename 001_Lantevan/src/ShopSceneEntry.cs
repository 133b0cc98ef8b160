/*
 * Builds the shop UI from its prefab and registers a back action under key 10 that calls
 * ShopController.Back; OnDestroy pops that same key.
 */
using UnityEngine;
using System;

public class ShopSceneEntry : MonoBehaviour
{
    private static Action _Pop;

    private void Awake()
    {
        Instantiate(UIPrefabManager.Load("Commons/ShopUI", false));

        // The static delegate is created once and reused, so every shop scene pushes the same
        // instance.
        if (_Pop == null)
        {
            _Pop = () =>
            {
                ShopController.Back();
            };
        }

        BackController.PushBackEvent(_Pop, 10);
    }

    private void OnDestroy()
    {
        BackController.Pop(10);
    }
}
