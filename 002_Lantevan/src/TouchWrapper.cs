/*
 * Holds the start, previous and current positions of one finger, plus a static cache of touch
 * positions converted to world coordinates. The cache is keyed by index in Input.touches, not by
 * finger id. It is rebuilt only when dirty. Update fills it, and SetDirty, called at the end of
 * TouchManager.DispatchEvent, marks it stale. So TouchableObject.Update and DispatchEvent read the
 * same values within a frame.
 */
using System.Collections.Generic;
using UnityEngine;


public class TouchWrapper
{
    private Vector2 _startPosition;
    private Vector2 _prePosition;
    private Vector2 _curPosition;
    private int      _fingerId;
    private static Dictionary<int, Vector2> worldPositionCache = new Dictionary<int, Vector2>();
    private static bool needUpdateTouchInfo = true;

    public TouchWrapper(int fingerId)
    {
        this._fingerId = fingerId;
    }

    public int FingerId
    {
        get { return _fingerId; }
    }

    public Vector2 StartPosition
    {
        get { return _startPosition; }
        set { _startPosition = value; }
    }

    public Vector2 PrePosition
    {
        get { return _prePosition; }
        set { _prePosition = value; }
    }

    /// <summary>
    /// Movement since PrePosition; for example, pre (1, 2) and cur (4, 6) give (3, 4).
    /// </summary>
    public Vector2 DeltaPosition
    {
        get { return _curPosition - _prePosition; }
    }

    public Vector2 CurPosition
    {
        get { return _curPosition; }
        set { _curPosition = value; }
    }

    public static void Update()
    {
        if (needUpdateTouchInfo)
        {
            //caculate touch position
            for (int i = 0; i < Input.touchCount; i++)
            {
                Vector3 _screenPosition = Input.touches[i].position;
                // The screen position, with z set to 0, goes to the Camera2D singleton's camera,
                // and only x and y of the result are kept.
                _screenPosition.z = 0;
                Vector3 worldPos = (SingletonMonoBehaviour<Camera2D>.Instance).camera.ScreenToWorldPoint(_screenPosition);
                if (!worldPositionCache.ContainsKey(i))
                {
                    worldPositionCache.Add(i, new Vector2(worldPos.x, worldPos.y));
                }
                else
                {
                    worldPositionCache[i] = new Vector2(worldPos.x, worldPos.y);
                }
            }

            needUpdateTouchInfo = false;
        }
    }

    public static Vector2 GetTouchPositionByIndex(int index)
    {
        // The dictionary indexer throws for an index that was never filled. Entries above the
        // current touch count keep their older values.
        return worldPositionCache[index];
    }

    public static void SetDirty()
    {
        needUpdateTouchInfo = true;
    }

    public static int TouchCount
    {
        get { return Input.touchCount; }
    }

    public static void Quit()
    {
        needUpdateTouchInfo = true;
        worldPositionCache.Clear();
    }
}
