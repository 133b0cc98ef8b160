/*
 * A fixed first-purchase notice. Its text comes from StringConfig at Awake, the mask sits at 70%
 * alpha with no fade, and OK simply hides the dialog.
 */
using UnityEngine;

/// <summary>
/// 首次充值对话框
/// </summary>
public class FirstPurchaseDialog : IDialog
{
    [SerializeField]
    private NativeTextSprite _txtDescribe; //描述
    [SerializeField]
    private CommonButton _okButton; //确定按钮
    [SerializeField]
    private RGBARectangle _rectMask; //背景矩形

    private void Awake()
    {
        _okButton.touchableObject.SetClickEvent(() => { Hide(); });

        Describe = StringConfig.GetString("DialogFirstPurchaseDes");

        _rectMask.touchableObject.SetDownEvent(() => { return true; });
        _rectMask.meshWrapper.alpha = 0.7f;
    }

    /// <summary>
    /// 奖励信息
    /// </summary>
    public string Describe
    {
        set 
        {
            // The text is limited to a width of 400.
            _txtDescribe.SetTextWithLimitWidth(value, 400);
        }
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
    }

    protected override void OnHide()
    {
        gameObject.SetActive(false);
    }
}
