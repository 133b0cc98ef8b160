/*
 * A cached message dialog for long rich text, with a title image and one or two buttons. Setup
 * copies a LongMessageDialogSetting into the widgets, binds both buttons and places them. Each
 * button runs its callback and then hides the dialog when IsClearModels is true. OnHide
 * deactivates the dialog and runs OnClose each time it is called.
 */
using UnityEngine;
using System;

/// <summary>
/// 带长文本的消息对话框。
/// 该类设计时，就是基于该类是单例服务器模式。
/// </summary>
public class LongMessageDialog : IDialog
{
    [SerializeField]
    private CommonButton _okButton; //确定按钮
    [SerializeField]
    private CommonButton _noButton; //否定按钮
    [SerializeField]
    private RGBARectangle _rectMask; //背景遮盖矩形
    [SerializeField]
    private Sprite _mainContainer; //主容器
    [SerializeField]
    private NativeRichText _describe;
    [SerializeField]
    private UIPortraitList _container;
    [SerializeField]
    private DialogTitleView _titleView; //标题

    //针对客户端的回调地址
    public Action OnClose;

    /// <summary>
    /// When true, a press on the mask hides the dialog.
    /// </summary>
    public bool maskClickClose;

    private bool _isClearModels = true; //是否点击后自动关闭

    public bool IsClearModels
    {
        get { return _isClearModels; }
        set { _isClearModels = value; }
    }

    private void Awake()
    {
        // The mask press returns true in both cases; it hides the dialog only when maskClickClose
        // is set.
        _rectMask.touchableObject.SetDownEvent(() =>
        {
            if (maskClickClose)
            {
                Hide();
            }
            return true;
        });
    }

    public void Setup(LongMessageDialogSetting setting)
    {
        // The flag is read when a button is pressed, not when the button was bound, so it also
        // applies to buttons bound earlier.
        IsClearModels = setting.IsClearModels;

        _describe.SetRichTextWidthLimitWidth(setting.Describe, 480);

        _okButton.NTS_Label.text = setting.OkButtonLabel;
        _noButton.NTS_Label.text = setting.NoButtonLabel;
        // The title key names a TextureRegion that DialogTitleView loads, e.g. the default
        // "titleInfo".
        _titleView.SetTitle(setting.TitleKey);

        SetOkEvent(setting.OkEvent);
        SetNoEvent(setting.NoEvent);

        // Layout runs after the description, labels and title are set, so it works from the new
        // content.
        _container.Layout();

        // With isShowYes, there is one OK button at x 0 and No is hidden; otherwise OK sits at x
        // 190 and No at -190, both at y -155. No is reactivated here because an earlier
        // single-button Setup on this cached dialog may have hidden it.
        if (setting.isShowYes)
        {
            _okButton.transform.localPosition = new Vector3(0, -155, -1);
            _noButton.gameObject.SetActive(false);
        }
        else
        {
            _okButton.transform.localPosition = new Vector3(190, -155, -1);
            _noButton.transform.localPosition = new Vector3(-190, -155, -1);
            _noButton.gameObject.SetActive(true);
        }
    }

    public void SetOkEvent(Action onOkEvent)
    {
        //获取回调
        Action OnOK = onOkEvent;
        _okButton.touchableObject.SetClickEvent(() =>
        {
            if (OnOK != null)
            {
                OnOK();
            }

            //如果需要，则自动关闭
            if (IsClearModels)
            {
                Hide();
            }
        });
    }

    public void SetNoEvent(Action onNoEvent)
    {
        Action OnNo = onNoEvent;
        _noButton.touchableObject.SetClickEvent(() =>
        {
            if (OnNo != null)
            {
                OnNo();
            }

            if (IsClearModels)
            {
                Hide();
            }
        });
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        iTween.Stop(_mainContainer.gameObject);
        _mainContainer.transform.localScale = new Vector3(0f, 0f, 1f);
        _rectMask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
        iTween.ScaleTo(_mainContainer.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        // The backdrop fades to 0.7 alpha through OnMaskUpdate, which iTween finds by name.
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

        // OnClose is a public field kept on the cached dialog, so it stays set for later shows
        // until a caller replaces it.
        if (OnClose != null)
        {
            OnClose();
        }
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }

    /// <summary>
    /// 长消息框设置
    /// </summary>
    public class LongMessageDialogSetting
    {
        /// <summary>
        /// 点击“YES”按钮后的回调
        /// </summary>
        public Action OkEvent;
        /// <summary>
        /// 点击“No”按钮后的回调
        /// </summary>
        public Action NoEvent;

        /// <summary>
        /// 显示的那句话
        /// </summary>
        public string Describe;

        /// <summary>
        /// Defaults to false, so a setting left untouched shows both buttons.
        /// </summary>
        public bool isShowYes=false;

        /// <summary>
        /// yes按钮上的文字
        /// </summary>
        public string OkButtonLabel = "OK";

        /// <summary>
        /// no按钮上的文字
        /// </summary>
        public string NoButtonLabel = "NO";

        /// <summary>
        /// 标题
        /// </summary>
        public string TitleKey = "titleInfo";

        /// <summary>
        /// 是否点击后自动清除窗口，默认情况下为true。
        /// </summary>
        public bool IsClearModels = true;
    }

}
