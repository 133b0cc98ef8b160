/*
 * A reward modal: Setup shows the gold amount and binds the receive button, which runs the reward
 * callback and then hides the dialog. OnShow pops the panel in from zero scale over 0.2 s.
 * Meanwhile the backdrop fades to 70% black through OnMaskUpdate, which iTween calls by name.
 */
using UnityEngine;
using System;

/// <summary>
/// 荣誉奖励。
/// </summary>
public class GloryBonusDialog : IDialog
{
    [SerializeField]
    private RGBARectangle _rectMask; //背景遮盖矩形
    [SerializeField]
    private Sprite _mainContainer; //主容器
    [SerializeField]
    private NativeTextSprite _txtTitle; //标题
    [SerializeField]
    private NativeTextSprite _gold; //奖励数：金钱数目
    [SerializeField]
    private CommonButton _receieveButton; //领取奖励按钮

    private void Awake()
    {
        // Presses on the mask only return true.
        _rectMask.touchableObject.SetDownEvent(() => { return true; });
        // The title text is fixed at Awake and limited to a width of 500.
        _txtTitle.SetTextWithLimitWidth(StringConfig.GetString("TextBuyAllCar"),500);
    }

    /// <summary>
    /// 设置荣誉奖励。
    /// </summary>
    public void Setup(GloryBonusDialogSetting setting)
    {
        _gold.text = setting.AwardGold.ToString();
        SetRewardEvent(setting.Event);
    }

    /// <summary>
    /// 设置回调
    /// </summary>
    public void SetRewardEvent(Action awardEvent)
    {
        Action OnReceive = awardEvent;
        // Hide runs after the callback even when no callback was set, so the dialog closes on
        // every press.
        _receieveButton.touchableObject.SetClickEvent(() =>
        {
            if (OnReceive != null)
            {
                OnReceive();
            }

            Hide();
        });
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(_mainContainer.gameObject);
        _mainContainer.transform.localScale = new Vector3(0f, 0f, 1f);
        _rectMask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
        //动画
        iTween.ScaleTo(_mainContainer.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
    }

    private void OnMaskUpdate(float value)
    {
        _rectMask.meshWrapper.Color = new Color(0f, 0f, 0f, value);
    }

    protected override void OnHide()
    {
        iTween.Stop(_mainContainer.gameObject);
        gameObject.SetActive(false);
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }
}
