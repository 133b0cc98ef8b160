/*
 * Boot-time loading screen that shows progress as a whole-number percentage, a spinning circle and
 * a feedback button that opens email. Finishing the load and clicking the received-feedback sprite
 * both run Touch, which clears the flag read through Tracked and sets AbleToTouch.
 */
using UnityEngine;
using System;

public class BootstrapLoading : BaseLoading
{

    [SerializeField]
    private NativeTextSprite _loginInfoFtext;
    [SerializeField]
    private NativeTextSprite _progressFtext;

    [SerializeField]
    private LoadingCircle _loadingCircle;

    [SerializeField]
    private Sprite _receivedFeedback;

    [SerializeField]
    private TouchableObject _feeBackButton;

    protected override void OnAwake()
    {
        // The down handler returns true, and the click runs Touch, the same reset OnDone performs.
        _receivedFeedback.touchableObject.SetDownEvent(
            delegate()
            {
                return true;
            });
        _receivedFeedback.touchableObject.SetClickEvent(delegate()
        {
            Touch();
        });
        // The percent text starts hidden; LoadingProgress still writes to it while it is hidden.
        ShowLoadingProgress = false;

        SetFeedBackEvent(delegate
        {
            SettingController.OpenEmail();
        });
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        _loadingCircle.Show();
    }

    protected override void OnProcessUpdate(float progress)
    {
        LoadingProgress = progress;
    }

    protected override void OnHide()
    {
        gameObject.SetActive(false);
    }

    protected override void OnDone()
    {
        Touch();
    }

    public bool ShowLoadingProgress
    {
        set
        {
            // Both text setters do nothing when their field is unassigned.
            if (_progressFtext != null)
            {
                _progressFtext.gameObject.SetActive(value);
            }
        }
    }

    public float LoadingProgress
    {
        set
        {
            if (_progressFtext != null)
            {
                // The value is truncated, not rounded: 0.456 gives (int)45.6 = 45, shown as "45%",
                // and 1.0 shows "100%".
                _progressFtext.text = (int)(value * 100) + "%";
            }
        }
    }

    private void Touch()
    {
        _loginToucheded = false;
        _ableToTouch = true;
    }

    private bool _ableToTouch = true;
    public bool AbleToTouch
    {
        get
        {
            return _ableToTouch;
        }
        
    }

    private bool _loginToucheded = false;
    public bool Tracked
    {
        get
        {
            return _loginToucheded;
        }
    }

    public string LoginInfoText
    {
        set 
        {
            if (_loginInfoFtext != null)
            {
                _loginInfoFtext.text = value;
            }
        }
    }

    public void SetFeedBackEvent(Action action)
    {
        // The null check runs at click time, so passing null leaves the button clicking to no
        // effect.
        var _action = action;
        _feeBackButton.SetClickEvent(delegate()
        {
            if (_action != null)
                _action();
        });
    }
}
