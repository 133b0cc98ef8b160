/*
 * Static glue between the settings dialog and game state. ShowSetting loads the settings asset
 * bundle asynchronously, then the SettingPanelView dialog, and passes the dialog to
 * RegisterAndShow. RegisterAndShow copies the current audio, notification, link and reward state
 * into the view. It also installs click handlers that flip stored settings or call the login,
 * network and Facebook controllers, and those calls update the view from their callbacks. The
 * shared _assets handle carries the load callback and is unloaded once the dialog exists, and
 * again in HideSetting.
 */
using System;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class SettingController
{
    /// <summary>
    /// One bundle handle for the whole class; ShowSetting replaces its onLoad on every call, so
    /// overlapping calls keep only the latest callback.
    /// </summary>
    private static SceneController.AssetsObject _assets = new SceneController.AssetsObject("UI_Setting.unity3d");


    public static void BindToFacebook(Action onBind)
    {
        LogonController.BindToFacebook(onBind);
    }

    public static void BindToGooglePlus(Action onBind)
    {
        LogonController.BindToGooglePlus(onBind);
    }

    public static void RegisterAndShow(SettingPanelView settingViewInstance)
    {
        var settingView = settingViewInstance;
        // The view mirrors the stored flag: the push handler toggles
        // OffLineNotificationController.IsPushAd and writes the new value back, keeping view and
        // store equal.
        settingView.notificationStatu = OffLineNotificationController.IsPushAd;
        settingView.SetPushEvent(() =>
        {
            OffLineNotificationController.IsPushAd = !OffLineNotificationController.IsPushAd;
            settingView.notificationStatu = OffLineNotificationController.IsPushAd;
        });
        settingView.SetCloseEvent(() => { GaragePageController.Back(); });

        settingView.musicStatu = GlobalAudioSetting.IsMuteMusic;
        // These handlers flip only the stored audio flags; SettingPanelView's music and sound
        // events flip the button's own displayed state after calling them.
        settingView.SetMusicEvent(() => { GlobalAudioSetting.IsMuteMusic = !GlobalAudioSetting.IsMuteMusic; });
        settingView.soundStatu = GlobalAudioSetting.IsMuteSound;
        settingView.SetSoundEvent(() => { GlobalAudioSetting.IsMuteSound = !GlobalAudioSetting.IsMuteSound; });
        settingView.SetFacebookEvent(() =>
        {
            // When unlinked, binding shows the logout label on success and sets the reward to 0,
            // which hides the badge. When linked, a confirmation runs first, then the unbind,
            // which restores the login label and shows a toast.
            if (!LogonController.isBoundToFacebook)
            {
                BindToFacebook(() =>
                {
                    settingView.facebookStatu = SettingPanelView.ButtonStatus.UnBinding;
                    settingView.SetFacebookAward(AwardType.Gold, 0);
                });
            }
            else
            {
                ShowUnlinkWarning(() =>
                {
                    LogonController.UnbindFacebook(() =>
                    {
                        settingView.facebookStatu = SettingPanelView.ButtonStatus.Binding;
                        TopNotificationController.PushToast(StringConfig.GetString("DialogFaceBookUnlinkSuccessful"));
                    });
                });
            }
        });
        settingView.SetGooglePlusEvent(() =>
        {
            if (!LogonController.isBoundToGooglePlus)
            {
                BindToGooglePlus(() =>
                {
                    settingView.googlePlusStatu = SettingPanelView.ButtonStatus.UnBinding;
                    settingView.SetGooglePlusAward(AwardType.Gold, 0);
                });
            }
            else
            {
                ShowUnlinkWarning(() =>
                {
                    LogonController.UnbindGooglePlus(() =>
                    {
                        settingView.googlePlusStatu = SettingPanelView.ButtonStatus.Binding;
                        TopNotificationController.PushToast(StringConfig.GetString("DialogGoogleUnlinkSuccessful"));
                    });
                });
            }
        });
        settingView.SetRateEvent(() =>
        {
            Application.OpenURL(URLConstant.RateUsURL);

            // The rating page opens on every tap, but the reward is requested only when a positive
            // amount is configured and the user has not rated yet.
            if (EconomyData.RateGameCount > 0 && !UserProfile.hasRate)
            {
                DRNetwork.RequestAwardAction(AwardAction.RateGame, EconomyData.RateGameCount,
                    x =>
                    {
                        // The response carries new totals, which replace the local balances
                        // instead of being added to them.
                        UserProfile.Dollar = x.diamondNum;
                        UserProfile.Gold = x.gold;
                        TopNotificationController.PushToast("Thanks for your rating.Got " +
                                                            EconomyData.RateGameCount + " free gold!");
                        UserProfile.hasRate = true;
                        settingView.SetRateAward(AwardType.Gold, 0);
                    });
            }
        });
        settingView.SetHelpEvent(() => { HelpCenter.LoadIndex(); });
        settingView.SetEmailEvent(() => { OpenEmail(); });
        settingView.SetLikeUsEvent(
            () =>
            {
                // After a successful like, the label and badge update at once, and
                // ReqLikeFacebookAction then claims the reward.
                FacebookController.Like(URLConstant.FaceBookPageID, URLConstant.facebookURL, () =>
                {
                    settingView.liked = true;
                    settingView.SetLikeUsAward(AwardType.Gold, 0);
                    ReqLikeFacebookAction();
                });
            });
        settingView.SetDevelopInfoEvent(() => { HelpCenter.LoadLegalPage(); });
        // Each badge shows 0 (hidden) when its action is already done, otherwise the configured
        // amount. For example, a user not logged in with Facebook sees
        // EconomyData.FacebookBinding.
        settingView.SetFacebookAward(AwardType.Gold, UserProfile.isLoginFacebook ? 0 : EconomyData.FacebookBinding);
        settingView.SetGooglePlusAward(AwardType.Gold,UserProfile.isLoginGooglePlus?0:EconomyData.GooglePlusBinding);
        settingView.SetLikeUsAward(AwardType.Gold, UserProfile.likeFlag ? 0 : EconomyData.LikeUs);
        settingView.SetRateAward(AwardType.Gold, UserProfile.hasRate ? 0 : EconomyData.RateGameCount);
        settingView.SetFollowUsAward(AwardType.Gold, UserProfile.hasFollowed ? 0 : EconomyData.FollowUs);
        settingView.liked = UserProfile.likeFlag;
        settingView.followed = UserProfile.hasFollowed;
        settingView.liked = UserProfile.likeFlag;
        settingView.facebookStatu =
            LogonController.isBoundToFacebook ? SettingPanelView.ButtonStatus.UnBinding : SettingPanelView.ButtonStatus.Binding;
        settingView.googlePlusStatu =
            LogonController.isBoundToGooglePlus ? SettingPanelView.ButtonStatus.UnBinding : SettingPanelView.ButtonStatus.Binding;
        settingView.SetQuitEvent(() => { Application.Quit(); });
        // Show comes last, after every label, status and handler is in place.
        settingView.Show();
    }

    public static void OpenEmail()
    {
        // Leading blank lines leave room for the user's own text above the block of device, locale
        // and account details.
        var message = "\r\n\r\n\r\n\r\n\r\n" +
                      "os  " + SystemInfo.operatingSystem +
                      "\r\nversion  " + "1.0.5" +
                      "\r\ndevice_name  " + SystemInfo.deviceModel +
                      "\r\ngraphics_device_name  " + SystemInfo.graphicsDeviceName +
                      "\r\nmemory_size  " + SystemInfo.systemMemorySize +
                      "\r\ncountry " + PlatformUtil.Country +
                      "\r\nlanguage " + Application.systemLanguage +
                      "\r\nguid " + LogonController.uuid +
                      "\r\n***********************PLEASE DO NOT DELETE ABOVE****************************\r\n\r\n\r\n\r\n";

        // EscapeURL encodes spaces as '+', which a mailto body would show literally, so each '+'
        // becomes %20.
        message = WWW.EscapeURL(message).Replace("+", "%20");
        Application.OpenURL("mailto:feedback@support.example " + "?subject=JallaBex FeedBack&body=" + message);
    }


    private static void ReqLikeFacebookAction()
    {
        // Returning early and setting likeFlag before the request stops repeated like callbacks
        // from claiming twice; the networking indicator stays up until the reply arrives.
        if (UserProfile.likeFlag)
            return;
 
        UserProfile.likeFlag = true;
        DialogManager.ShowNetworking();
        DRNetwork.RequestAwardAction(AwardAction.FollowFacebook, EconomyData.LikeUs, x =>
        {
            DialogManager.HideNetworking();

            UserProfile.Dollar = x.diamondNum;
            UserProfile.Gold = x.gold;
        }
            );
    }



    public static void ShowSetting()
    {
        // Back handling is off while the bundle and dialog load, and is switched on again once the
        // dialog is registered.
        BackController.isEnable = false;
        _assets.onLoad =
            assetBundle =>
                DialogManager.LoadDialogAsync<SettingPanelView>(
                    settingView =>
                    {
                        RegisterAndShow(settingView);
                        // The bundle is released as soon as the dialog is built; HideSetting
                        // unloads it again after removing the dialog.
                        _assets.Unload(false);
                        BackController.isEnable = true;
                    });
        _assets.LoadAsync();
    }

    public static void HideSetting()
    {
        DialogManager.UnloadDialog<SettingPanelView>();
        _assets.Unload(false);
    }

    private static void ShowUnlinkWarning(Action confirmCallback)
    {
      // The warning dialog is created synchronously, and the given action runs only from its OK
      // click, and only if it is not null.
      var onConfirm = confirmCallback;
      var warningDialog=  DialogManager.LoadDialog<WarningDialog>();
        warningDialog.Setup(new WarningDialogSetting()
        {
            warningStr = StringConfig.GetString("DialogUnlinkTips"),
            onOkClick=()=>{
            if(onConfirm != null)
                       onConfirm();
            }
        });
        warningDialog.Show();
    
    }
}
