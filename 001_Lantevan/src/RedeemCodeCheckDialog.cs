/*
 * Confirmation dialog for a redeem code: it shows a message, a fixed description, an OK button and
 * a loading circle the caller can toggle. Setup binds the OK callback and the message; OK runs the
 * callback and hides, while cancel only hides. Show and hide use the same pop-in scale and mask
 * fade as the rate dialog.
 */
using UnityEngine;
using System;

public class RedeemCodeCheckDialog : IDialog
{
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private Sprite _switcher;
    [SerializeField]
    private CommonButton _cancelButton;
    [SerializeField]
    private NativeTextSprite _message;
    [SerializeField]
    private NativeTextSprite _description;
    [SerializeField]
    private CommonButton _okButton;
    [SerializeField]
    private LoadingCircle _loadingCircle;

    void Awake()
    {
        _mask.touchableObject.SetDownEvent(delegate()
        {
            return true;
        });

        _cancelButton.touchableObject.SetClickEvent(delegate()
        {
            Hide();
        });
        // The description is a fixed English sentence rather than a StringConfig key, fitted to
        // 550 wide.
        _description.SetTextWithLimitWidth("Using this code, you can receive fantastic gifts!", 550.0f);
    }

    public void Setup(RedeemCodeCheckDialogSetting setting)
    {
        SetOKEvent(setting.OnOK);
        _message.text = setting.message;
    }

    public void ShowLoadingCircle()
    {
        _loadingCircle.Show();
    }

    public void HideLoadingCircle()
    {
        _loadingCircle.Hide();
    }

    /// <summary>
    /// Replaces the text set by Setup.
    /// </summary>
    public string message
    {
        set
        {
            _message.text = value;
        }
    }

    public void SetOKEvent(Action action)
    {
        Action _action = action;
        _okButton.touchableObject.SetClickEvent(delegate()
        {
            if (_action != null)
            {
                _action();
            }
            // Hide runs after the callback even when the callback is null.
            Hide();
        });
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);

        iTween.Stop(_switcher.gameObject);
        _switcher.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0.0f);
        iTween.ScaleTo(_switcher.gameObject, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        // OnMaskUpdate receives the animated alpha by name from iTween, and the mask reaches 0.7
        // over 0.2 s.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
    }

    private void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

    protected override void OnHide()
    {
        iTween.Stop(_switcher.gameObject);
        gameObject.SetActive(false);
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }
}

public class RedeemCodeCheckDialogSetting
{
	public System.Action OnOK;
	public string message;
}
