/*
 * Holds coroutines in priority levels and runs them one at a time, lowest level number first.
 * PushAction appends to a level's list, using level 0 when no level is given. PopAndExecute starts
 * RoutinePopAndExecute on MainThreadRunner, which walks the levels in ascending order. It waits
 * for each coroutine to finish before removing it from the head, and stops between items once
 * IsEnable is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EventQueue {
    
	/// <summary>
	/// Because lower numbers run first, the order is Normal (-1), then the default 0, then
	/// DELIVER_DONE (1), and so on up to BossEvent (10).
	/// </summary>
	public static int Normal = -1;
    public static int EXPAndCoinCollect = 9;
    public static int BossEvent = 10;
    public static int ClubChallengeEvent = 8;
    public static int GarageFootBallAnimation = 7;
    public static int DELIVER_DONE = 1;
    public static int UPGRADE_DONE = 2;
    public static int EVENT_PUSH = 3;

    private static Dictionary<int, List<IEnumerator>> _queues = new Dictionary<int, List<IEnumerator>>();
    private static bool _isEnable = true;

	public static void PushAction(IEnumerator e)
	{
		PushAction (0, e);
	}

	public static void PushAction (int lvl, IEnumerator e){ 
		if (!_queues.ContainsKey(lvl)) {
			_queues.Add(lvl, new List<IEnumerator>());
		} 
		_queues[lvl].Add(e);
	}
    public static void Clear()
    {
        _queues.Clear();
    }

    public static void Clear(int lvl)
    {
       if(_queues.ContainsKey(lvl))
       {
          _queues[lvl].Clear();
       }
    }

    public static bool IsEmpty
    {
        get
        {
            foreach( List<IEnumerator> q in _queues.Values )
            {
                if( q.Count > 0 )
                {
                    return false;
                }
            }
            return true;
        }
    }

    public static bool IsEnable
    {
        get { return _isEnable; }
        set { _isEnable = value; }
    }

    public static Coroutine PopAndExecute()
    {
        if (!_isEnable)
        {
            // Returns null when disabled, so nothing is queued to run.
            return null;
        }

        return MainThreadRunner.RunCoroutine(RoutinePopAndExecute());    
    }

    public static IEnumerator RoutinePopAndExecute()
    {
        // The level keys are copied once, so levels created during the run wait for the next call;
        // items added to a level already in the copy still run, because the while loop rereads its
        // list.
        List<int> lvlKeys = new List<int>(_queues.Keys);
		lvlKeys.Sort((a,b) => a-b);
		
		if (lvlKeys.Count ==0) yield break;

        for (int j = 0; _isEnable && j < lvlKeys.Count; j++)
        {
			int lvl = lvlKeys[j];
			List<IEnumerator> q;
			if (!_queues.TryGetValue(lvl, out q)) continue;
			
            while (q.Count > 0 && _isEnable)
            {
                IEnumerator it = q[0];

                yield return MainThreadRunner.RunCoroutine(it);

                // A Clear(lvl) made while the coroutine ran may already have emptied the list, so
                // the head is removed only if something is left.
                if (q.Count > 0)
                {
                    q.RemoveAt(0);
                }
            }
        }
    }
}
