/*
 * Drives a UIPortraitList from touch input. Touch down halts any motion, and move events drag the
 * list by each vertical delta while tracking a smoothed speed. On release the list either springs
 * back when an end sits past the view edge, or coasts. Update runs the coasting or spring-back
 * step each frame until the state returns to Stop. Every movement goes through the local
 * MoveChildren, which reports the new progress to listeners.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(UIPortraitList), typeof(TouchableObject))]
public class UIPortraitListDefaultController : BaseMonoBehaviour {

    /// <summary>
    /// While dragging, this holds a smoothed per-event delta. Release turns it into units per
    /// second.
    /// </summary>
    private float mSpeed;

    enum Status {
        Stop, // 停止状态
        UnderControl, // 受控制状态
        AutoMove, // 自动移动状态
        BackMove, // 回弹状态
    }

    private Status mStatus;
    private UIPortraitList mPortraitList;

    private Action<TouchWrapper> mOnMoveStart;
    private Action<float> mOnProgressChange;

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

    public event Action<float> delegateOnProgressChange
    {
        add
        {
            mOnProgressChange += value;
        }
        remove
        {
            mOnProgressChange -= value;
        }
    }

    void Awake()
    {
        InitDownEvent();
        InitMoveEvent();
        InitUpEvent();
    }

    public UIPortraitList mUIPortraitList
    {
        get
        {
            if (mPortraitList == null)
            {
                mPortraitList = GetComponent<UIPortraitList>();
            }
            return mPortraitList;
        }
    }

    public UIContainer mContainer
    {
        get
        {
            return mUIPortraitList.mLayoutContainer;
        }
    }

    void InitDownEvent()
    {
        touchableObject.SetDownEvent(() =>
        {
            mSpeed = 0;
            mStatus = Status.Stop;
            return false;
        });
    }

    void MoveChildren(float distance) {
        mUIPortraitList.MoveChildren(distance);
        if (mOnProgressChange != null) {
            mOnProgressChange(mUIPortraitList.progress);
        }
    }

    void InitMoveEvent()
    {
        touchableObject.SetMoveEvent((move) =>
        {
            if (mStatus == Status.Stop)
            {
                // The first move step larger than 5 units switches to UnderControl and fires the
                // move-start callback once. Until then the list still follows the finger.
                if (Mathf.Abs(move.CurPosition.y - move.PrePosition.y) > 5)
                {
                    mStatus = Status.UnderControl;
                    if (mOnMoveStart != null)
                    {
                        mOnMoveStart(move);
                    }
                }

            }

            MoveChildren(move.DeltaPosition.y);

            // Running average of the move deltas: each event keeps half the old value and adds
            // half the new delta. Example: deltas of 10, 10, 10 starting from 0 give 5, 7.5, 8.75.
            mSpeed = (mSpeed + move.DeltaPosition.y) / 2;
        });
    }

    void InitUpEvent()
    {
        touchableObject.SetUpEvent(() =>
        {
            // Checks in order. If the content does not overflow, or a gap shows at the top, it
            // springs back by that gap. Otherwise a gap below springs back by its size. Otherwise
            // the list coasts. A spring speed of five times the gap per second closes the gap in
            // about 0.2 s.
            var top = mUIPortraitList.retriveBottomOutHeight;
            var isOut = mUIPortraitList.isOutOfTop;

            if (!isOut || top < 0)
            {
                mSpeed = -top * 5;
                mStatus = Status.BackMove;
                return;
            }

            var bottom = mUIPortraitList.retriveTopOutHeight;

            if (bottom > 0)
            {
                mSpeed = -bottom * 5;
                mStatus = Status.BackMove;
                return;
            }

            // Scales the smoothed per-event delta into a coasting speed; a delta of 8 starts
            // coasting at 320 units per second.
            mSpeed *= 40;
            mStatus = Status.AutoMove;
        });
    }

    /// <summary>
    /// Takes one frame's step, then checks whether the edge it is moving toward has reached or
    /// passed the view edge. If it has, it moves back by the overshoot so that edge lines up
    /// exactly, and stops.
    /// </summary>
    void OnBackMove()
    {
        MoveChildren(mSpeed * Time.deltaTime);
        if (mSpeed > 0)
        {
            var top = mUIPortraitList.retriveBottomOutHeight;
            if (top >= 0)
            {
                MoveChildren(-top);
                mStatus = Status.Stop;
            }
        }
        else if (mSpeed < 0)
        {
            var bottom = mUIPortraitList.retriveBottomOutHeight;
            if (bottom < 0)
            {
                MoveChildren(-bottom);
                mStatus = Status.Stop;
            }

            var isOut = mUIPortraitList.retriveTopOutHeight;
            if (isOut <= 0)
            {
                MoveChildren(-isOut);
                mStatus = Status.Stop;
            }

        }
    }



    /// <summary>
    /// Moves by the current speed, then slows it by 300 units per second, clamping at zero so the
    /// sign never flips. Example: 320 stops after a little over one second. If coasting carries an
    /// end past the view edge, the list snaps back by the gap and stops.
    /// </summary>
    void OnAutoMove()
    {
        float speed = Time.deltaTime * 300;
        MoveChildren(mSpeed * Time.deltaTime);
        if (mSpeed > 0)
        {
            if (mSpeed - speed < 0)
            {
                mSpeed = 0;
            }
            else
            {
                mSpeed -= speed;
            }
        }
        else if (mSpeed < 0)
        {
            if (mSpeed + speed > 0)
            {
                mSpeed = 0;
            }
            else
            {
                mSpeed += speed;
            }

        }

        if (mContainer.itemCount > 0)
        {
            var top = mUIPortraitList.retriveBottomOutHeight;
            var bottom = mUIPortraitList.retriveTopOutHeight;

            if (top < 0 || !mUIPortraitList.isOutOfTop)
            {
                MoveChildren(-top);
                mStatus = Status.Stop;
            }
            else if (bottom > 0)
            {
                MoveChildren(-bottom);
                mStatus = Status.Stop;
            }
        }

        if (mSpeed == 0)
        {
            mStatus = Status.Stop;
        }
    }

    /// <summary>
    /// Stop and UnderControl do nothing here; in those states the list moves only from move events.
    /// </summary>
    void Update()
    {
        switch (mStatus)
        {
            case Status.AutoMove:
                OnAutoMove();
                break;
            case Status.BackMove:
                OnBackMove();
                break;
        }
    }

}
