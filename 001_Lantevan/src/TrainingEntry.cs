/*
 * Instantiates the training UI prefab and registers a back handler under key 10 for as long as
 * this object lives, popping it again on destroy.
 */
using System;
using UnityEngine;

public class TrainingEntry : MonoBehaviour
{
    /// <summary>
    /// Created once and shared by all instances, so every push registers the same delegate.
    /// </summary>
    private static Action backEvent;
    private void Awake()
    {
        GameObject prefab = UIPrefabManager.Load("Training/TrainingUI" , false);
        UnityEngine.Object.Instantiate(prefab);

        // BACK
        if (backEvent == null)
            backEvent = () =>
                {
                    TrainingController.Back();
                };
        
        BackController.PushBackEvent( backEvent , 10 );
    }

    private void OnDestroy()
    {
        BackController.Pop( 10 );
    }
}
