/*
 * A modal dialog with OK and Later buttons and two price badges, one for gold and one for
 * Facebook. Setup binds both buttons and lays out the badges. OnShow pops the panel in from zero
 * scale while OnMaskUpdate fades the backdrop to 70% black, and OnHide stops the panel tween and
 * deactivates the object.
 */
using UnityEngine;
using System;

public class FacebookLoginEnsureDialog : IDialog
{
    [SerializeField]
    private RGBARectangle _rectMask; //背景遮盖矩形
    [SerializeField]
    private Sprite _mainContainer; //主容器
    [SerializeField]
    private CommonButton _laterButton; //以后按钮
    [SerializeField]
    private CommonButton _okButton; //确定按钮
    [SerializeField]
    private Sprite _goldPurchaseContainerGold; //金钱购买容器钻石
    [SerializeField]
    private NativeTextSprite _priceInGold; //金钱购买钻石数
    [SerializeField]
    private Sprite _goldPurchaseContainerFacebook; //金钱购买容器Facebook
    [SerializeField]
    private NativeTextSprite _priceInFacebook; //金钱购买Facebook
    [SerializeField]
    private NativeRichText _describe;

    private void Awake()
    {
        // Presses on the mask only return true; unlike Later, they never hide the dialog.
        _rectMask.touchableObject.SetDownEvent(() => { return true; });

        _describe.SetRichTextWidthLimitWidth(
            StringConfig.GetString("FacebookDescribe"), 400);
    }

    /// <summary>
    /// 设置显示
    /// </summary>
    public void Setup(FacebookLoginEnsureDialogSetting setting)
    {
        SetOKEvent(setting.OkEvent);
        SetLaterEvent(setting.NoEvent);
        SetPrice(setting.PriceInGold, setting.PriceInFacebook);
    }

    /// <summary>
    /// 设置回调
    /// </summary>
    public void SetOKEvent(Action onOkEvent)
    {
        //主动连接Facebook的回调
        Action OnLink = onOkEvent;
        // OK runs the callback but does not hide the dialog, so the callback must close it if
        // needed.
        _okButton.touchableObject.SetClickEvent(() =>
        {
            if (OnLink != null)
            {
                OnLink();
            }
        });
    }

    /// <summary>
    /// 设置回调
    /// </summary>
    public void SetLaterEvent(Action onLaterEvent)
    {
        //等会再提示回调
        Action OnLater = onLaterEvent;
        _laterButton.touchableObject.SetClickEvent(() =>
        {
            if (OnLater != null)
            {
                OnLater();
            }
            // Later always hides the dialog after its callback, even when no callback was set.
            Hide();
        });
    }

    /// <summary>
    /// 设置金钱购买的价格
    /// </summary>
    private void SetPrice(int priceInGold, int priceInFacebook)
    {
        // Each badge is shown only for a price above zero.
        _goldPurchaseContainerGold.gameObject.SetActive(priceInGold > 0);
        _goldPurchaseContainerFacebook.gameObject.SetActive(priceInFacebook > 0);

        // With a gold price, the badges sit side by side at x -60 and 65. Without one, the gold
        // badge is hidden and the Facebook badge moves to -60; e.g. gold 0 and Facebook 5 shows a
        // single badge reading 5 at -60.
        if (priceInGold > 0)
        {
            _goldPurchaseContainerGold.transform.localPosition = new Vector3(-60, 0, -1);
            _goldPurchaseContainerFacebook.transform.localPosition = new Vector3(65, 0, -1);
        }
        else
        {
            _goldPurchaseContainerGold.transform.localPosition = new Vector3(-60, 0, -1);
            _goldPurchaseContainerFacebook.transform.localPosition = new Vector3(-60, 0, -1);
        }

        _priceInGold.text = priceInGold.ToString();
        _priceInFacebook.text = priceInFacebook.ToString();
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(_mainContainer.gameObject);
        _mainContainer.transform.localScale = new Vector3(0f, 0f, 1f);
        _rectMask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
        //动画
        iTween.ScaleTo(_mainContainer.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        // iTween finds the update handler by the name "OnMaskUpdate" on this object, so renaming
        // that method stops the fade. Alpha goes from 0 to 0.7 over 0.2 s, matching the scale
        // tween.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
    }

    private void OnMaskUpdate(float value)
    {
        _rectMask.meshWrapper.Color = new Color(0f, 0f, 0f, value);
    }

    protected override void OnHide()
    {
        // Returns early when either object already compares equal to null, such as during
        // destruction.
        if (_mainContainer == null || gameObject == null)
        {
            return;
        }

        iTween.Stop(_mainContainer.gameObject);
        gameObject.SetActive(false);
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }
}
