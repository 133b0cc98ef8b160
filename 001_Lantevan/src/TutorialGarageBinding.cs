/*
 * Drives the garage part of the game's tutorial: it reacts to garage events (page changes, load
 * done, upgrade begin and done, assembly selection, dialog visibility and animation-done signals)
 * and, depending on TutorialController.Step, shows NPC guide dialogs, masks, highlights, arrows
 * and chat bubbles. Awake subscribes to static delegates and OnDestroy removes the same seven
 * handlers. Dialogs that must wait their turn are pushed onto EventQueue as coroutines, and
 * EventQueue.IsEnable and BackController.isEnable are toggled around each guided step. Each
 * dialog's okAction chains to the next tip or advances the step, and tagging fields let
 * OnAniDoneForTutorial pick the follow-up tip.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System.Collections;

public class TutorialGarageBinding : MonoBehaviour {
    /// <summary>
    /// Read in OnTutorialCommonDialogVisible; set false once the deliver dialog is confirmed, so
    /// later "visible" events show the arrow, mask and highlight but leave the chat bubble hidden.
    /// </summary>
    private bool m_showCommonDialogOnVisible = true;
    /// <summary>
    /// Cleared in OnLoadDone when the garage loads while already at UpgradeDeliver;
    /// OnTutorialCommonDialogVisible then stops mirroring visibility for that step.
    /// </summary>
    private bool m_syncDeliverTipsVisible = true;
    /// <summary>
    /// Ensures ShowUpgradeBodyTip runs only on the first assembly selection during the Upgrade step
    /// for this component's lifetime.
    /// </summary>
    private bool isUpgradeGuideMaskShowing = false;

    /// <summary>
    /// Set when the friends dialog starts; makes type 3 and type 5 animation events show the
    /// friends tips, and is cleared only in ShowClickAddFriendTip's okAction.
    /// </summary>
    private bool m_isTaggedFreindsRemind = false;
    /// <summary>
    /// Set when the club dialog starts and cleared in ShowClickClubTip's okAction.
    /// </summary>
    private bool m_isTaggedClubRemind = false;
    /// <summary>
    /// Set only for tier index 2 and cleared in ShowClickDealershipTip's okAction.
    /// </summary>
    private bool m_isTaggedToDealerShopTip = false;

    /// <summary>
    /// Subscribes before any garage event fires, then disables EventQueue for exactly the cases in
    /// which OnLoadDone will re-enable it and push a dialog.
    /// </summary>
    private void Awake() {
        GaragePageController.delegateOnPageChange += OnPageChange;
        GaragePageController.delegateOnLoadDone += OnLoadDone;
        GarageController.delegateOnUpgradeBegin += OnUpgradeBegin;
        UpgradeController.delegateOnUpgradeDone += OnUpgradeDone;

        GarageController.delegateOnAssemblySelected += OnAssemblySelected;
        GarageController.delegateOnTutorialCommonDialogVisible += OnTutorialCommonDialogVisible;
        GarageController.delegateOnAniDoneForTutorial += OnAniDoneForTutorial;

        // For Upgrade, OnLoadDone does not re-enable the queue; it is set true again by later
        // okActions such as ShowBindingDialog's or ShowGoRaceTip's.
        if (TutorialController.Step == TutorialController.TutorialStep.EditProfile) {
            EventQueue.IsEnable = false;
        } else if (TutorialController.Step == TutorialController.TutorialStep.Upgrade) {
            EventQueue.IsEnable = false;
        } else if (TutorialController.Step == TutorialController.TutorialStep.End) {
            if (TutorialController.CheckFriendsTutorial()) {
                EventQueue.IsEnable = false;
            } else if (TutorialController.CheckClubTutorial()) {
                EventQueue.IsEnable = false;
            } else {
                // Tiers are checked from 2 to 6 and the first pending one wins; e.g. if tiers 3
                // and 5 are both pending, only tier 3 disables the queue, matching the same loop
                // in OnLoadDone.
                for (int i = 2; i <= 6; i++) {
                    if (TutorialController.CheckTierTutorial(i)) {
                        EventQueue.IsEnable = false;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The delegates are static, so without these removals they would keep invoking handlers on
    /// this destroyed component.
    /// </summary>
    private void OnDestroy() {
        GaragePageController.delegateOnPageChange -= OnPageChange;
        GaragePageController.delegateOnLoadDone -= OnLoadDone;
        GarageController.delegateOnUpgradeBegin -= OnUpgradeBegin;
        UpgradeController.delegateOnUpgradeDone -= OnUpgradeDone;
        GarageController.delegateOnAssemblySelected -= OnAssemblySelected;
        GarageController.delegateOnTutorialCommonDialogVisible -= OnTutorialCommonDialogVisible;
        GarageController.delegateOnAniDoneForTutorial -= OnAniDoneForTutorial;
    }

    /// <summary>
    /// Runs once the garage page has loaded; picks the dialog for the current step, re-enables
    /// EventQueue just before pushing it, and blocks the back action while the tutorial guides the
    /// player.
    /// </summary>
    private void OnLoadDone() {
        if (TutorialController.Step == TutorialController.TutorialStep.EditProfile) {
            EventQueue.IsEnable = true;
            EventQueue.PushAction(ShowCarArrivedDialog());
            BackController.isEnable = false;
        } else if (TutorialController.Step == TutorialController.TutorialStep.Upgrade) {
            BackController.isEnable = false;
        } else if (TutorialController.Step == TutorialController.TutorialStep.UpgradeDeliver) {
            // Reaching load at UpgradeDeliver means the deliver tips were set up earlier, so
            // visibility syncing is switched off for them.
            m_syncDeliverTipsVisible = false;
            BackController.isEnable = false;
        } else if (TutorialController.Step == TutorialController.TutorialStep.End) {

            // Friends is checked before club, and club before tiers, so at most one trigger dialog
            // is queued per load.
            if (TutorialController.CheckFriendsTutorial()) {
                EventQueue.IsEnable = true;
                EventQueue.PushAction(ShowFriendsDialog());
                BackController.isEnable = false;
            } else if (TutorialController.CheckClubTutorial()) {
                EventQueue.IsEnable = true;
                EventQueue.PushAction(ShowClubDialog());
                BackController.isEnable = false;
            } else {
                for (int i = 2; i <= 6; i++) {
                    if (TutorialController.CheckTierTutorial(i)) {
                        EventQueue.IsEnable = true;

                        EventQueue.PushAction(ShowTierDialog(i));
                        BackController.isEnable = false;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only the step-specific branches act; page pairs not listed are ignored. The first argument
    /// is compared only during EditProfile, the second in all other steps.
    /// </summary>
    private void OnPageChange(GaragePageController.PageType a, GaragePageController.PageType b) {

        if (TutorialController.Step == TutorialController.TutorialStep.EditProfile) {
            if (a == GaragePageController.PageType.Entry) {
                TutorialController.UnloadMask();
                HideCommonDialog();
            }
            // Returns early so the EditProfile step never falls into the other branches.
            return;
        } else if (TutorialController.Step == TutorialController.TutorialStep.GoWorldMap) {
            if (b == GaragePageController.PageType.Entry) {
                // Queue is paused while the go-race guide is up; ShowGoRaceTip's okAction turns it
                // back on.
                EventQueue.IsEnable = false;
                ShowGoRaceDialog();
            } else if (b == GaragePageController.PageType.ProfileView) {
                TutorialController.UnloadMask();
                TutorialController.UnloadArrow();
                TutorialController.UnloadHighLight();
            }
        } else if (TutorialController.Step == TutorialController.TutorialStep.Upgrade) {
            if (b == GaragePageController.PageType.Entry) {
                // ShowMask with default arguments (isMade false, noDown true) dims the screen at z
                // -150 and hides highlight, bubble and arrow until an animation event re-shows
                // them.
                ShowMask();
            } else if (b == GaragePageController.PageType.Remodel) {
                ShowMask();
            }
        }
        else if (TutorialController.Step == TutorialController.TutorialStep.AccountBinding) {
            if (b == GaragePageController.PageType.Entry) {
                EventQueue.IsEnable = false;
                ShowBindingDialog();
            }
        }
    }

    /// <summary>
    /// Hides the current bubble, opens the deliver guide dialog, and only then advances the step,
    /// so the dialog is set up while Step still reads Upgrade.
    /// </summary>
    private void OnUpgradeBegin(CarProfile a, CarAssembly b) {
        if (TutorialController.Step == TutorialController.TutorialStep.Upgrade) {
            HideCommonDialog();
            ShowDeliverUpgradeDialog();
            TutorialController.NextStep();
        }
    }

    private void OnUpgradeDone(UpgradeController.Deliver a) {
        // Advances first, then tears down every tutorial overlay and hides the guide dialog before
        // logging the first-upgrade completion event.
        if (TutorialController.Step == TutorialController.TutorialStep.UpgradeDeliver) {
            TutorialController.NextStep();
            TutorialController.UnloadMask();
            TutorialController.UnloadCommonDialog();
            TutorialController.UnloadArrow();
            TutorialController.UnloadHighLight();
            HideGuideDialog();

            DataAnalysis.LogCompleteFirstUpgrade();
        }
    }

    /// <summary>
    /// Coroutine form of an upgrade guide dialog: it finishes only once the dialog reports IsClose,
    /// and its okAction chains to ShowClickUpgrade1Tip.
    /// </summary>
    IEnumerator ShowNeedToUpgradeDialog() {
        var guideDialog = TutorialController.LoadGuideDialog();
        var guideDialogSetting = new TutorialGuideDialogSetting();
        guideDialogSetting.okAction = () => {
            ShowClickUpgrade1Tip();
        };
        guideDialogSetting.npcName = "BBD";
        guideDialogSetting.titleTip = "UPGRADE";
        guideDialogSetting.message = StringConfig.GetString("tutorialToUpgrade");
        guideDialog.Setup(guideDialogSetting);
        guideDialog.Show(true);
        AudioController.PlayNpc(10);

        while (!guideDialog.IsClose)
            yield return null;
    }

    /// <summary>
    /// Positions are relative to the screen bottom via FitPosition(0, -240). The mask rect starts
    /// at x -282 with width 140, so its centre is x -212, matching the highlight; its y starts at
    /// pos.y - 3 with height 100, so its centre is pos.y + 47, also matching.
    /// </summary>
    private void ShowClickUpgrade1Tip() {
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(0, -240, 0));
        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(-282f, pos.y + 47 - 50, 140, 100);
        mask.MaskRectangle.meshWrapper.Color = new Color(0f, 0f, 0f, 100f / 255f);
        // Empty okAction: tapping the mask does nothing, leaving progress to the garage's own
        // animation and upgrade events.
        mask.okAction = () => {
        };

        var highLight = TutorialController.LoadHighLight();
        var highLightSetting = new TutorialHighLightSetting();
        highLightSetting.position = new Vector2(-212, pos.y + 47);
        highLightSetting.size = new Vector2(140, 100);
        highLightSetting.intensity = 1f;
        highLight.Setup(highLightSetting);

        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        // Arrow sits 123 units above the highlight centre, rotated 270 degrees, and bounces from 0
        // to -30 on y.
        arrowSetting.arrowPos = new Vector2(-210, pos.y + 170);
        arrowSetting.arrowAngle = new Vector3(0, 0, 270);
        arrowSetting.StartPosition = new Vector3(0, 0, 0);
        arrowSetting.EndPosition = new Vector3(0, -30, 0);
        arrow.Setup(arrowSetting);

        arrow.Show();
    }



    /// <summary>
    /// Same layout as ShowClickUpgrade1Tip with a wider target: rect x is -282 + 27.5 = -254.5 and
    /// width 169, giving centre -170, which is the highlight x.
    /// </summary>
    private void ShowClickUpgrade2Tip() {
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(0, -240, 0));
        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(-282f + 27.5f, pos.y + 47 - 50, 169, 100);
        mask.MaskRectangle.meshWrapper.Color = new Color(0f, 0f, 0f, 100f / 255f);
        mask.okAction = () => {
        };

        var highLight = TutorialController.LoadHighLight();
        var highLightSetting = new TutorialHighLightSetting();
        highLightSetting.position = new Vector2(-170, pos.y + 47);
        highLightSetting.size = new Vector2(169, 100);
        highLightSetting.intensity = 1f;
        highLight.Setup(highLightSetting);

        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        arrowSetting.arrowPos = new Vector2(-165, pos.y + 170);
        arrowSetting.arrowAngle = new Vector3(0, 0, 270);
        arrowSetting.StartPosition = new Vector3(0, 0, 0);
        arrowSetting.EndPosition = new Vector3(0, -30, 0);
        arrow.Setup(arrowSetting);
        arrow.Show();
    }

    /// <summary>
    /// Highlights a full-width strip 854 wide starting at y -240 with a fixed chat bubble above it.
    /// </summary>
    private void ShowChooseAssemblyTip() {
        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(-427, -240, 854, 98);
        mask.okAction = () => {
        };

        var commoneDialog = TutorialController.LoadCommonDialog();
        var commonDialogSetting = new TutorialCommonDialogSetting();
        commonDialogSetting.position = new Vector2(0, -105);
        commonDialogSetting.bgPivot = new Vector2(0, -30);
        commonDialogSetting.localAngleEuler = new Vector3(0, 0, 0);
        commonDialogSetting.content = "Choose an assembly to upgrade!";
        commoneDialog.Setup(commonDialogSetting);
        commoneDialog.Show();
    }

    /// <summary>
    /// Fires for every assembly selection but acts only in the Upgrade step and only once, guarded
    /// by isUpgradeGuideMaskShowing.
    /// </summary>
    private void OnAssemblySelected(CarAssembly a) {
        if (TutorialController.Step == TutorialController.TutorialStep.Upgrade) {
            if (isUpgradeGuideMaskShowing == false) {
                ShowUpgradeBodyTip();
                isUpgradeGuideMaskShowing = true;
            }
        }
    }

    /// <summary>
    /// Removes the previous highlight first; the mask rect starts at 316 - 79.5 = 236.5 with width
    /// 177, so it is centred at x 325. The mask colour has zero alpha, so this mask tints nothing.
    /// </summary>
    private void ShowUpgradeBodyTip() {
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(0, -240, 0));

        TutorialController.UnloadHighLight();
        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(316f - 79.5f, -112, 177, 104);
        mask.MaskRectangle.meshWrapper.Color = new Color(255f, 255f, 255f, 0f);
        mask.okAction = () => {
        };

        var commoneDialog = TutorialController.LoadCommonDialog();
        var commonDialogSetting = new TutorialCommonDialogSetting();
        commonDialogSetting.position = new Vector2(-110 - 176, -92.5f);
        commonDialogSetting.bgPivot = new Vector2(-100, -40.5f);
        commonDialogSetting.localAngleEuler = new Vector3(0, 0, 0);
        commonDialogSetting.content = StringConfig.GetString("tutorialFirstUpgrade");
        commonDialogSetting.chatBubbleLeftRight = true;
        commonDialogSetting.showBtnText = false;
        commonDialogSetting.anchorToBottom = true;
        // The bubble is anchored to the bottom, with parentPosition offsetting it by 240.5 units.
        commonDialogSetting.parentPosition = new Vector2(0, 240.5f);
        commoneDialog.Setup(commonDialogSetting);
        commoneDialog.Show();

        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        arrowSetting.arrowPos = new Vector2(85 + 110, -83.5f);
        arrowSetting.arrowAngle = new Vector3(0, 0, 0);
        arrowSetting.StartPosition = new Vector3(-30, 0, 0);
        arrowSetting.EndPosition = new Vector3(0, 0, 0);
        arrow.Setup(arrowSetting);
        arrow.Show();
    }

    /// <summary>
    /// Opens a large 854 by 300 cut-out from the bottom edge and shows a fixed bubble to the right.
    /// </summary>
    private void ShowClickUpgrade3Tip() {
        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(-427f, -240, 854f, 300);
        mask.okAction = () => {
        };

        var commoneDialog = TutorialController.LoadCommonDialog();
        var commonDialogSetting = new TutorialCommonDialogSetting();
        commonDialogSetting.position = new Vector2(290, 20);
        commonDialogSetting.bgPivot = new Vector2(30, -19);
        commonDialogSetting.localAngleEuler = new Vector3(0, 0, 0);
        commonDialogSetting.content = "Upgrade it right now!";
        commoneDialog.Setup(commonDialogSetting);
        commoneDialog.Show();
    }

    /// <summary>
    /// The okAction both shows the deliver tip and turns off bubble re-showing, so later visibility
    /// events restore only the arrow, mask and highlight.
    /// </summary>
    private void ShowDeliverUpgradeDialog() {
        var guideDialog = TutorialController.LoadGuideDialog();
        var guideDialogSetting = new TutorialGuideDialogSetting();
        guideDialogSetting.okAction = () => {
            ShowDeliverUpgradeTip();
            m_showCommonDialogOnVisible = false;
        };
        guideDialogSetting.npcName = "BBD";
        guideDialogSetting.titleTip = "DELIVER";
        guideDialogSetting.message = StringConfig.GetString("tutorialDeliverUpgrade");
        guideDialog.Setup(guideDialogSetting);
        guideDialog.Show(true);
        AudioController.PlayNpc(11);
    }

    /// <summary>
    /// Unlike the upgrade tips, this calls mask.Show and highLight.Show itself. The mask rect
    /// starts at 316 - 74.5 = 241.5 with width 167, centred at x 325 like the highlight; the
    /// highlight y is 115.5 - 155 = -39.5.
    /// </summary>
    private void ShowDeliverUpgradeTip() {
        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(316 - 74.5f, -114.5f, 167, 55);
        mask.MaskRectangle.meshWrapper.Color = new Color(0f, 0f, 0f, 100f / 255f);
        mask.okAction = () => {

        };
        mask.Show();

        var highLight = TutorialController.LoadHighLight();
        var highLightSetting = new TutorialHighLightSetting();
        highLightSetting.position = new Vector2(325, 115.5f - 155);
        highLightSetting.size = new Vector2(169, 160);
        highLightSetting.intensity = 1f;
        highLight.Setup(highLightSetting);
        highLight.Show();

        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        arrowSetting.arrowPos = new Vector2(85 + 110, -86.5f);
        arrowSetting.arrowAngle = new Vector3(0, 0, 0);
        arrowSetting.StartPosition = new Vector3(-30, 0, 0);
        arrowSetting.EndPosition = new Vector3(0, 0, 0);
        arrow.Setup(arrowSetting);
        arrow.Show();
    }

    /// <summary>
    /// The okAction closes all binding overlays, turns the event queue and back action back on,
    /// advances the step and then calls PushClaimController.Pop.
    /// </summary>
    private void ShowBindingDialog() {
        var guideDialog = TutorialController.LoadGuideDialog();
        var guideDialogSetting = new TutorialGuideDialogSetting();
        guideDialogSetting.okAction = () => {
            TutorialController.UnloadMask();
            TutorialController.UnloadCommonDialog();
            TutorialController.UnloadGuideDialog();
            EventQueue.IsEnable = true;
            TutorialController.NextStep();
            BackController.isEnable = true;

            PushClaimController.Pop();
        };
        guideDialogSetting.npcName = "BBD";
        guideDialogSetting.titleTip = "BINDING";
        guideDialogSetting.message = StringConfig.GetString("tutorialFacebook");
        guideDialog.Setup(guideDialogSetting);
        guideDialog.Show(true);
        AudioController.PlayNpc(12);
    }
    /// <summary>
    /// The guide dialog's okAction only shows the go-race tip; the step advances later, when the
    /// mask is tapped.
    /// </summary>
    private void ShowGoRaceDialog() {
        var guideDialog = TutorialController.LoadGuideDialog();
        var guideDialogSetting = new TutorialGuideDialogSetting();
        guideDialogSetting.okAction = () => {
            ShowGoRaceTip();
        };
        guideDialogSetting.npcName = "BBD";
        guideDialogSetting.titleTip = "GO RACE";
        guideDialogSetting.message = StringConfig.GetString("tutorialSeason");
        guideDialog.Setup(guideDialogSetting);
        guideDialog.Show(true);
        AudioController.PlayNpc(7);
    }
    /// <summary>
    /// pos.y is shifted up 47 once, and every element uses it: the rect starts at x 295 and pos.y -
    /// 50 with size 130 by 100, so its centre is (360, pos.y), the highlight's position; the arrow
    /// sits 123 above.
    /// </summary>
    private void ShowGoRaceTip() {
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(0, -240, 0));
        pos.y += 47;

        var mask = TutorialController.LoadMask();
        // Tapping the cut-out unloads all five overlay kinds, advances the step and re-enables the
        // queue paused in OnPageChange.
        mask.okAction = () => {
            TutorialController.UnloadMask();
            TutorialController.UnloadCommonDialog();
            TutorialController.UnloadArrow();
            TutorialController.UnloadGuideDialog();
            TutorialController.UnloadHighLight();
            TutorialController.NextStep();
            EventQueue.IsEnable = true;
        };
        mask.HighLightedRect = new Rect(295, pos.y - 50, 130, 100);
        mask.MaskRectangle.meshWrapper.Color = new Color(0f, 0f, 0f, 100f / 255f);

        var highLight = TutorialController.LoadHighLight();
        var highLightSetting = new TutorialHighLightSetting();
        highLightSetting.position = new Vector2(360, pos.y);
        highLightSetting.size = new Vector2(130, 100);
        highLightSetting.intensity = 1f;
        highLight.Setup(highLightSetting);


        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        arrowSetting.arrowPos = new Vector2(360, pos.y + 123);
        arrowSetting.arrowAngle = new Vector3(0, 0, 270);
        arrowSetting.StartPosition = new Vector3(0, 0, 0);
        arrowSetting.EndPosition = new Vector3(0, -30, 0);
        arrow.Setup(arrowSetting);
        arrow.Show();
    }

    /// <summary>
    /// Shows the arrival message without a confirm, switches after 2.8 seconds to the name message
    /// with a confirm, then waits for the dialog to close so the queued action lasts that long.
    /// </summary>
    IEnumerator ShowCarArrivedDialog() {
        var guideDialog = TutorialController.LoadGuideDialog();
        var guideDialogSetting = new TutorialGuideDialogSetting();
        guideDialogSetting.okAction = () => {
            // isMade true puts the mask at z -215 instead of -150; noDown keeps its default of
            // true and hides the other overlays.
            ShowMask(isMade: true);
            EventQueue.IsEnable = false;
        };
        guideDialogSetting.npcName = "BBD";
        guideDialogSetting.titleTip = "CAR ARRIVED";
        guideDialogSetting.message = StringConfig.GetString("tutorialArrived");
        guideDialog.Setup(guideDialogSetting);
        AudioController.PlayNpc(5);

        guideDialog.Show(false);
        yield return new WaitForSeconds(2.8f);
        guideDialog.ChangeMessageTo(StringConfig.GetString("tutorialNmae"), true);
        AudioController.PlayNpc(6);
        while (!guideDialog.IsClose) {
            yield return null;
        }
    }

    /// <summary>
    /// FitPosition(-317.5, 109) adjusts the target to the screen; the 185 by 62 rect is centred on
    /// pos because it starts 92.5 and 31 units back, which is half of each size.
    /// </summary>
    private void ShowModifyProfileTip() {
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(-317.5f, 109, 0));
        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(pos.x - 92.5f, pos.y - 31, 185, 62);
        mask.MaskRectangle.meshWrapper.Color = new Color(0f, 0f, 0f, 100f / 255f);
        mask.okAction = () => {
            // After the tap, the mask moves to z -215 and the other overlays are hidden until the
            // next animation event.
            ShowMask(isMade: true, noDown: true);
        };

        var highLight = TutorialController.LoadHighLight();
        var highLightSetting = new TutorialHighLightSetting();
        highLightSetting.position = new Vector2(pos.x, pos.y);
        highLightSetting.size = new Vector2(185, 62);
        highLightSetting.intensity = 1f;
        highLight.Setup(highLightSetting);
        highLight.Show();

        var commoneDialog = TutorialController.LoadCommonDialog();
        var commonDialogSetting = new TutorialCommonDialogSetting();
        commonDialogSetting.position = new Vector2(-270, pos.y - 80);
        commonDialogSetting.bgPivot = new Vector2(-100, 40.5f);
        commonDialogSetting.localAngleEuler = new Vector3(0, 0, 180);
        commonDialogSetting.content = StringConfig.GetString("tutorialDetails");
        commonDialogSetting.chatBubbleLeftRight = true;
        commonDialogSetting.showBtnText = true;
        commoneDialog.Setup(commonDialogSetting);
        commoneDialog.Show();

        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        arrowSetting.arrowPos = new Vector2(-183.5f, pos.y - 6.5f);
        arrowSetting.arrowAngle = new Vector3(0, 0, 180);
        arrowSetting.StartPosition = new Vector3(30, 0, 0);
        arrowSetting.EndPosition = new Vector3(0, 0, 0);
        arrow.Setup(arrowSetting);
        arrow.Show();
    }

    /// <summary>
    /// Rect (-335, -65, 150, 150) is centred at (-260, 10), the highlight position. Z values are
    /// layered: mask -215, highlight -216, bubble and arrow -217, keeping them ordered in depth.
    /// </summary>
    private void ShowClickAvatarTip() {
        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(-335, -65, 150, 150);
        mask.MaskRectangle.meshWrapper.Color = new Color(0f, 0f, 0f, 100f / 255f);
        mask.okAction = () => {
            // After this tap the mask returns to z -150, unlike the profile tip which used -215.
            ShowMask(isMade: false, noDown: true);
        };
        mask.transform.localPosition = new Vector3(0f, 0f, -150f + -65f);

        var highLight = TutorialController.LoadHighLight();
        var highLightSetting = new TutorialHighLightSetting();
        highLightSetting.position = new Vector2(-260, 10);
        highLightSetting.size = new Vector2(150, 150);
        highLightSetting.intensity = 1f;
        highLight.Setup(highLightSetting);
        highLight.Show();
        highLight.transform.localPosition = new Vector3(-260, 10, -150 - 1f - 65);

        var commoneDialog = TutorialController.LoadCommonDialog();
        var commonDialogSetting = new TutorialCommonDialogSetting();
        commonDialogSetting.position = new Vector2(-202, -65 - 48.5f);
        commonDialogSetting.bgPivot = new Vector2(-100, 40.5f);
        commonDialogSetting.localAngleEuler = new Vector3(0, 0, 180);
        commonDialogSetting.content = StringConfig.GetString("tutorialClick");
        commonDialogSetting.chatBubbleLeftRight = true;
        commonDialogSetting.showBtnText = true;
        commoneDialog.Setup(commonDialogSetting);
        commoneDialog.Show();
        commoneDialog.transform.localPosition = new Vector3(-202, -113.5f, -150f - 2f - 65);

        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        arrowSetting.arrowPos = new Vector2(-142.5f, 10);
        arrowSetting.arrowAngle = new Vector3(0, 0, 180);
        arrowSetting.StartPosition = new Vector3(30, 0, 0);
        arrowSetting.EndPosition = new Vector3(0, 0, 0);
        arrow.Setup(arrowSetting);
        arrow.Show();
        arrow.transform.localPosition = new Vector3(-142.5f, 10, -150f - 2f - 65);

    }

    /// <summary>
    /// The rect starts at x -230 / 2 = -115 with width 230, so it is centred on x 0; it starts at y
    /// 115.5 with height 40, so its centre 135.5 equals the highlight y.
    /// </summary>
    private void ShowEnterNameTip() {
        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(-230f / 2, 231f / 2, 230, 40);
        mask.MaskRectangle.meshWrapper.Color = new Color(0f, 0f, 0f, 100f / 255f);
        mask.okAction = () => {
            // Tapping the name field area chains straight into the avatar selection tip.
            ShowSelectYourAvatarTip();
        };
        mask.transform.localPosition = new Vector3(0f, 0f, -150f);

        var commoneDialog = TutorialController.LoadCommonDialog();
        var commonDialogSetting = new TutorialCommonDialogSetting();
        commonDialogSetting.position = new Vector2(20, 65.5f);
        commonDialogSetting.bgPivot = new Vector2(-100, 40.5f);
        commonDialogSetting.localAngleEuler = new Vector3(0, 0, 180);
        commonDialogSetting.content = StringConfig.GetString("tutorialEnterName");
        commonDialogSetting.chatBubbleLeftRight = true;
        commonDialogSetting.showBtnText = true;
        commoneDialog.Setup(commonDialogSetting);
        commoneDialog.Show();

        var highLight = TutorialController.LoadHighLight();
        var highLightSetting = new TutorialHighLightSetting();
        highLightSetting.position = new Vector2(0, 135.5f);
        highLightSetting.size = new Vector2(230, 40);
        highLightSetting.intensity = 1f;
        highLight.Setup(highLightSetting);


        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        // Arrow x is 80 + 60 + 15 = 155, just right of the 230-wide field, which ends at 115.
        arrowSetting.arrowPos = new Vector2(80 + 60 + 15, 140 - 5);
        arrowSetting.arrowAngle = new Vector3(0, 0, 180);
        arrowSetting.StartPosition = new Vector3(30, 0, 0);
        arrowSetting.EndPosition = new Vector3(0, 0, 0);
        arrow.Setup(arrowSetting);
        arrow.Show();
    }

    /// <summary>
    /// Shows two mirrored arrows: the main arrow at x 140 bouncing +50 and a second one from
    /// LoadArrow1 at x -140 bouncing -50, around a full-width 854 by 200 cut-out centred at y
    /// -17.5.
    /// </summary>
    private void ShowSelectYourAvatarTip() {
        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(-427, -117.5f, 854, 200);
        mask.MaskRectangle.meshWrapper.Color = new Color(0f, 0f, 0f, 100f / 255f);


        // Confirmation ends EditProfile: it shows the save tip, hides the bubble, unloads only the
        // second arrow, advances the step and logs completion.
        mask.okAction = () => {
            ShowSaveTip();
            HideCommonDialog();
            TutorialController.UnloadArrow1();
            TutorialController.NextStep();
            DataAnalysis.LogCompleteEditProfile();
        };

        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        arrowSetting.arrowPos = new Vector2(140, -105);
        arrowSetting.arrowAngle = new Vector3(0, 0, 0);
        arrowSetting.StartPosition = new Vector3(0, 0, 0);
        arrowSetting.EndPosition = new Vector3(50, 0, 0);
        arrow.Setup(arrowSetting);
        arrow.Show();

        var arrow1 = TutorialController.LoadArrow1();
        var arrowSetting1 = new TutorialArrowSetting();
        arrowSetting1.arrowPos = new Vector2(-140, -105);
        arrowSetting1.arrowAngle = new Vector3(0, 0, 180);
        arrowSetting1.StartPosition = new Vector3(0, 0, 0);
        arrowSetting1.EndPosition = new Vector3(-50, 0, 0);
        arrow1.Setup(arrowSetting1);
        arrow1.Show();



        var commoneDialog = TutorialController.LoadCommonDialog();
        var commonDialogSetting = new TutorialCommonDialogSetting();
        commonDialogSetting.position = new Vector2(35, -170.5f);
        commonDialogSetting.bgPivot = new Vector2(-100, 40.5f);
        commonDialogSetting.localAngleEuler = new Vector3(0, 0, 180);
        commonDialogSetting.content = StringConfig.GetString("tutorialAvatar");
        commonDialogSetting.chatBubbleLeftRight = true;
        commonDialogSetting.showBtnText = true;
        commoneDialog.Setup(commonDialogSetting);
        commoneDialog.Show();

        var highLight = TutorialController.LoadHighLight();
        var highLightSetting = new TutorialHighLightSetting();
        highLightSetting.position = new Vector2(0, -17.5f);
        highLightSetting.size = new Vector2(854, 200);
        highLightSetting.intensity = 1f;
        highLight.Setup(highLightSetting);
    }

    /// <summary>
    /// Cut-out spans 854 by 400 from y -230, centred at y -30 like the highlight; the arrow sits at
    /// x 427 - 167 = 260 near the right edge.
    /// </summary>
    private void ShowSaveTip() {
        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(-427, -230, 854, 400);
        mask.MaskRectangle.meshWrapper.Color = new Color(0f, 0f, 0f, 100f / 255f);
        mask.okAction = () => {
        };

        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        arrowSetting.arrowPos = new Vector2(427 - 167, -180);
        arrowSetting.arrowAngle = new Vector3(0, 0, 180);
        arrowSetting.StartPosition = new Vector3(50, 0, 0);
        arrowSetting.EndPosition = new Vector3(0, 0, 0);
        arrow.Setup(arrowSetting);
        arrow.Show();

        var highLight = TutorialController.LoadHighLight();
        var highLightSetting = new TutorialHighLightSetting();
        highLightSetting.position = new Vector2(0, -30);
        highLightSetting.size = new Vector2(854, 400);
        highLightSetting.intensity = 1f;
        highLight.Setup(highLightSetting);
    }

    /// <summary>
    /// Goes through LoadCommonDialog to get the bubble, then hides it rather than unloading it.
    /// </summary>
    private void HideCommonDialog() {
        var commoneDialog = TutorialController.LoadCommonDialog();
        commoneDialog.Hide();
    }
    private void HideGuideDialog() {
        var guideDialog = TutorialController.LoadGuideDialog();
        guideDialog.Hide();
    }

    /// <summary>
    /// Mirrors the garage's dialog visibility onto the tutorial overlays only during Upgrade, or
    /// during UpgradeDeliver while syncing is still on.
    /// </summary>
    private void OnTutorialCommonDialogVisible(bool isVisible) {
        if (TutorialController.Step == TutorialController.TutorialStep.Upgrade ||
            (TutorialController.Step == TutorialController.TutorialStep.UpgradeDeliver &&
                m_syncDeliverTipsVisible)) {
            var commoneDialog = TutorialController.LoadCommonDialog();
            var arrow = TutorialController.LoadArrow();
            var mask = TutorialController.LoadMask();
            var highLight = TutorialController.LoadHighLight();

            if (isVisible) {
                // The bubble is the only overlay gated by the flag; arrow, mask and highlight
                // always follow isVisible.
                if (m_showCommonDialogOnVisible) commoneDialog.Show();
                arrow.Show();
                mask.Show();
                highLight.Show();
            } else {
                commoneDialog.Hide();
                arrow.Hide();
                mask.Hide();
                highLight.Hide();
            }
        }
    }

    /// <summary>
    /// Tags the friends reminder before the dialog opens so that animation events arriving while it
    /// runs already route to the friends tips; the coroutine ends when the dialog closes.
    /// </summary>
    IEnumerator ShowFriendsDialog() {
        m_isTaggedFreindsRemind = true;

        var guideDialog = TutorialController.LoadGuideDialog();
        var guideDialogSetting = new TutorialGuideDialogSetting();
        // On confirm, the queue and back action stay off and the friends trigger is marked done;
        // they are turned back on in ShowClickAddFriendTip's okAction.
        guideDialogSetting.okAction = () => {
            EventQueue.IsEnable = false;
            SocialView.DefaultID = 1;
            BackController.isEnable = false;
            BackController.isEnable = false;

            TutorialController.MarkDone(TutorialController.TriggerTutorial.Friends);
        };
        guideDialogSetting.message = StringConfig.GetString("tutorialFriend");
        guideDialog.Setup(guideDialogSetting);
        guideDialog.Show(true);
        AudioController.PlayNpc(13);

        while (!guideDialog.IsClose)
            yield return null;
    }

    /// <summary>
    /// Same flow as the friends dialog, but for the club: the tag is cleared and input restored in
    /// ShowClickClubTip's okAction.
    /// </summary>
    IEnumerator ShowClubDialog() {
        m_isTaggedClubRemind = true;

        var guideDialog = TutorialController.LoadGuideDialog();
        var guideDialogSetting = new TutorialGuideDialogSetting();
        guideDialogSetting.okAction = () => {
            EventQueue.IsEnable = false;
            BackController.isEnable = false;
            BackController.isEnable = false;

            TutorialController.MarkDone(TutorialController.TriggerTutorial.Club);
        };
        guideDialogSetting.message = StringConfig.GetString("tutorialClub");
        guideDialog.Setup(guideDialogSetting);
        guideDialog.Show(true);
        AudioController.PlayNpc(16);

        while (!guideDialog.IsClose)
            yield return null;
    }

    /// <summary>
    /// The 1000 by 1000 cut-out from -500 covers the whole screen, so the arrow is the only guide.
    /// Tapping unloads all overlays but keeps the friends tag, so a later type 5 event still shows
    /// the add-friend tip.
    /// </summary>
    private void ShowClickFriendsTip() {
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(0, -240, 0));
        Debug.LogWarning("ShowClickFriendsTip - Begin");

        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(-500, -500, 1000, 1000);
        mask.okAction = () => {
            TutorialController.UnloadAll();
        };

        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        arrowSetting.arrowPos = new Vector2(260 - 183.5f, pos.y + 170f);
        arrowSetting.arrowAngle = new Vector3(0, 0, 270);
        arrowSetting.StartPosition = new Vector3(0, 0, 0);
        arrowSetting.EndPosition = new Vector3(0, -30, 0);
        arrow.Setup(arrowSetting);
        arrow.Show();

        Debug.LogWarning("ShowClickFriendsTip - End");
    }

    /// <summary>
    /// Uses the top edge, FitPosition(0, 240), and points the arrow 325 below it. Tapping ends the
    /// friends flow by unloading everything, re-enabling input and clearing the tag.
    /// </summary>
    private void ShowClickAddFriendTip() {
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(0, 240, 0));

        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(-500, -500, 1000, 1000);
        mask.okAction = () => {
            TutorialController.UnloadAll();
            EventQueue.IsEnable = true;
            BackController.isEnable = true;
            BackController.isEnable = true;

            m_isTaggedFreindsRemind = false;
        };

        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        arrowSetting.arrowPos = new Vector2(-195f, pos.y - 325f);
        arrowSetting.arrowAngle = new Vector3(0, 0, 90);
        arrowSetting.StartPosition = new Vector3(0, -30, 0);
        arrowSetting.EndPosition = new Vector3(0, 0, 0);
        arrow.Setup(arrowSetting);
        arrow.Show();
    }

    /// <summary>
    /// Waits on a local flag set in okAction rather than on IsClose. idx picks the icon as idx - 1,
    /// so idx 2 gives status 1 and idx 6 gives status 5.
    /// </summary>
    IEnumerator ShowTierDialog(int idx) {
        if (idx == 2)
            m_isTaggedToDealerShopTip = true;

        bool isWaiting = true;

        var guideDialog = TutorialController.LoadGuideDialog();
        var guideDialogSetting = new TutorialGuideDialogSetting();
        guideDialogSetting.okAction = () => {
            EventQueue.IsEnable = false;
            isWaiting = false;

            // Tiers other than 2 finish immediately: e.g. idx 4 unloads all, marks trigger value 6
            // (idx + 2) done and restores input. Tier 2 keeps back disabled and waits for the
            // dealership tip.
            if (idx != 2) {
                TutorialController.UnloadAll();
                TutorialController.MarkDone((TutorialController.TriggerTutorial)(idx + 2));
                EventQueue.IsEnable = true;
                BackController.isEnable = true;
            } else {
                BackController.isEnable = false;
                BackController.isEnable = false;
                TutorialController.MarkDone(TutorialController.TriggerTutorial.T2);
            }

        };
        guideDialogSetting.message = StringConfig.GetString("tutorialTopCar");
        guideDialogSetting.tierIconStatus = (TutorialGuideDialog.TierIconStatus)(idx - 1);
        guideDialog.Setup(guideDialogSetting);
        guideDialog.Show(true);
        AudioController.PlayNpc(14);

        while (isWaiting)
            yield return null;
    }

    /// <summary>
    /// Full-screen cut-out with an arrow at x -66.5; tapping unloads all overlays, restores queue
    /// and back action, and clears the club tag.
    /// </summary>
    private void ShowClickClubTip() {
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(0, -240, 0));
        Debug.LogWarning("ShowClickClubTip - Begin");

        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(-500, -500, 1000, 1000);
        mask.okAction = () => {
            TutorialController.UnloadAll();

            EventQueue.IsEnable = true;
            BackController.isEnable = true;
            BackController.isEnable = true;

            m_isTaggedClubRemind = false;
        };

        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        arrowSetting.arrowPos = new Vector2(-66.5f, pos.y + 170f);
        arrowSetting.arrowAngle = new Vector3(0, 0, 270);
        arrowSetting.StartPosition = new Vector3(0, 0, 0);
        arrowSetting.EndPosition = new Vector3(0, -30, 0);
        arrow.Setup(arrowSetting);
        arrow.Show();

        Debug.LogWarning("ShowClickClubTip - End");
    }

    /// <summary>
    /// Tapping unloads all, re-enables the queue, flags the dealer shop tutorial as showing and
    /// pre-selects a random car from the T2 collection for the booth before clearing the tag.
    /// </summary>
    private void ShowClickDealershipTip() {
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(0, -240, 0));
        Debug.LogWarning("ShowClickDealershipTip - Begin");

        var mask = TutorialController.LoadMask();
        mask.HighLightedRect = new Rect(-500, -500, 1000, 1000);
        mask.okAction = () => {
            TutorialController.UnloadAll();

            EventQueue.IsEnable = true;

            TutorialController.isDealerShopTutorialShowing = true;

            BoothController.PreSelectCarID = GameConfig.Instance.carOption.RandomInT(CarDataCollection.Collection.T2).carId;
            m_isTaggedToDealerShopTip = false;
        };

        var arrow = TutorialController.LoadArrow();
        var arrowSetting = new TutorialArrowSetting();
        arrowSetting.arrowPos = new Vector2(219.5f, pos.y + 170f);
        arrowSetting.arrowAngle = new Vector3(0, 0, 270);
        arrowSetting.StartPosition = new Vector3(0, 0, 0);
        arrowSetting.EndPosition = new Vector3(0, -30, 0);
        arrow.Setup(arrowSetting);
        arrow.Show();

        Debug.LogWarning("ShowClickDealershipTip - End");
    }


    /// <summary>
    /// Dims the whole screen with a zero-size cut-out; isMade picks z -215 over the default -150,
    /// and noDown, true by default, also hides highlight, bubble and arrow.
    /// </summary>
    private void ShowMask(bool isMade = false, bool noDown = true) {
        var mask = TutorialController.LoadMask();
        mask.MaskRectangle.meshWrapper.Color = new Color(0f, 0f, 0f, 100f / 255f);
        if (!isMade) {
            mask.transform.localPosition = new Vector3(0f, 0f, -150f);
        } else {
            mask.transform.localPosition = new Vector3(0f, 0f, -150f + -65f);
        }
        mask.HighLightedRect = new Rect(0f, 0f, 0f, 0f);
        if (noDown) {
            TutorialController.LoadHighLight().Hide();
            TutorialController.LoadCommonDialog().Hide();
            TutorialController.LoadArrow().Hide();
        }

    }

    /// <summary>
    /// Routes animation-done codes by step: 0, 1 and 2 drive the EditProfile tips, 3 and 4 the two
    /// upgrade tips, and in End, 3 picks one tagged tip with priority friends, then dealership,
    /// then club, while 5 shows the add-friend tip only when friends is tagged. Other combinations
    /// are ignored.
    /// </summary>
    private void OnAniDoneForTutorial(int type) {
        if (TutorialController.Step == TutorialController.TutorialStep.EditProfile) {
            if (type == 0) {
                ShowModifyProfileTip();
            } else if (type == 1) {
                ShowClickAvatarTip();
            } else if (type == 2) {
                ShowEnterNameTip();
            }
        } else if (TutorialController.Step == TutorialController.TutorialStep.Upgrade) {
            if (type == 3) {
                ShowClickUpgrade1Tip();
            } else if (type == 4) {
                ShowClickUpgrade2Tip();
            }
        } else if (TutorialController.Step == TutorialController.TutorialStep.End) {
            if (type == 3) {
                if (m_isTaggedFreindsRemind) {
                    ShowClickFriendsTip();
                } else if (m_isTaggedToDealerShopTip) {
                    ShowClickDealershipTip();
                } else if (m_isTaggedClubRemind) {
                    ShowClickClubTip();
                }
            } else if (type == 5 && m_isTaggedFreindsRemind) {
                ShowClickAddFriendTip();
            }
        }
    }
}
