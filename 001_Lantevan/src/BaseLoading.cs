/*
 * Drives a loading screen whose progress is animated rather than set outright. MoveProgressTo
 * tweens from the last stored value, and each tween step goes through the Progress setter to the
 * subclass's OnProcessUpdate. LoadLevelAsync shows the screen, then runs a coroutine that starts
 * the async scene load and waits for it to finish. It then calls Done, which runs the subclass's
 * OnDone, then the caller's callback, and finally unloads unused assets.
 */
using System;
using System.Collections;
using UnityEngine;

public abstract class BaseLoading : IDialog
{
    private float _progress;

    protected bool Horizonal;

    protected abstract void OnAwake();
    protected abstract void OnProcessUpdate(float progress);
    protected abstract void OnDone();

    protected BaseLoading()
    {
    }

    private void Awake()
    {
        // The object is kept across scene loads so the screen survives the load it reports.
        // Horizonal is reset before OnAwake so subclasses can set it there.
        DontDestroyOnLoad(gameObject);
        Horizonal = false;
        OnAwake();
    }

    public float Progress
    {
        set
        {
            _progress = value;
            OnProcessUpdate(value);
        }
    }

    private void SetProgress(float progress)
    {
        Progress = progress;
    }

    public void MoveProgressTo(float progress, float time = 1)
    {
        // iTween calls SetProgress by name on each update. Starting from _progress lets a later
        // call continue from where the last one reached, e.g. from 0.3 to 1.
        iTween.ValueTo(gameObject, iTween.Hash(
          "from", _progress,
          "to", progress,
          "onupdate", "SetProgress",
          "time", time
          ));
    }

    IEnumerator RoutineLoadLevelAsync(string levelName, float startProgress, float endProgress, Action onSceneLoaded)
    {
        AsyncOperation async = Application.LoadLevelAsync(levelName);
        MoveProgressTo(endProgress, 0.1f);

        while (!async.isDone)
        {
            yield return 0;
        }

        Done();

        // onSceneLoaded is called without a null check, so callers must pass a delegate.
        onSceneLoaded();

        Resources.UnloadUnusedAssets();
    }

    public void LoadLevelAsync(string levelName, float startProgress, float endProgress, Action onSceneLoaded)
    {
        Show();

        MainThreadRunner.RunCoroutine(RoutineLoadLevelAsync(levelName, startProgress, endProgress , onSceneLoaded));
    }

    public void Done()
    {
        OnDone();
    }

}
