/*
 * Turns touches on the garage background into camera control and page navigation. Each down, move
 * and up is first broadcast through GarageController. Outside CameraTravel, drags orbit the camera
 * and multi-touch adjusts its field of view through garageLooker. Touch is turned off while the
 * Upgrade page is shown and back on when it is left.
 */
using UnityEngine;

[RequireComponent(typeof(TouchableObject))]
public class GarageTouch : BaseMonoBehaviour {
    public GarageLooker garageLooker;

    bool _isMoving = false;
    
    void Awake()
    {
        this.touchableObject.SetDownEvent(delegate(TouchWrapper touch)
        {
            OnDown(touch);
        });

        this.touchableObject.SetMoveEvent(delegate(TouchWrapper touch)
        {
            OnMove(touch);
        });

        this.touchableObject.SetUpEvent(delegate(TouchWrapper touch)
        {
            OnUp(touch);
        });

        GaragePageController.delegateOnPageChange += OnPageChanged;
    }

    void OnDestroy()
    {
        GaragePageController.delegateOnPageChange -= OnPageChanged;
    }

    void OnPageChanged(GaragePageController.PageType oldPage, GaragePageController.PageType newPage)
    {
        if (newPage == GaragePageController.PageType.Upgrade)
        {
            this.touchableObject.IsTouchEnable = false;
        }
        if (oldPage == GaragePageController.PageType.Upgrade)
        {
            this.touchableObject.IsTouchEnable = true;
        }
    }

    void OnDown(TouchWrapper touch)
    {
        // Cleared on each down; OnUp counts the gesture as a tap only if it never passed the move
        // threshold.
        _isMoving = false;
        
        GarageController.BroadcastTouchDown(touch);

        // Any touch ends camera travel by going back to the page pushed when it opened, such as
        // Main when the idle timer opened it.
        if (GaragePageController.CurrentPage == GaragePageController.PageType.CameraTravel)
        {
            GaragePageController.Back();
        }

        // Activity on Main restarts the idle countdown, so CameraTravel does not open during
        // interaction.
        if (GaragePageController.isMenuPage)
        {
            GaragePageController.ResetTimerCountToCameraTravel();
        }
    }

    void OnMove(TouchWrapper touch)
    {
        if (_isMoving == false)
        {
            // A squared distance over 20, about 4.5 units from the start, marks the gesture as a
            // drag until the next down.
            if ((touch.CurPosition - touch.StartPosition).sqrMagnitude > 20)
            {
                _isMoving = true;
            }
        }
        GarageController.BroadcastTouchMove(touch);

        if (GaragePageController.CurrentPage != GaragePageController.PageType.CameraTravel)
        {
            if (TouchWrapper.TouchCount > 1)
            {
                this.garageLooker.UpdateCameraFov();
            }
            else
            {
                this.garageLooker.TransformByScreenMove(touch.DeltaPosition);
            }
        }
        if (GaragePageController.isMenuPage)
        {
            GaragePageController.ResetTimerCountToCameraTravel();
        }
    }

    void OnUp(TouchWrapper touch)
    {
        GarageController.BroadcastTouchUp(touch);
        
        if (!_isMoving)
        {
            // Taps toggle between Entry and TakePhoto: Entry opens TakePhoto, and TakePhoto goes
            // back.
            if (GaragePageController.CurrentPage == GaragePageController.PageType.Entry)
            {
                GaragePageController.ToPage(GaragePageController.PageType.TakePhoto, false, null);
            }
            else if (GaragePageController.CurrentPage == GaragePageController.PageType.TakePhoto)
            {
                GaragePageController.Back();
            }
        }
    }
}
