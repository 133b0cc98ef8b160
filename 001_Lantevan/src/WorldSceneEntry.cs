/*
 * Spawns the world map UI, registers a priority-10 back handler that goes back one scene, and
 * fades audio to pre-battle; OnDestroy pops the handler and destroys the spawned map.
 */
using System;
using UnityEngine;

public class WorldSceneEntry : MonoBehaviour
{

    static Action buttonBackCallback;
    GameObject mapGameObject;
    GameObject uiPrefab;

    void Awake()
    {
       uiPrefab = UIPrefabManager.Load("WorldUI/WorldMapUI");
       mapGameObject = Instantiate(uiPrefab) as GameObject;
        if (buttonBackCallback == null)
        {
            buttonBackCallback = () => { SceneController.Back(null); };
        }
        BackController.PushBackEvent(buttonBackCallback, 10);
        AudioController.FadeBackgroundToPreBattle();
    }

    void OnDestroy()
    {
        BackController.Pop(10);
        if (mapGameObject != null)
        {
            Destroy(mapGameObject);
            mapGameObject = null;
        }
        // This runs after the map instance is destroyed, so assets that only the map referenced
        // can be freed.
        Resources.UnloadUnusedAssets();
    }
}
