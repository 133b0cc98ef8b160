/*
 * Drives the bottom bar of an elimination match page. Setting CurrentStatus shows exactly one of
 * the left button, the submitting soft keys, the award view or the back button, and re-enables the
 * right button. Awake wires each button's click to an EliminationMatchController action, sets the
 * starting status and fills the two award tables. SetButtonEnable toggles touch input and swaps
 * the button's shader by broadcast.
 */
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Race;
using System;
using UnityEngine;
using RC=ResourceConfigManager;

public class EliminationBottomView : MonoBehaviour
{
    public GameObject PrefabSoftKey;

    public enum Status
    {
        NotFinished,    //刚打开 or 还未满足奖杯条件.
        Submited,   //提交未返回
        Finished,   //有奖杯,且提交;
        Lose,   //无奖杯
    }

    [SerializeField]
    AwardView awardView;

    [SerializeField]
    RacingInfoAwardView awardContent;

    [SerializeField]
    RacingInfoAwardView awardRight;

    [SerializeField]
    TouchableObject _bg;

    [SerializeField]
    CommonButtonWithIconAndLabel btnBack;

    [SerializeField]
    CommonButtonWithIconAndLabel btnLeft;

    [SerializeField]
    CommonButtonWithIconAndLabel btnRight;

    [SerializeField]
    GameObject submitingSoftKeys;

    Status status;

    public Status CurrentStatus
    {
        get
        {
            return status;
        }

        set
        {
            status = value;

            // Each visibility flag matches one status, so every status change leaves only its own
            // control visible.
            btnLeft.gameObject.SetActive(value == Status.NotFinished);

            this.submitingSoftKeys.SetActive(value == Status.Submited);

            awardView.gameObject.SetActive(value == Status.Finished);

            btnBack.gameObject.SetActive(value == Status.Lose);

            // The right button is enabled on every status change, whatever the status.
            SetButtonEnable(btnRight, true);

            switch (value)
            {
                case Status.NotFinished:
                    break;
                case Status.Finished:        //有奖杯
                    awardView.Type = WorldMapController.EconomyAwardType;
                    awardView.Value = EliminationMatchController.max_coin;
                    // A zero or negative coin award re-enters the setter with Lose, which hides
                    // the award view again and shows the back button.
                    if (EliminationMatchController.max_coin <= 0)
                    {
                        CurrentStatus = Status.Lose;
                    }
                    break;
                case Status.Lose:        //包含失败或者无奖杯.

                    break;
            }
        }
    }

    void Awake()
    {
        TouchableObject backTouch = this.btnBack.touchableObject;
        backTouch.SetClickEvent(delegate() {
            AudioController.PlayButtonClick();
            EliminationMatchController.Exit();
        });

        btnRight.touchableObject.SetClickEvent(delegate() {
            AudioController.PlayButtonClick();
            EliminationMatchController.ToRefit();
        });

        TouchableObject leftTouch = this.btnLeft.touchableObject;
        leftTouch.SetClickEvent(delegate() {
            AudioController.PlayButtonClick();
            // The left button acts only in NotFinished; in any other status it just logs an error.
            if (Status.NotFinished != status)
            {
                UnityEngine.Debug.LogError("status error");
            }
            else if (EliminationMatchController.currentLeagueSetting.raceType == RacingType.SuperLadder)
            {
                // SuperLadder races play the oil effect first and go to racing only when it calls
                // back; other race types open the Props page.
                Action firecallback = delegate {
                    EliminationMatchController.ToRacing();
                };
                EffectManager.PlayOilEffect(firecallback);
            }
            else
            {
                EliminationMatchController.ToPage(EliminationMatchController.Page.Props);
            }
        });

        TouchableObject awardTouch = this.awardView.touchableObject;
        awardTouch.SetClickEvent(delegate()
        {
            AudioController.PlayButtonClick();
            EliminationMatchController.CollectAward();
        });
        // Set after the handlers are registered, so the initial visibility is applied through the
        // setter.
        CurrentStatus = Status.NotFinished; 
        _bg.SetDownEvent(() => true);

        awardContent.AType = WorldMapController.EconomyAwardType;
        awardRight.AType = AwardType.Glory;
        // Table rows 0 to 2 take entries 1 to 3 of the award arrays, so entry 0 is never shown.
        for (int i = 0; i < 3; i++)
        {
            awardContent.SetAwardValue(i, WorldMapController.awardGotTypes[i + 1]);
            awardRight.SetAwardValue(i, WorldMapController.awardCountTypes[i + 1]);
        }
    }

    ButtonWithIconAndLabel InstantiateSoftKey(string iconUpName, string iconDownName, string text)
    {
        // Instantiates the prefab, builds it from the shared button base, the speed effect and the
        // two named icons, and parents it under this view.
        var item = ((GameObject)GameObject.Instantiate(PrefabSoftKey)).GetComponent<ButtonWithIconAndLabel>();

        var border = CommonAssetManager.LoadImage(RC.UICommons_Regions.ButtonBase);
        var effect = CommonAssetManager.LoadImage(RC.UICommons_Regions.SpeedEffect);
        var iconup = EliminationAssetManager.LoadImage(iconUpName);
        var icondown = EliminationAssetManager.LoadImage(iconDownName);
        item.Initialize(border, effect, iconup, icondown, text);

        item.transform.parent = this.transform;

        return item;
    }

    /// <summary>
    /// 按钮设置可以交互.
    /// </summary>
    /// <param name="button"></param>
    /// <param name="enable"></param>
    void SetButtonEnable(CommonButtonWithIconAndLabel button, bool enable)
    {
        button.touchableObject.IsTouchEnable = enable;
        if (enable)
        {
            // BroadcastMessage reaches the button and its children, and DontRequireReceiver avoids
            // errors where no component handles ChangeShaderTo. Enabled buttons get the normal
            // unlit shader, while disabled ones are drawn in greyscale.
            button.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            button.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
