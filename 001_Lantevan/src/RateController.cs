/*
 * Shows the rate dialog from a bundle, gated by a play counter and a done flag kept in PlayerPrefs
 * across restarts.
 */
using Lantevan;
using UnityEngine;

public class RateController {
    static SceneController.AssetsObject _assetObject = new SceneController.AssetsObject("UI_Rate.unity3d");

    public static void Setup()
    {
        CarLoadTimes++;
    }
    static bool RateReminded
    {
        // Rate and No both set this to true, which blocks TryLoad for good.
        get { return PlayerPrefs.GetInt("RateReminder",0)==1; }
        set { PlayerPrefs.SetInt("RateReminder",value?1:0); }
    }

    /// <summary>
    /// The default of 5 lets a fresh install pass the TryLoad check at once. Later resets it to 0,
    /// so one more Setup is needed before the dialog can show again.
    /// </summary>
    public static int CarLoadTimes
    {
        // 这里是GamePlay的次数，每次Setup时加1
        get { return PlayerPrefs.GetInt("GamePlayCountSinceLastRate",5); }
        set { PlayerPrefs.SetInt("GamePlayCountSinceLastRate",value); }
    }

    public static void TryLoad()
    {
        if (RateReminded)
            return;
        if (TutorialController.Step!=TutorialController.TutorialStep.End)
            return;
        if (CarLoadTimes < 1)
            return;
        
        Load();
    }

    public static void Load()
    {
        DialogManager.ShowNetworking();
        // Builds the dialog inside the load callback, then unloads the bundle after Show; the
        // callback returns null.
        _assetObject.onLoad=(AssetBundle asset)=>{
            DialogManager.HideNetworking();
            RateDialog dialog=DialogManager.LoadDialog<RateDialog>();
            RateDialogSetting setting = new RateDialogSetting();

            setting.OnRate = () =>
            {
                RateReminded = true;
                Application.OpenURL(URLConstant.RateUsURL);
            };
            setting.OnLater = () =>
            {
                CarLoadTimes = 0;
            };
            setting.OnNo = () =>
            {
                RateReminded = true;
            };
            dialog.Setup(setting);
            dialog.Show();
            _assetObject.Unload(false);
            return null;
        };

        _assetObject.LoadAsync(_assetObject_Progress);
    }

    public static void Unload()
    {
        DialogManager.UnloadDialog<RateDialog>();
    }

    /// <summary>
    /// Empty progress handler passed to LoadAsync.
    /// </summary>
    static void _assetObject_Progress(float process)
    {
    }
}
