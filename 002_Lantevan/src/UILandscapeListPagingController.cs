/*
 * Turns horizontal drags on a UILandscapeList into one-item paging. On touch down it records the
 * item nearest x = 0, and move events drag the list directly. On touch up it picks the
 * neighbouring item as the target and enters a paging state. Update then runs a small state
 * machine: paging moves the list at a fixed speed until the remaining distance crosses zero, and
 * Focused then snaps to the nearest item through Rebound. Listeners are told when a drag starts,
 * which index got focus, and each rebound frame.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(UILandscapeList))]
public class UILandscapeListPagingController : BaseMonoBehaviour {

    public enum Status
    {
        StopPaging,
        LeftPaging,
        RightPaging,
        Rebound,
    }

    private UILandscapeList mLandscapeList;

    /// <summary>
    /// Signed speed in units per second; a positive value moves the children toward +x.
    /// </summary>
    private float mSpeed;
    /// <summary>
    /// Distance still to travel while paging. It carries the same sign as mSpeed and shrinks by
    /// each frame's step.
    /// </summary>
    private float mDistance = 0;

    /// <summary>
    /// Set once a move step exceeds mRange, so the move-start callback fires only once per touch;
    /// touch down clears it.
    /// </summary>
    private bool mbCantDrag = false;

    private Status mStatus;
    /// <summary>
    /// Offset still needed to bring the focused item to x = 0 during Rebound.
    /// </summary>
    private float mReboundGoal;

    private int mCloseIndex;
    /// <summary>
    /// True when the touch ended with the list pulled past its first or last item; Focused then
    /// rebounds at full speed instead of a tenth.
    /// </summary>
    private bool mbIntoStatus;
    /// <summary>
    /// Smallest single-event horizontal step that counts as a swipe rather than a tap.
    /// </summary>
    private float mRange = 5;

    private Action<TouchWrapper> mOnMoveStart;

    private int mTargetIndex = -1;

    private float mDefaultPagingSpeed = 2000;

    /// <summary>
    /// Item nearest x = 0 when the touch went down. OnUp pages from this item, not from whichever
    /// item is nearest at release.
    /// </summary>
    private int mBeginIndex = -1;

    /// <summary>
    /// Starts paging without a touch, from mCloseIndex. True targets the previous item and moves
    /// right; false targets the next item and moves left. The distance is the negated local x of
    /// that item, which is the offset that brings it to the centre.
    /// </summary>
    public void SetClickPaging(bool ideDecrement) {
        if (ideDecrement) {
            mSpeed = mDefaultPagingSpeed;
            mDistance = -mContainer[mCloseIndex - 1].cachedTransform.localPosition.x + 0;
            mStatus = Status.RightPaging;
        } else {
            mSpeed = -mDefaultPagingSpeed;
            mDistance = -mContainer[mCloseIndex + 1].cachedTransform.localPosition.x + 0;
            mStatus = Status.LeftPaging;
        }
    }

    private void InitDownEvent()
    {
        touchableObject.SetDownEvent((down) =>
        {
            mBeginIndex = mUILandscapeList.ClosestItemIndexToXInLocal(0);
            mbCantDrag = false;
            return false;
        });
    }

    private void InitMoveEvent() {
        touchableObject.SetMoveEvent((move) => {
            if (!mbCantDrag) {
                if (Mathf.Abs(move.CurPosition.x - move.PrePosition.x) > mRange) {
                    if (mOnMoveStart != null) {
                        mOnMoveStart(move);
                    }
                    mbCantDrag = true;
                }
            }

            // The list follows every move event, even before the swipe threshold is crossed.
            mUILandscapeList.MoveChildren(move.DeltaPosition.x);
        });
    }

    private void InitUpEvent()
    {
        touchableObject.SetUpEvent(OnUp);
    }

    /// <summary>
    /// Local x of the first item, or 0 when the list is empty. A positive value means the list has
    /// been pulled right past its first item.
    /// </summary>
    private float startPosition
    {
        get
        {
            if (mContainer.itemCount > 0) {
                return mContainer[0].cachedTransform.localPosition.x;
            } else {
                return 0;
            }
        }
    }

    /// <summary>
    /// Local x of the last item, or 0 when empty. A negative value means the list has been pulled
    /// left past its last item.
    /// </summary>
    private float endPosition
    {
        get
        {
            if (mContainer.itemCount > 0) {
                return mContainer[mContainer.itemCount - 1].cachedTransform.localPosition.x;
            } else {
                return 0;
            }
            
        }
    }

    /// <summary>
    /// Each frame moves the list by speed times frame time and takes the same amount off mDistance.
    /// Once mDistance reaches zero or changes sign, paging stops and Focused corrects any
    /// overshoot. Example: a distance of 300 at speed 2000 with 1/60 s frames takes about nine
    /// steps of 33.3 units each.
    /// </summary>
    private void Paging(bool ideDecrement) {
        if (ideDecrement) {
            if (mDistance <= 0) {
                mStatus = Status.StopPaging;
                Focused();
            } else {
                mUILandscapeList.MoveChildren(mSpeed * Time.deltaTime);
                mDistance -= mSpeed * Time.deltaTime;
            }
        } else {
            if (mDistance >= 0) {
                mStatus = Status.StopPaging;
                Focused();
            } else {
                mUILandscapeList.MoveChildren(mSpeed * Time.deltaTime);
                mDistance -= mSpeed * Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Picks the item now nearest x = 0, records it as mCloseIndex, and sets mReboundGoal to the
    /// offset that brings it to x = 0. A nonzero goal enters Rebound with a speed signed like the
    /// goal. That speed is 2000 when the touch ended past a list edge and 200 otherwise. A zero
    /// goal stops at once. The focused callback fires in every case, before the rebound has
    /// finished.
    /// </summary>
    private void Focused()
    {
        var target = mUILandscapeList.ClosestItemIndexToXInLocal(0);
        mCloseIndex = target;

        var focusedItem = mUILandscapeList.container[target];

        mReboundGoal = 0 - focusedItem.cachedTransform.localPosition.x;

        mStatus = Status.Rebound;

        if (mReboundGoal > 0) // 向右滑
        {
            if (mbIntoStatus)
            {
                mSpeed = mDefaultPagingSpeed;
            }
            else
            {
                mSpeed = mDefaultPagingSpeed / 10;
            }
        }
        else if (mReboundGoal < 0) // 向左滑
        {
            if (mbIntoStatus)
            {
                mSpeed = -mDefaultPagingSpeed;
            }
            else
            {
                mSpeed = -mDefaultPagingSpeed / 10;
            }
        }
        else
        {
            mStatus = Status.StopPaging;
        }

        if (mOnFocused != null) {
            mOnFocused(target);
        }
    }

    private Action<int> mOnFocused;

    public int closeIndex {
        get {
            return mCloseIndex;
        }
    }


    private Action mOnReboundUpdate;

    /// <summary>
    /// Stops when this frame's step would flip the sign of the remaining goal, and then moves by
    /// exactly the remainder so the item lands at x = 0. Example: a goal of 10 and a step of 33.3
    /// give (10 − 33.3) × 10 &lt; 0, so the list moves 10 and stops.
    /// </summary>
    private void OnReboundUpdate() {
        if ((mReboundGoal - Time.deltaTime * mSpeed) * mReboundGoal < 0) {
            mUILandscapeList.MoveChildren(mReboundGoal);
            mStatus = Status.StopPaging;
            // Sets IsTouchDown back to true, the reverse of what OnUp does when it starts paging.
            touchableObject.IsTouchDown = true;
        } else {
            mUILandscapeList.MoveChildren(Time.deltaTime * mSpeed);
            mReboundGoal -= Time.deltaTime * mSpeed;
        }
        if (mOnReboundUpdate != null) {
            mOnReboundUpdate();
        }
    }

    public event Action<TouchWrapper> delegateOnMoveStart
    {
        add
        {
            mOnMoveStart += value;
        }
        remove
        {
            mOnMoveStart -= value;
        }
    }

    public event Action<int> delegateOnFocused
    {
        add
        {
            mOnFocused += value;
        }
        remove
        {
            mOnFocused -= value;
        }
    }

    public event Action delegateOnReboundUpdate
    {
        add
        {
            mOnReboundUpdate += value;
        }
        remove
        {
            mOnReboundUpdate -= value;
        }
    }

    private void Awake()
    {
        InitDownEvent();
        InitMoveEvent();
        InitUpEvent();
    }

    public UILandscapeList mUILandscapeList {
        get {
            if (mLandscapeList == null) {
                mLandscapeList = GetComponent<UILandscapeList>();
            }
            return mLandscapeList;
        }
    }

    public UIContainer mContainer {
        get {
            return mUILandscapeList.container;
        }
    }

    /// <summary>
    /// Only the two paging states and Rebound do work here; StopPaging leaves the list where it is.
    /// </summary>
    private void Update()
    {
        switch(mStatus)
        {
            case Status.RightPaging:
            Paging(true);
                break;
            case Status.LeftPaging:
            Paging(false);
                break;
            case Status.Rebound:
            OnReboundUpdate();
                break;
        }
    }

    /// <summary>
    /// Looks only at the last move step before release. If that step exceeds mRange, a rightward
    /// flick targets mBeginIndex − 1 and a leftward flick targets mBeginIndex + 1. A target outside
    /// the container stops instead. Example: begin index 2 and a right flick page toward item 1.
    /// </summary>
    void OnUp(TouchWrapper up)
    {
        if (Mathf.Abs(up.CurPosition.x - up.PrePosition.x) > mRange)
        {
            if (up.CurPosition.x - up.PrePosition.x > 0)
            {
                mTargetIndex = mBeginIndex - 1;
                if (mTargetIndex >= 0 && mTargetIndex < mContainer.itemCount)
                {
                    mStatus = Status.RightPaging;
                    mSpeed = mDefaultPagingSpeed;
                    mDistance = -mContainer[mTargetIndex].cachedTransform.localPosition.x;
                    touchableObject.IsTouchDown = false;
                }
                else
                {
                    mStatus = Status.StopPaging;
                }
            }
            else
            {
                mTargetIndex = mBeginIndex + 1;
                if (mTargetIndex >= 0 && mTargetIndex < mContainer.itemCount)
                {
                    mStatus = Status.LeftPaging;
                    mSpeed = -mDefaultPagingSpeed;
                    mDistance = -mContainer[mTargetIndex].cachedTransform.localPosition.x;
                    touchableObject.IsTouchDown = false;
                }
                else
                {
                    mStatus = Status.StopPaging;
                }
            }
        }
        else
        {
            mStatus = Status.StopPaging;
        }

        // If the list is pulled past either end, Focused runs at full speed and replaces any
        // paging state set above. Otherwise Focused runs only when nothing is paging, so a slow
        // release snaps to the nearest item.
        if (startPosition > 0) 
        {
           mbIntoStatus = true;
           Focused();
        } 
        else if (endPosition < 0) 
        {
            mbIntoStatus = true;
            mSpeed = mDefaultPagingSpeed;
            Focused();
        } 
        else
        {
            mbIntoStatus = false;
            if (mStatus == Status.StopPaging)
            {
                Focused();
            }
        }
    }
}
