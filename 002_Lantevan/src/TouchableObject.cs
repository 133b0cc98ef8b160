/*
 * Marks a rectangular area that can receive touches. Each frame, an enabled object registers
 * itself with TouchManager for every touch that begins inside its bounds. TouchManager then drives
 * its handlers through that finger's press, moves and release. Bounds come from the required
 * Rectangle component, or from a custom rect offset by position2D, and an optional clip rect can
 * narrow them. SetDownEvent fills OnUpHandler, and SetUpEvent fills OnDownHandler.
 */
using System;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(Rectangle))]
public class TouchableObject : BaseMonoBehaviour
{
    public bool touchableBoundsIsCustomed = false;
    //custom touchableBounds
    public Rect touchableBoundsRect;

    //The clip rect
    public bool isClipBoundsEnable = false;

    public Rect clipBoundsRect;

    public bool IsTouchEnable = true;

    //notify Up when move out
   
    public bool NeedNotifyUpWhenMoveOut = true;

    internal bool IsTouchDown = false;

    internal Func<TouchWrapper, bool> OnUpHandler;

    internal Func<TouchWrapper, bool> OnMoveHandler;

    internal int FingerId = -1;

    internal Func<TouchWrapper, bool> OnDownHandler;

    internal Func<TouchWrapper, bool> OnClickHandler;

    public Rect TouchableBounds
    {
        get
        {
            // The custom rect is relative to position2D; for example, position2D (10, 5) and rect
            // (-2, -1, 4, 2) give Rect(8, 4, 4, 2).
            if (touchableBoundsIsCustomed)
            {
                Vector2 offset = position2D;
            
                return new Rect(offset.x + touchableBoundsRect.x,
                                 position2D.y + touchableBoundsRect.y,
                                 touchableBoundsRect.width, touchableBoundsRect.height);
            }
            else
            {
                return rectangle.worldRect;
            }
        }
    }

    public bool Contains(Vector2 worldPosition)
    {
        // A point outside an enabled clip rect is rejected even when it lies inside the bounds.
        if (isClipBoundsEnable && clipBoundsRect.Contains(worldPosition) == false)
        {
            return false;
        }
        return TouchableBounds.Contains(worldPosition);
    }

    public void EnableClipBoundsAndSetTo(Rect rect)
    {
        isClipBoundsEnable = true;
        clipBoundsRect = rect;
    }

    public void DisableClipBounds()
    {
        isClipBoundsEnable = false;
    }

    public void NotifyUp(TouchWrapper wrapper)
    {
        // The guard makes repeated calls do nothing, so the up handler runs once per press and
        // FingerId returns to -1.
        if (!IsTouchDown)
        {
            return;
        }
        IsTouchDown = false;

        if (OnDownHandler!=null)
        {
            OnDownHandler(wrapper);
        }
        FingerId = -1;
    }

    public bool IsTouchHolding
    {
        get { return IsTouchDown; }
    }

   

    #region set event handler

    /// <summary>
    /// TouchManager runs this on press, in ascending z order. A true result stops objects behind it
    /// from receiving the press, and the overloads without a bool always return true.
    /// </summary>
    public void SetDownEvent(Action handler)
    {
        OnUpHandler = w => { handler(); return true; };
    }

    public void SetDownEvent(Func<bool> handler)
    {
        OnUpHandler = w => { return handler(); };
    }

    public void SetDownEvent(Action<TouchWrapper> handler)
    {
        OnUpHandler = w => { handler(w); return true; };
    }

    public void SetDownEvent(Func<TouchWrapper, bool> handler)
    {
        OnUpHandler = w => { return handler(w); };
    }

    /// <summary>
    /// NotifyUp runs this on release, or when the finger leaves the bounds.
    /// </summary>
    public void SetUpEvent(Action handler)
    {
        OnDownHandler = w => { handler(); return true; };
    }

    public void SetUpEvent(Action<TouchWrapper> handler)
    {
        OnDownHandler = w => { handler(w); return true; };
    }

    /// <summary>
    /// Runs only on release while the object is still down, after the up handler.
    /// </summary>
    public void SetClickEvent(Action handler)
    {
        OnClickHandler = w => { handler(); return true; };
    }

    public void SetClickEvent(Action<TouchWrapper> handler)
    {
        OnClickHandler = w => { handler(w); return true; };
    }

    /// <summary>
    /// TouchManager ignores the move handler's return value.
    /// </summary>
    public void SetMoveEvent(Action handler)
    {
        OnMoveHandler = w => { handler(); return true; };
    }

    public void SetMoveEvent(Action<TouchWrapper> handler)
    {
        OnMoveHandler = w => { handler(w); return true; };
    }
    #endregion

    void Update()
    {
        if (!IsTouchEnable)
        {
            return;
        }

        // Uses the same cached world positions as TouchManager within a frame.
        TouchWrapper.Update();
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.touches[i].phase == TouchPhase.Began)
            {
                Vector2 worldPos = TouchWrapper.GetTouchPositionByIndex(i);
                if (this.Contains(worldPos))
                {
                    TouchManager.AddTouchableObject(Input.touches[i].fingerId, this);
                }
            }
        }
    }
}
