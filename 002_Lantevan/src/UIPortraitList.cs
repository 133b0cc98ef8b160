/*
 * Stacks the items of the attached UIContainer top to bottom under a generated child named
 * "Assembly", and scrolls them by moving that child. Adding or removing an item reparents it to
 * that child and re-runs the layout. The layout also records whether the stack reaches below the
 * rectangle's bottom edge. The out-height getters and progress turn the child's position into a
 * scroll fraction between 0 and 1; setting progress scrolls by the matching distance.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(UIContainer))]
public class UIPortraitList : BaseMonoBehaviour {

    private UIContainer mContainer;
    private GameObject mRoot;

    private bool mbOutOfTop;

    /// <summary>
    /// The add and remove callbacks are attached only on the first access, because mContainer is
    /// null only then.
    /// </summary>
    public UIContainer mLayoutContainer
    {
        get
        {
            if (mContainer == null)
            {
                mContainer = GetComponent<UIContainer>();
                mContainer.delegateOnChildAdded += (child) =>
                {
                    child.cachedTransform.parent = root.transform;

                    Layout();
                };
                mContainer.delegateOnChildRemoved += (child) => { 
                    child.cachedTransform.parent = root.transform;

                    DetecIfRemoveAll();

                    Layout();
                };
            }
            return mContainer;
        }
    }

    void Awake()
    {
        Layout();
    }

    /// <summary>
    /// Created on first access at the list's origin. Any items already in the container move under
    /// it, so scrolling the root moves them all together.
    /// </summary>
    private GameObject root
    {
        get
        {
            if (mRoot == null)
            {
                mRoot = new GameObject("Assembly");
                mRoot.transform.parent = cachedTransform;
                mRoot.transform.localPosition = Vector3.zero;
                for (int i = 0; i < mLayoutContainer.itemCount; i++)
                {
                    mLayoutContainer[i].cachedTransform.parent = mRoot.transform;
                }
            }
            return mRoot;
        }
    }

    /// <summary>
    /// Starts half the rectangle's height above the origin and walks down. Each item's centre sits
    /// half its height below the running edge, and the edge then drops by the other half. Example:
    /// a height of 400 with items 100 and 60 tall puts the centres at y 150 and 70, and the stack
    /// ends at 40.
    /// </summary>
    public void Layout()
    {
        var pos = new Vector2(0, rectangle.worldRect.height / 2); // 自动求起点

        for (int i = 0; i < mLayoutContainer.itemCount; i++)
        {
            pos.y += -mLayoutContainer[i].vectorSize.y / 2;
            mLayoutContainer[i].gameObject.SetLocalPosition(pos);
            pos.y += -mLayoutContainer[i].vectorSize.y / 2;
        }

        mbOutOfTop = root.transform.position.y + pos.y < rectangle.worldRect.yMin;
    }

    public void MoveChildren(float distance)
    {
        // Does nothing when the list is empty, so the root stays at zero as DetecIfRemoveAll left
        // it.
        if (mLayoutContainer.itemCount > 0)
        {
            root.Move(0, distance);
        }
    }

    public void MoveItemTo(int index, int targetIndex)
    {
        mLayoutContainer.MoveItemTo(index, targetIndex);
        Layout();
    }

    public bool MoveItemTo(UIContainerItem item, int targetIndex)
    {
        int index = IndexOf(item);
        if (index < 0)
        {
            return false;
        }

        MoveItemTo(index, targetIndex);
        return true;
    }

    public int IndexOf(UIContainerItem item)
    {
        return mLayoutContainer.IndexOf(item);
    }

    /// <summary>
    /// How far the first item's top edge sits above the rectangle's top edge. A negative value
    /// means the stack has been pulled down and a gap shows at the top.
    /// </summary>
    public float retriveBottomOutHeight {
        
        get {
            if (mLayoutContainer.itemCount == 0)
            {
                return 0;
            }

            var container = rectangle.worldRect;

            float top = mLayoutContainer[0].worldRect.yMax;

            return top - container.yMax;
        }
    }

    public bool isOutOfTop {
        get {
            return mbOutOfTop;
        }
    }

    /// <summary>
    /// How far the last item's bottom edge sits above the rectangle's bottom edge. A positive value
    /// means a gap shows below the stack.
    /// </summary>
    public float retriveTopOutHeight {
        
        get {
            if (mLayoutContainer.itemCount == 0)
            {
                return 0;
            }

            var container = rectangle.worldRect;

            float bottom = mLayoutContainer[mLayoutContainer.itemCount - 1].worldRect.yMin;

            return bottom - container.yMin;
        }
    }

    /// <summary>
    /// The fraction is the top's scrolled-out distance divided by the whole overflow (top out minus
    /// bottom out). Example: 150 out at the top and −50 at the bottom give 150 / 200 = 0.75. It
    /// returns 0 when the stack does not reach below the bottom edge, when a gap shows at the top,
    /// or when the overflow is under one unit. It is clamped to 1.
    /// </summary>
    public float progress {

        get
        {
            if (!isOutOfTop)
            {
                return 0;
            }

            var outBottomDistance = retriveBottomOutHeight;
            var outTopDistance = retriveTopOutHeight;

            if (outBottomDistance < 0)
            {
                return 0;
            }

            var height = outBottomDistance - outTopDistance;

            if (height < 1)
            {
                return 0;
            }

            if (outBottomDistance / height > 1)
            {
                return 1;
            }

            return outBottomDistance / height;
        }
        // Moves by the change in progress times the scrollable overflow, which is the stack's
        // height minus the rectangle's height. Example: going from 0.75 to 1 on a 200-unit
        // overflow moves the stack up 50 units.
        set
        {
            if (mLayoutContainer.itemCount == 0)
            {
                return;
            }
            var bottom = mLayoutContainer[0].worldRect.yMax;

            
            if (!isOutOfTop)
            {
                return;
            }

            var delta = value - progress;

            var top = mLayoutContainer[mLayoutContainer.itemCount - 1].worldRect.yMin;

            var height = bottom - top - rectangle.worldRect.height;

            MoveChildren(height * delta);

        }
    }

    /// <summary>
    /// Once the list is empty, the root returns to zero, so new items start unscrolled.
    /// </summary>
    private void DetecIfRemoveAll() {
        if (mLayoutContainer.itemCount <= 0) {
            root.transform.localPosition = Vector3.zero;
        }
    }

}
