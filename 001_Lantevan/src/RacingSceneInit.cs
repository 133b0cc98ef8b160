/*
 * Sets up the night race scene when it wakes. It adds the binding component that matches
 * RacingController.RaceType, hooks the end page to the race's end event, and spawns the end page
 * and race UI prefabs. Race resources are not loaded until SceneController reports that the change
 * to RaceNight is complete; only then is RacingController told the load is done and the loading
 * dialogs closed. OnDestroy undoes each registration and destroys the two spawned objects, so
 * entering the scene again does not double the handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.Jallabex.Protocol.Race;

public class RacingSceneInit : MonoBehaviour
{
    [SerializeField]
    private Camera _uiCamera;
    private GameObject _endObj;
    private GameObject _raceUI;
    private static Action cacheAction;

    private void Awake()
    {
        // The no-op back handler is created once and kept static, so every scene load pushes the
        // same delegate. It is pushed at level 10, and OnDestroy pops level 10.
        if (RacingSceneInit.cacheAction == null)
        {
            RacingSceneInit.cacheAction = delegate()
            {
            };
        }
        BackController.PushBackEvent(RacingSceneInit.cacheAction, 10);
        if (RacingController.RaceType == RacingType.General)
        {
            base.gameObject.AddComponent<EliminationRacingBinding>();
        }
        else if (RacingController.RaceType == RacingType.Trainning)
        {
            base.gameObject.AddComponent<TrainingRacingBinding>();
            // A training race during the CarrerRacing tutorial step gets both the training and the
            // tutorial bindings.
            if (TutorialController.Step == TutorialController.TutorialStep.CarrerRacing)
            {
                base.gameObject.AddComponent<TutorialRacingBinding>();
            }
        }
        else if (RacingController.RaceType == RacingType.DailyLadder)
        {
            base.gameObject.AddComponent<LadderRacingBinding>();
        }
        else if (RacingController.RaceType == RacingType.Challenging)
        {
            base.gameObject.AddComponent<ChallengeRacingBinding>();
        }
        else if (RacingController.RaceType == RacingType.Tutorial)
        {
            base.gameObject.AddComponent<TutorialRacingBinding>();
        }
        else if (RacingController.RaceType == RacingType.RandomRace)
        {
            base.gameObject.AddComponent<RandomRacingBinding>();
        }
        else if (RacingController.RaceType == RacingType.SuperLadder)
        {
            // A race type that matches no branch gets no binding component.
            base.gameObject.AddComponent<ManualEliminationRacingBinding>();
        }
        RenderUtil.BindShotCamera(this._uiCamera);
        base.gameObject.AddComponent<CarActionBeforeRace>();
        // Delegates for the same static method compare equal, so OnDestroy can remove this
        // subscription with a freshly created delegate.
        RacingController.delegateOnEnd += new Action<RacingResult>(EndPageController.Show);
        RenderSettings.ambientLight = new Color(0.27058825f, 0.2627451f, 0.25490198f, 1f);
        this._endObj = (UnityEngine.Object.Instantiate(UIPrefabManager.Load("Race/EndPage", false)) as GameObject);
        this._raceUI = (UnityEngine.Object.Instantiate(UIPrefabManager.Load("Race/RaceUI", false)) as GameObject);
        SceneController.delegateOnCompleteSceneChange += OnSceneComplete;
    }

    private void OnSceneComplete(SceneController.Type previous, SceneController.Type current, object data)
    {
        if (current == SceneController.Type.RaceNight)
        {
            StartCoroutine(RoutineLoad());
        }
    }

    private IEnumerator RoutineLoad()
    {
        // RacingController.LoadDone runs only after the resource coroutine finishes, and the
        // loading dialogs stay up until then.
        yield return RacingLoader.LoadResources();
        RacingController.LoadDone();
        DialogManager.UnloadDialog<BootstrapLoading>();
        DialogManager.UnloadDialog<SceneLoadingDialog>();
        // Background audio fades to 0 for the race and is set back to 1 in OnDestroy.
        AudioController.FadeBackground(0f);
    }

    private void OnDestroy()
    {
        if (this._endObj != null)
        {
            UnityEngine.Object.Destroy(this._endObj);
        }
        if (this._raceUI != null)
        {
            UnityEngine.Object.Destroy(this._raceUI);
        }
        this._endObj = null;
        this._raceUI = null;
        RacingController.delegateOnEnd -= new Action<RacingResult>(EndPageController.Show);
        SceneController.delegateOnCompleteSceneChange -= OnSceneComplete;
        AudioController.FadeBackground(1f);
        BackController.Pop(10);
    }
}
