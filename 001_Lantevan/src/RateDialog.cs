/*
 * Rating prompt with three buttons whose callbacks come from a RateDialogSetting; each button runs
 * its callback, if one is set, and then hides the dialog. OnShow pops the panel in from zero scale
 * while fading the mask up, and OnHide stops that tween and deactivates the object.
 */
using UnityEngine;
using System;

public class RateDialog : IDialog
{
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private Sprite _switcher;
    [SerializeField]
    private CommonButton _changedButton;
    [SerializeField]
    private CommonButton _waterDrop;
    [SerializeField]
    private CommonButton _waitChangedButton;
    [SerializeField]
    private NativeTextSprite _context;

    void Awake()
    {
        _mask.touchableObject.SetDownEvent(delegate()
        {
            return true;
        });
        _context.SetTextWithLimitWidth(StringConfig.GetString("RateDescribe"),275.0f);
    }

    /// <summary>
    /// The captured action may be null; the dialog hides either way.
    /// </summary>
    private void SetRateEvent(Action action)
    {
        _changedButton.touchableObject.SetClickEvent(delegate()
        {
            if (action != null)
            {
                action();
            }
                Hide();
        });    
    }

    private void SetLaterEvent(Action action)
    {
        _waterDrop.touchableObject.SetClickEvent(delegate()
            {
                if (action != null)
                {
                    action();
                }
                Hide();
            });
    }

    private void SetNoEvent(Action action)
    {
        _waitChangedButton.touchableObject.SetClickEvent(delegate()
            {
                if (action != null)
                {
                    action();
                }
                Hide();
            });
    }

    public void Setup(RateDialogSetting setting)
    {
        SetRateEvent(setting.OnRate);
        SetLaterEvent(setting.OnLater);
        SetNoEvent(setting.OnNo);
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);

        // Stopping any running tween first lets a quick re-show start cleanly from zero scale
        // instead of competing with a tween still in progress.
        iTween.Stop(_switcher.gameObject);
        _switcher.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0.0f);
        iTween.ScaleTo(_switcher.gameObject, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        // iTween calls OnMaskUpdate by name each frame with an alpha from 0 to 0.7 over 0.2 s, so
        // renaming that method breaks the fade.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
    }

    private void OnMaskUpdate(float alpha)
    {
        _mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
    }

    protected override void OnHide()
    {
        // Stops the pop-in tween in case the dialog is hidden mid-animation.
        iTween.Stop(_switcher.gameObject);
        gameObject.SetActive(false);
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }
}

public class RateDialogSetting
{
    public Action OnRate;
    public Action OnLater;
    public Action OnNo;
}
