/*
 * Dialog where the player types a redeem code. Awake hooks two filters into the text input: one
 * caps the stored text, and the other styles the placeholder, enables the Get button only when
 * text exists and trims the shown text to fit. OnShow clears the input and hides the description
 * each time, and the Get callback reads code. Unlike cancel, Get does not hide the dialog.
 */
using UnityEngine;
using System;

public class RedeemCodeInputDialog : IDialog
{
    [SerializeField]
    private RGBARectangle _mask;
    [SerializeField]
    private Sprite _switcher;
    [SerializeField]
    private CommonButton _cancelButton;
    [SerializeField]
    private UITextInput _UITextInput;
    [SerializeField]
    private NativeTextSprite _description;
    [SerializeField]
    private CommonButton _getButton;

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

        _UITextInput.mDisplayText.text = StringConfig.GetString("CodeEnter");
        // OnDestroy undoes these subscriptions so the input keeps no handlers pointing at a
        // destroyed dialog.
        _UITextInput.delegateOnTextFilte += OnTextFilter;
        _UITextInput.delegateOnDisplayTextFilte += OnDisplayTextFilter;
        _description.SetTextWithLimitWidth(StringConfig.GetString("CodeDescribe"), 600.0f);
    }

    void OnDestroy()
    {
        _UITextInput.delegateOnTextFilte -= OnTextFilter;
        _UITextInput.delegateOnDisplayTextFilte -= OnDisplayTextFilter;
    }

    string OnTextFilter(string originalText)
    {
        // Keeps only the first 100 characters; a 130-character paste is stored as its first 100.
        if (originalText.Length > 100)
        {
            originalText = originalText.Substring(0, 100);
        }
        return originalText;
    }

    string OnDisplayTextFilter(string originalText)
    {
        // The display text is dimmed to 0.3 alpha only while nothing is typed and the input is not
        // active.
        if (_UITextInput.mText.Length == 0 && !_UITextInput.mInput)
        {
            _UITextInput.mDisplayText.textMesh.alpha = 0.3f;
        }
        else
        {
            _UITextInput.mDisplayText.textMesh.alpha = 1.0f;
        }
        // With empty text the Get button turns greyscale and ignores touches, so OnGet never fires
        // for an empty code.
        if (_UITextInput.mText.Length == 0)
        {
            _getButton.sprite.ChangeShaderTo("DragRacing/GreyScale");
            _getButton.touchableObject.IsTouchEnable = false;
        }
        else
        {
            _getButton.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
            _getButton.touchableObject.IsTouchEnable = true;
        }
        float MaxWithd = 300.0f;
        float currentScale = _UITextInput.mDisplayText.transform.localScale.x;

        // The full text is put on the display sprite first, since widths are measured on that
        // sprite.
        _UITextInput.mDisplayText.text = originalText;
        int lineIndex = 0;
        // Drops leading characters until the rest, times the x scale, fits within 300 units, so
        // the end of a long code stays visible; at scale 2, a remainder 160 wide counts as 320 and
        // one more character is dropped.
        while ((_UITextInput.mDisplayText.CalculateWidth(lineIndex, originalText.Length - lineIndex, 0) * currentScale) > MaxWithd)
        {
            lineIndex ++;
        }
        return originalText.Substring(lineIndex, originalText.Length - lineIndex);
    }

    public void Setup(RedeemCodeInputDialogSetting setting)
    {
        SetGetEvent(setting.OnGet);
    }

    public string code
    {
        get 
        {
            return _UITextInput.mText;
        }
    }

    public bool showDescription
    {
        set
        {
            _description.gameObject.SetActive(value);
        }
    }

    void SetGetEvent(Action action)
    {
        Action _action = action;
        _getButton.touchableObject.SetClickEvent(delegate()
        {
            if (_action != null)
            {
                _action();
            }
        });
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);

        iTween.Stop(_switcher.gameObject);
        _switcher.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
        _mask.meshWrapper.Color = new Color(0, 0, 0, 0.0f);
        iTween.ScaleTo(_switcher.gameObject, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
        _UITextInput.mText = string.Empty;
        _UITextInput.mInput = false;
        showDescription = false;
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

public class RedeemCodeInputDialogSetting
{
	public System.Action OnGet;
}
