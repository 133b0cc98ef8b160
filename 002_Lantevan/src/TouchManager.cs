/*
 * Routes touches to the TouchableObject instances registered for each finger id. Objects add
 * themselves when a press begins inside their bounds. DispatchEvent then reads each Input phase
 * and runs the down, move or up logic for that finger. Two static dictionaries keyed by fingerId
 * hold the state: a list of objects and one reused TouchWrapper. An object must be registered
 * before DispatchEvent handles that finger's Began phase, or it misses the press.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class TouchManager
{
    /// <summary>
    /// Per-finger list of objects: it is trimmed on press, pruned on move-out and emptied on
    /// release, so objects must register again for every new press.
    /// </summary>
    private static Dictionary<int, List<TouchableObject>> _touchableObjects = new Dictionary<int, List<TouchableObject>>();
    private static Dictionary<int, TouchWrapper> _touchWrapperDic = new Dictionary<int, TouchWrapper>();

    /// <summary>
    /// When false, DispatchEvent handles only the touch at index 0 on each call.
    /// </summary>
    private static bool _isTouchManaged = true;
    public static bool IsTouchManaged
    {
        get { return _isTouchManaged; }
        set { _isTouchManaged = value; }   
    }

    public static void AddTouchableObject(int fingerId, TouchableObject obj)
    {
        if (!_touchWrapperDic.ContainsKey(fingerId))
        {
            _touchWrapperDic.Add(fingerId, new TouchWrapper(fingerId));
        }

        if (!_touchableObjects.ContainsKey(fingerId))
        {
            _touchableObjects.Add(fingerId, new List<TouchableObject>());
        }

        _touchableObjects[fingerId].Add(obj);
    }

    /// <summary>
    /// A finger that was never registered through AddTouchableObject is ignored. Objects are
    /// sorted by ascending z, so lower z is offered the press first.
    /// </summary>
    private static void DispatchDownEvent(int fingerId, Vector2 position)
    {
        List<TouchableObject> objs;
        if (!_touchableObjects.TryGetValue(fingerId, out objs))
        {
            return;
        }
        objs.Sort(Comepare);
        TouchWrapper wrapper = _touchWrapperDic[fingerId];
        wrapper.StartPosition = position;
        wrapper.PrePosition = position;
        wrapper.CurPosition = position;

        
        // Objects already down from an earlier press keep their FingerId; every other object is
        // marked down for this finger.
        bool block = true;
        for (int i = 0; i < objs.Count; i++)
        {
            TouchableObject obj = objs[i];
            if (!obj.IsTouchDown)
            {
                obj.IsTouchDown = block;
                obj.FingerId = fingerId;
            }
            // OnUpHandler holds the handler installed by SetDownEvent. The first one returning
            // true ends the walk and drops every later, higher-z object, so those objects get no
            // move, up or click. Example: with z values 1, 2 and 3, a true result from the z=2
            // handler leaves the list as [1, 2].
            if (obj.OnUpHandler != null && obj.OnUpHandler(wrapper))
            {
                if (i < objs.Count - 1)
                {
                    objs.RemoveRange(i + 1, objs.Count - i - 1);
                }
                break;
            }
        }
    }

    private static void DispatchMoveEvent(int fingerId, Vector2 position)
    {
        List<TouchableObject> objs;
        if (!_touchableObjects.TryGetValue(fingerId, out objs))
        {
            return;
        }
        TouchWrapper wrapper = _touchWrapperDic[fingerId];
        wrapper.CurPosition = position;

        for (int i = objs.Count - 1; i >= 0; i--)
        {
            TouchableObject obj = objs[i];
            if (obj == null)
            {
                continue;
            }
            if (obj.OnMoveHandler != null)
            {
                obj.OnMoveHandler(wrapper);
            }
            // Leaving TouchableBounds ends the touch for that object early: its up handler runs
            // and it is removed, so the later Ended phase gives it no click. The clip rect is not
            // checked here.
            if (obj.NeedNotifyUpWhenMoveOut)
            {
                if (!obj.TouchableBounds.Contains(position))
                {
                    obj.NotifyUp(wrapper);
                    objs.Remove(obj);
                }
            }
        }
        // PrePosition is set after the handlers run, so DeltaPosition inside them is the movement
        // since the previous Moved event or the press.
        wrapper.PrePosition = position;
    }

    private static void DispatchUpEvent(int fingerId, Vector2 position)
    {
        List<TouchableObject> objs;
        if (!_touchableObjects.TryGetValue(fingerId, out objs))
        {
            return;
        }
        TouchWrapper wrapper = _touchWrapperDic[fingerId];
        wrapper.CurPosition = position;

        for (int i = objs.Count - 1; i >= 0; i--)
        {
            TouchableObject obj = objs[i];
            // Each object still down gets the up handler and then the click handler, in that
            // order.
            if (obj.IsTouchDown)
            {
                obj.NotifyUp(wrapper);
                if (obj.OnClickHandler != null)
                {
                    obj.OnClickHandler(wrapper);
                }
            }
        }
        objs.Clear();
        wrapper.PrePosition = position;
    }

    public static void DispatchEvent()
    {
        // Positions for all touches are cached before dispatch, and SetDirty at the end makes the
        // next call recompute them.
        TouchWrapper.Update();
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.touches[i];

            // Only Began, Moved and Ended are dispatched; Stationary and Canceled touches fall
            // through.
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    DispatchDownEvent(touch.fingerId, TouchWrapper.GetTouchPositionByIndex(i));

                    break;
                case TouchPhase.Moved:
                    DispatchMoveEvent(touch.fingerId, TouchWrapper.GetTouchPositionByIndex(i));
                    break;
                case TouchPhase.Ended:
                    DispatchUpEvent(touch.fingerId, TouchWrapper.GetTouchPositionByIndex(i));
                    break;
            }

            if (!IsTouchManaged)
            {
                break;
            }
        }

        TouchWrapper.SetDirty();
    }

    /// <summary>
    /// Orders objects by the world z of cachedTransform, ascending. Equal z gives 0, and List.Sort
    /// leaves the order of such objects unspecified.
    /// </summary>
    private static int Comepare(TouchableObject obj1, TouchableObject obj2)
    {
        float z1, z2;
        Vector3 pos1 = obj1.cachedTransform.position;
        z1 = pos1.z;
        Vector3 pos2 = obj2.cachedTransform.position;
        z2 = pos2.z;
        if (z1 < z2)
        {
            return -1;
        }
        else if (z1 > z2)
        {
            return 1;
        }
        return 0;
    }

    public static void Quit()
    {
        TouchWrapper.Quit();
        _touchableObjects.Clear();
        _touchWrapperDic.Clear();
    }
}
