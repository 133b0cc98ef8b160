/*
 * Shows in-game dialogs when an upgrade or a car delivery completes, re-logs on after a network
 * reconnect, asks before exiting, and measures frames per second. Setup subscribes the handlers to
 * the upgrade, deliver and reconnect events. The upgrade and deliver handlers never show a dialog
 * directly. They push a coroutine into EventQueue under a category key, so each dialog waits its
 * turn. The coroutine holds its queue slot until its dialog is hidden. UpdateFrame must run once
 * per frame for RealFPS to mean frames per second.
 */
using System;
using System.Collections;
using UnityEngine;
using Lantevan.JallaBex;
using Lantevan.Jallabex.Protocol.GameData;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan;

public class AppController {
    private static float m_frameCounter = 0;
    private static float m_lastFrameFlashTime = 0;
    private static float m_realFPS = 0;

    public static void Setup() {
        UpgradeController.delegateOnUpgradeDone += OnUpgradeDone;
        DeliverController.delegateOnDeliverDone += OnDeliverDone;
        DRNetwork.onReconnected += OnReconnected;
    }

    public static void Exit() {
        // Stays null until ShowExitDialog's callback hands back the dialog; the "No" action reads
        // this captured variable, so it only works after that callback has run.
        AndroidUI.AlertDialog dialog = null;
        AndroidUI.DialogSetting setting = new AndroidUI.DialogSetting() {
            Title = "Exit Game?",
            PositiveText = "Yes",
            NegitiveText = "No"
        };

        setting.OnPositive = new Action(() => {
            UnityEngine.Application.Quit();
        });
        setting.OnNegitive = new Action(() => {
            dialog.Dismiss();
        });
        AndroidUI.ShowExitDialog(setting, (d) => {
            dialog = d;
        });
    }

    private static IEnumerator ShowUpgradeDone(UpgradeController.Deliver deliveredData) {

        // Skips the dialog if the user's level has changed since this upgrade was recorded.
        if (deliveredData.m_oldLevel != UserProfile.UserLevel) {
            yield break;
        }

        UpgradeDoneDialogSetting setting = new UpgradeDoneDialogSetting();
        // On closing, opens the upgrade page and drops any other queued UPGRADE_DONE entries while
        // the queue is disabled, then re-enables the queue on the next frame.
        setting.quitHandler = (() => {
            GaragePageController.ToPageWithoutPushCurrent(GaragePageController.PageType.Upgrade);
            EventQueue.IsEnable = false;
            EventQueue.Clear(EventQueue.UPGRADE_DONE);
            MainThreadRunner.RunOnNextFrame(() => {
                EventQueue.IsEnable = true;
            });
        });

        setting.carUUID = deliveredData.carUUID;
        setting.carAssembly = deliveredData.assembly;
        setting.oldLvl = deliveredData.m_oldLevel;
        setting.expGot = deliveredData.m_expAdded;
        UpgradeDoneDialog upgradeDialog = DialogManager.LoadDialog<UpgradeDoneDialog>();
        upgradeDialog.Setup(setting);

        // The dialog is shown only after the upgrade effect reports it is done through its
        // callback.
        bool delayed = false;
        EffectManager.PlayUpgradeEffectAndShake(() => {
            delayed = true;
        });
        while (!delayed) yield return 0;

        upgradeDialog.Show();
        while (!upgradeDialog.IsHide) yield return 0;
    }

    private static void OnUpgradeDone(UpgradeController.Deliver deliveredData) {
        // The player is already on the garage upgrade page, so nothing is queued.
        if (SceneController.currentType == SceneController.Type.Garage
            && GaragePageController.CurrentPage == GaragePageController.PageType.Upgrade) {
            return;
        }
        EventQueue.PushAction(EventQueue.UPGRADE_DONE, ShowUpgradeDone(deliveredData));
    }

    private static IEnumerator ShowDeliverDone(DeliverController.Deliver deliveredData) {
        // Shows the dialog only when the delivered car is not the car currently in use.
        if (deliveredData.Profile.car_id != GarageController.MyCarProfile.car_id) {
            CarDataObject carDataObject = GameConfig.Instance.carOption.FindByID(deliveredData.Profile.car_id);
            CarDeliverDoneDialog deliverDialog = DialogManager.LoadCarDeliverDoneDialog(carDataObject);
            while (!deliverDialog.IsHide) yield return 0;
        } 
    }

    private static void OnDeliverDone(DeliverController.Deliver deliveredData) {
        if (TutorialController.Step == TutorialController.TutorialStep.BoothDeliverCar) {
            return;
        }
        // Clears earlier DELIVER_DONE entries first, so the newest delivery replaces any that are
        // still waiting.
        EventQueue.Clear(EventQueue.DELIVER_DONE);
        EventQueue.PushAction(EventQueue.DELIVER_DONE, ShowDeliverDone(deliveredData));
    }

    public static float RealFPS {
        get {
            return m_realFPS;
        }
    }

    /// <summary>
    /// For example, 58 calls spread over the first full second of Time.time set m_realFPS to 58 and
    /// restart the count.
    /// </summary>
    public static void UpdateFrame() {
        m_frameCounter++;
        if (UnityEngine.Time.time - m_lastFrameFlashTime >= 1) {
            m_realFPS = m_frameCounter;
            m_lastFrameFlashTime = UnityEngine.Time.time;
            m_frameCounter = 0;
        }
    }

    private static void OnReconnected() {
        LogonController.Logon(() => {

        });
    }
}
