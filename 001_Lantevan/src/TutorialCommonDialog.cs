/*
 * Lays out and animates a tutorial speech bubble. Setup takes a TutorialCommonDialogSetting and
 * places the label, button text and background. It sizes the background from the wrapped text's
 * line count and measured width, then reparents the pointer object. Show activates the bubble and
 * pops the pointer in with a scale tween, and Hide stops that tween and deactivates the bubble.
 * Show does no layout, so Setup has to run first.
 */
using UnityEngine;

public class TutorialCommonDialog : MonoBehaviour {


    #region SerializeField

    [SerializeField] GameObject garrow;
    [SerializeField] Transform btnText;
    [SerializeField] Sprite labelBg;
    [SerializeField] NativeTextSprite label;
    [SerializeField] GameObject labelSetting;
    [SerializeField] GameObject bgRootLabelSetting;
    [SerializeField] GameObject bgUpLabelSetting;

    #endregion

    #region Public

    public void Setup(TutorialCommonDialogSetting setting)
    {
        transform.localPosition = new Vector3(setting.position.x, setting.position.y, -170);
        labelBg.gameObject.SetActive(false);

        float newLabelX = 0;
        float newLabelY = 0;
        float newBtnTextX = 0;
        float newBtnexY = 0;

        if (setting.showBtnText)
        {
            newLabelX = -113;
            newBtnTextX = 128.5f;
            label.textMesh.horizontalAlign = TextMeshWrapper.HorizontalAlign.Left;
        }
        else
        {
            newLabelX = -113;
            newBtnTextX = 128.5f;
            label.textMesh.horizontalAlign = TextMeshWrapper.HorizontalAlign.Left;
        }
        label.SetTextWithLimitWidth(setting.content, 325);
        // Text is wrapped to 325 units and the line count is taken from its rendered height at 30
        // units per line. For example, a height of 60 gives 2 lines, so with isGarrow the label y
        // is 23 - 12 = 11, and otherwise it is -25 + 12 = -13.
        float lineNum = label.textMesh.size.y / 30;
        if (setting.isGarrow)
        {
            newLabelY = 23 - 12 * (lineNum - 1);
            newBtnexY = -38.5f;
        }
        else
        {
            newLabelY = -25 + 12 * (lineNum - 1);
            newBtnexY = 38.5f;
        }
        btnText.transform.localPosition = new Vector3(newBtnTextX, newBtnexY, 0);
        // The background holder goes to the mirror image of the button text's position, which
        // keeps the two on opposite sides of the dialog centre.
        labelSetting.transform.localPosition = new Vector3(-newBtnTextX, -newBtnexY, 0);
        label.transform.localPosition = new Vector3(newLabelX, newLabelY, -2);

        float labelWidth = label.MeasureWidth(setting.content);

        float textScaleX = label.transform.localScale.x;
        // Background scale is relative to a 250-unit base. A 200-wide label at x scale 1 gives
        // (38.75 + 200) / 250 = 0.955 horizontally, and two lines give 0.309 + 0.382 = 0.691
        // vertically.
        float bgXScale = (38.75f + (labelWidth * textScaleX)) / 250;
        float bgYScale = (lineNum - 1) * 0.309f + 0.382f;

        //设置对话气泡底部图标挤压比例
        if (labelWidth < 325)
        {
            labelSetting.transform.localScale = new Vector3(bgXScale, bgYScale, 1);
        }
        else
        {
            // Text at or past the 325 wrap width keeps the background at full horizontal scale,
            // while the height still follows the line count.
            labelSetting.transform.localScale = new Vector3(1, bgYScale, 1);
        }

        // isGuideText takes precedence over isParentLabel. The bgPivot position is set after
        // reparenting, so it is local to whichever parent was chosen.
        if (setting.isGuideText)
        {
            garrow.transform.parent = bgRootLabelSetting.transform;
        }
        else if (setting.isParentLabel)
        {
            garrow.transform.parent = bgUpLabelSetting.transform;
        }
        else
        {
            garrow.transform.parent = this.transform;
        }

        garrow.transform.localPosition = new Vector3(setting.bgPivot.x, setting.bgPivot.y, 0);

    }
    public void Show()
    {
        gameObject.SetActive(true);

        // Stopping first keeps a tween from an earlier Show from running alongside the new one.
        // ignoretimescale lets the pop play even when game time is paused.
        iTween.Stop(garrow.gameObject);
        

        garrow.transform.localScale = new Vector3(0f, 0f, 1f);
        iTween.ScaleTo(garrow, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "easetype",
          iTween.EaseType.easeOutExpo, "ignoretimescale", true));
          
    }
    public void Hide()
    {
        // The pointer's tween is stopped before deactivation, so no scale animation is left
        // pending on it.
        iTween.Stop(garrow.gameObject);
        gameObject.SetActive(false);
    }
    #endregion

}

/// <summary>
/// Settings bag passed to Setup. Setup reads position, content, isGarrow, showBtnText, isGuideText,
/// isParentLabel and bgPivot.
/// </summary>
public class TutorialCommonDialogSetting
{
    public Vector2 position;

    public Vector2 parentPosition;

    public Vector3 pivot;

    public string content;

    public bool isGuideText;

    public bool isParentLabel;

    public bool isGarrow = true;

    public bool showBtnText = true;

    public Vector2 bgPivot = Vector2.zero;

    public Vector3 localAngleEuler;

    public bool isShowDonkeyContent;

    public bool isShowArrow;

    public Vector2 arrowOffset;

    public bool chatBubbleLeftRight;

    public bool withCorner;

    public bool withShare;

    public bool isArrowLeft;

    public bool anchorToBottom;
}
