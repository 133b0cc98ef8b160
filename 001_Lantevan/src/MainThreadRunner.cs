/*
 * Lets other threads hand work to the Unity main thread. Run queues an action under a lock, and
 * Update on the live instance runs the queue and clears it each frame. One static instance
 * survives scene loads; CheckInstance finds or creates it, and the coroutine helpers start on it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Main thread runner.
/// </summary>
public class MainThreadRunner : MonoBehaviour
{
    public MainThreadRunner()
    {
    }

    static List<Action> mRunList = new List<Action>();

    static MainThreadRunner instance;
    void Awake()
    {
        instance = this;

        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        lock (mRunList)
        {
            // Count is re-read on each pass, so an action queued by a running action runs before
            // Clear, since the lock is re-entrant on this thread. An exception is logged and the
            // remaining actions still run.
            for (int i = 0; i < mRunList.Count; i++)
            {
                try
                {
                    mRunList[i]();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            mRunList.Clear();
        }
    }

    private void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Always returns true.
    /// </summary>
    public static bool CheckInstance()
    {
        if (instance == null)
        {
            instance = GameObject.FindObjectOfType(typeof(MainThreadRunner)) as MainThreadRunner;
        }
        if (instance == null)
        {
            instance = (new GameObject("MainThreadRunner")).AddComponent<MainThreadRunner>();
        }

        return true;

    }

    /// <summary>
    /// Only enqueues; nothing runs until some instance's Update does, because this method does not
    /// call CheckInstance.
    /// </summary>
    public static void Run(Action action)
    {
        lock (mRunList)
        {
            mRunList.Add(action);
        }
    }

    public static Coroutine RunCoroutine(IEnumerator coroutine)
    {
        CheckInstance();
        return instance.StartCoroutine(coroutine);
    }

    public static Coroutine RunOnNextFrame(Action action)
    {
        return RunCoroutine(RoutineNextFrame(action));
    }

    static IEnumerator RoutineNextFrame(Action action)
    {
        // Resumes on the following frame, so the action runs one frame later.
        yield return 0;
        action();
    }

    public static void StopAllCoroutine()
    {
        /// 必须先检查
        CheckInstance();
        instance.StopAllCoroutines();
    }
}
