/*
 * Runs the boot sequence from the loading screen to the first game scene. Awake opens the
 * BootstrapLoading dialog, and the Start coroutine then steps through strings, config, network
 * reachability, version check, server connection, logon, asset-version check and game data,
 * updating the status text before each step. Blocking steps wait frame by frame on flags set by
 * callbacks, and failures show dialogs that either retry the step or quit. The end of Start picks
 * between a new-user path into tutorial racing and OnGetServerDataDone, which routes everyone
 * else.
 */
using System.Collections;
using UnityEngine;

public class LogonBoot : MonoBehaviour
{
    int m_checkVersionCounter;
    BootstrapLoading m_bootstrapLoding;

    /// <summary>
    /// OK calls CheckVersion again with the same callback, so a failed check is retried each time
    /// the player presses it, and the caller's waiting flag is only set once a check succeeds.
    /// </summary>
    void ShowCheckVersionFailedDialog(System.Action yesEvent)
    {
        System.Action callBack = yesEvent;
        WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
        WarningDialogSetting setting = new WarningDialogSetting();
        setting.warningStr = StringConfig.GetString("DialogCheckVersionFailed");
        setting.onOkClick = ()=>
        {
            CheckVersion(callBack);
        };
        setting.showOneOption = true;
        dialog.Setup(setting);
        dialog.maskClickClose = false;
        dialog.Show();
    }

    /// <summary>
    /// Offers an upgrade that opens the response's URL; the dialog cannot be closed by tapping the
    /// mask, and only the OK action is set here.
    /// </summary>
    void ShowNeedUpdateDialog(HttpClient.VersionResponse data)
    {
        HttpClient.VersionResponse parseData = data;
        LongMessageDialog dialog = DialogManager.LoadDialog<LongMessageDialog>();
        LongMessageDialog.LongMessageDialogSetting setting = new LongMessageDialog.LongMessageDialogSetting();
        setting.Describe = parseData.message;
        setting.isShowYes = false;
        setting.OkButtonLabel = StringConfig.GetString("DialogUpgrade");
        setting.NoButtonLabel = StringConfig.GetString("DialogLater");
        setting.OkEvent = () =>
        {
            Application.OpenURL(parseData.url);
        };
        setting.isShowYes = true;
        setting.IsClearModels = false;
        setting.TitleKey = "titleGetUpdates";
        dialog.Setup(setting);
        dialog.maskClickClose = false;
        dialog.Show();
    }

    /// <summary>
    /// A null message falls back to "Server Error"; OK quits the application, so this dialog ends
    /// the session.
    /// </summary>
    void ShowGameServerError(string errorMessage)
    {
        if (errorMessage == null)
            errorMessage = "Server Error";
        LongMessageDialog dialog = DialogManager.LoadDialog<LongMessageDialog>();
        LongMessageDialog.LongMessageDialogSetting setting = new LongMessageDialog.LongMessageDialogSetting();
        setting.Describe = errorMessage;
        setting.isShowYes = false;
        setting.OkButtonLabel = StringConfig.GetString("LabelOK");
        setting.OkEvent = () =>
        {
            Application.Quit();
        };
        setting.isShowYes = true;
        setting.TitleKey = "titleServerMaintenance";

        dialog.Setup(setting);
        dialog.maskClickClose = false;
        dialog.Show();
    }


    /// <summary>
    /// Handles the response in priority order: no response shows the retry dialog, a required
    /// update shows the upgrade dialog, an empty server field shows the server error, and only
    /// otherwise is the minimum asset version stored and the callback run. In the update and
    /// server-error cases the callback is never called.
    /// </summary>
    void CheckVersion(System.Action versionIsOkCallback)
    {

        m_bootstrapLoding.LoginInfoText = StringConfig.GetString("LodeCheckVersion");

        DRNetwork.CheckVersion((data) =>
        {
            if (data == null)
            {
                m_bootstrapLoding.LoginInfoText = StringConfig.GetString("LodeCheckVersionFailed");
                ShowCheckVersionFailedDialog(versionIsOkCallback);
            }
            else
            {
                if (data.require)
                {

                    ShowNeedUpdateDialog(data);

                }
                else
                {
                    if (string.IsNullOrEmpty(data.server))
                    {
                        ShowGameServerError(data.error);
                    }
                    else
                    {
                        // Stored here before Start later calls DynamicResources.CheckAssetVersion.
                        DynamicResources.MinimumAssetVersion = data.assetVersion;
                        versionIsOkCallback();
                    }
                }
            }

        });
    }

    /// <summary>
    /// Turns the callback-based check into a coroutine by polling a local flag once per frame; if
    /// the upgrade or server-error dialog is shown, the flag never turns true and this keeps
    /// waiting.
    /// </summary>
    IEnumerator RoutineKeepCheckVersion()
    {
        bool versionIsOk = false;
        CheckVersion(() =>
        {
            versionIsOk = true;
        });

        while (!versionIsOk)
        {
            yield return 0;

        }
    }

    int KBToMB(float kb)
    {
        // Integer division truncates: 1500 KB gives 1 MB, and anything below 1024 KB gives 0.
        int mb = (int)( kb / 1024);
        return mb;
    }
    /// <summary>
    /// Starts the download with three callbacks: one naming the current asset and its size, one for
    /// the amount loaded, and one when everything is done. It waits for the done callback, then
    /// reloads GameConfig and strings only if an asset with that name was reported, so new
    /// downloads replace the copies Start loaded earlier.
    /// </summary>
    IEnumerator DownLoadAsset()
    {
        bool finish = false;
        string assetName = string.Empty;
        int assetSize = 0;
        m_bootstrapLoding.ShowLoadingProgress = true;
        m_bootstrapLoding.Progress = 0.0f;
        bool gameConfigFinish = false;
        bool localizeFinish = false;
        DynamicResources.StartDownload((name, size) =>
        {
            assetName = name;
            assetSize = size;
            if (assetName == "GameConfig")
            {
                gameConfigFinish = true;
            }
            else if (assetName == "Localize")
            {
                localizeFinish = true;
            }
        }, (loadedSize) =>
        {

            // Under 1 MB the text uses KB, since the MB form would read 0MB.
            if (KBToMB(loadedSize) > 0)
            {
                m_bootstrapLoding.LoginInfoText = StringConfig.GetString("LodeDownload") + " " + assetName + " \n " + KBToMB(loadedSize) + "MB/" + KBToMB(assetSize) + "MB";
            }
            else
            {
                m_bootstrapLoding.LoginInfoText = StringConfig.GetString("LodeDownload") + " " + assetName + " \n " + (int)loadedSize + "KB/" + assetSize + "KB";
            }

            // Fraction of the current asset's size, e.g. 512 loaded of 2048 gives 0.25.
            m_bootstrapLoding.Progress = loadedSize * 1.0f / assetSize;
        }, () =>
        {
            DynamicResources.SaveAssetVersion();
            finish = true;
        });

        while (!finish)
        {
            yield return 0;
        }
        if (gameConfigFinish)
        {
            yield return GameConfig.LoadConfig();
        }
        if (localizeFinish)
        {
            yield return StringConfig.Load();
        }
        m_bootstrapLoding.ShowLoadingProgress = false;
    }


    /// <summary>
    /// Drops any existing connection first, then tries to connect until DRNetwork reports a
    /// connection. The inner loop returns as soon as a connection exists; after a failed attempt it
    /// waits until the player presses OK on the timeout dialog, which sets retry and sends the
    /// outer loop into another Connect, while the other button quits.
    /// </summary>
    IEnumerator ConnectServer()
    {
        Debug.Log("start connect");
        float start = Time.realtimeSinceStartup;
        yield return DRNetwork.DisConnect(()=> { });

        bool retry = false;
        while (!DRNetwork.hasConnected())
        {
            retry = false;
            DRNetwork.Connect((b) =>
            {
                if (b)
                {

                }
                else
                {
                    WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
                    WarningDialogSetting setting = new WarningDialogSetting();
                    setting.showOneOption = false;
                    setting.warningStr = StringConfig.GetString("DialogTimeout");
                    setting.titleName = "titleServerTimeout";
                    setting.onOkClick = () =>
                    {
                        retry = true;
                    };
                    setting.onNoClick = () =>
                    {
                        Application.Quit();
                    };
                    dialog.Setup(setting);
                    dialog.Show();

                }
            });
            while(!retry)
            {
                if (DRNetwork.hasConnected())
                {
                    yield break;
                }
                yield return 0;
            }
        }

    }

    IEnumerator CheckNetwork()
    {
        // Shows a blocking dialog while the internet is unreachable and rechecks only after the
        // player closes it, so it loops until the device reports a connection.
        while (Application.internetReachability == NetworkReachability.NotReachable)
        {
            WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
            WarningDialogSetting setting = new WarningDialogSetting();
            setting.showOneOption = true;
            setting.warningStr = StringConfig.GetString("DialogNetworkUnavailable");
            setting.titleName = "titleInfo";
            dialog.Setup(setting);
            dialog.maskClickClose = false;
            dialog.Show();
            while (!dialog.IsHide)
            {
                yield return 0;
            }
        }
    }

    /// <summary>
    /// Opens the loading dialog here so Start and each later step can write status text and
    /// progress to it.
    /// </summary>
    void Awake()
    {
        m_bootstrapLoding = DialogManager.LoadDialog<BootstrapLoading>();
        m_bootstrapLoding.Show();
        m_bootstrapLoding.ShowLoadingProgress = false;
    }

    /// <summary>
    /// Order matters: strings load before the first status text is looked up, the version check
    /// must pass before connecting, and logon comes before the asset-version check and game data.
    /// </summary>
    IEnumerator Start()
    {
        MainThreadRunner.StopAllCoroutine();

        DialogManager.UnloadDialog<SceneLoadingDialog>();
        yield return DRNetwork.DisConnect(()=> { });

        FTCountlyUtil.DeviceInformation.DID = LogonController.uuid;

        yield return StringConfig.Load();

        m_bootstrapLoding.LoginInfoText = StringConfig.GetString("LodeLoadConfig");
        yield return GameConfig.LoadConfig();

        m_bootstrapLoding.LoginInfoText = StringConfig.GetString("LodeCheckNetwork");
        yield return StartCoroutine(CheckNetwork());

        yield return StartCoroutine(RoutineKeepCheckVersion());

        m_bootstrapLoding.LoginInfoText = StringConfig.GetString("LodeConnectToServer");
        yield return StartCoroutine(ConnectServer());

        m_bootstrapLoding.LoginInfoText = StringConfig.GetString("LodeLogon");
        yield return LogonController.Logon(()=> { });

        yield return DynamicResources.CheckAssetVersion(() => { });

        m_bootstrapLoding.LoginInfoText = StringConfig.GetString("LodeGetGameData");
        m_bootstrapLoding.Progress = 0;
        m_bootstrapLoding.ShowLoadingProgress = true;

        yield return LogonController.InitilizeGameData();

        // A new user has a first login, no cars in garage 0 and no pending delivery. Such a player
        // downloads assets before loading common assets and goes straight to tutorial racing,
        // while everyone else loads common assets first and is routed by OnGetServerDataDone.
        if (UserProfile.firstLogin && GarageProfile.GetCars(0).Count == 0 && !DeliverController.HasInDeliver)
        {
            DataAnalysis.LogNewUser();

            m_bootstrapLoding.LoginInfoText = StringConfig.GetString("LodeDownloadAssets");
            yield return StartCoroutine(DownLoadAsset());

            m_bootstrapLoding.LoginInfoText = StringConfig.GetString("LodeLoadCommonAssets");
            yield return SceneController.LoadCommonAssets();
            m_bootstrapLoding.ShowLoadingProgress = true;
            TutorialController.LoadToTutorialRacing();

        }
        else
        {
            m_bootstrapLoding.LoginInfoText = StringConfig.GetString("LodeLoadCommonAssets");
            yield return SceneController.LoadCommonAssets();
            m_bootstrapLoding.LoginInfoText = StringConfig.GetString("LodeDownloadAssets");
            yield return StartCoroutine(DownLoadAsset());
            m_bootstrapLoding.ShowLoadingProgress = true;
            m_bootstrapLoding.LoginInfoText = StringConfig.GetString("LodeLoading");
            OnGetServerDataDone();
            yield break;

        }

    }



    void ShowLoginFailed()
    {
    }

    /// <summary>
    /// Bumps the interstitial and rating counters, then picks the first scene. A first login goes
    /// to the garage tutorial after equipping the first default-garage car, to the booth tutorial
    /// when a delivery is pending, or else to tutorial racing. Later logins resume the career
    /// tutorial by step or otherwise open the garage entry page with the current car.
    /// </summary>
    static void OnGetServerDataDone()
    {
        ADController.CountDownForEachInterstitial++;
        RateController.CarLoadTimes++;

        if (UserProfile.firstLogin)
        {
            if (GarageProfile.GetCars(GarageProfile.GarageID.Default).Count > 0)
            {
                CarProfile playerCar = GarageProfile.GetCars(GarageProfile.GarageID.Default)[0];
                UserProfile.EquipCar(playerCar, () =>
                {
                    TutorialController.LoadToGarage();
                });
            }
            else if (DeliverController.HasInDeliver)
            {
                // Opens the booth on the collection type of the first tier-0 delivery's car.
                BoothController.defaultTab = DeliverController.GetDeliversByTier(0)[0].Profile.car_battle_data.collectionType;
                TutorialController.LoadToTutorialBooth(TutorialController.TutorialStep.BoothDeliverCar);
            }
            else
            {
                TutorialController.LoadToTutorialRacing();
            }

        }
        else
        {
            DRIAPHelper.ConsumeCachedItems();
            switch (TutorialController.Step)
            {
                case TutorialController.TutorialStep.CarrerEntry:
                    TutorialController.LoadToWorldMap();
                    break;
                case TutorialController.TutorialStep.CarrerGo:
                    TutorialController.LoadToCareerRacing(TutorialController.TutorialStep.CarrerGo);
                    break;
                // A player who left during career racing restarts at CarrerGo.
                case TutorialController.TutorialStep.CarrerRacing:
                    TutorialController.LoadToCareerRacing(TutorialController.TutorialStep.CarrerGo);
                    break;
                case TutorialController.TutorialStep.UpgradeEntry:
                    TutorialController.LoadToCareerRacing(TutorialController.TutorialStep.UpgradeEntry);
                    break;
                default:
                    GaragePageController.LoadSetting loadGarageSetting = new GaragePageController.LoadSetting();
                    loadGarageSetting.nextPage = GaragePageController.PageType.Entry;
                    loadGarageSetting.carProfile = UserProfile.CurrentCar;
                    SceneController.Reset();
                    SceneController.ToScene(SceneController.Type.Garage, loadGarageSetting, false);
                    break;
            }


        }
    }
}
