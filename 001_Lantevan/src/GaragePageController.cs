/*
 * Tracks which garage UI page is shown, using a current page plus a stack of earlier pages for
 * Back. ToPage pushes the current page and fires delegateOnPageChange with the old and new page,
 * Back pops and fires it in reverse, and ToPageWithoutPushCurrent switches without touching the
 * stack. Hooks added by RegisterSceneDelegate copy the car profile from a LoadSetting before the
 * garage or friend scene loads, and keep the LoadSetting so DoneLoading can open the first page.
 * OnPageChanged records and restores customization state between Remodel and the design pages, and
 * runs a 5 second idle timer on Main that opens CameraTravel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public static class GaragePageController
{
    /// <summary>
    /// Scene transfer data for Garage or FriendHome: carProfile becomes the shown or friend car,
    /// otherGarage seeds the friend garage, and nextPage is the first page DoneLoading opens.
    /// </summary>
    public class LoadSetting
    {
        public PageType nextPage;
        public CarProfile carProfile;
        public ResponseOtherGarage otherGarage;

        /// <summary>
        /// Copied into _isGarageScene when Garage is entered with a LoadSetting.
        /// </summary>
        public bool enableCameraBack = true;
    }

    public enum PageType
    {
        Empty, // no need init page manager
        NotifyDialogs, // consentMessage, push notify
        Entry,

        Main, // main, level up, assemble, task, jq
        Upgrade, // upgrade parts

        MyCar, // my car
        DesignColorAndDecal, // color, decal
        DesignLicense, // license
        CameraTravel,

        Friend, // friend race
        Social, // rank, Friend

        TakePhoto, // camera

        ProfileEditor, // editor user profile

        ProfileView, // view profile

        Chat, // chat
        
        Remodel, // remodel

        ClubEntry, // team entry
        ClubMain, // team main
        ClubRank, // team ranking list
        ClubCreate, // team create
        ClubEditor, // team old
        
        Task,// Daily Task
        Master,// auto competition
        Setting,//setting

        PushClaim,//Push
        
        TextClaim,//Text
    }
    
    /// <summary>
    /// Pages to return to, with the next Back target on top; the shown page lives in
    /// _currentPageType and is not on the stack.
    /// </summary>
    private static Stack<PageType> _pageStack = new Stack<PageType>();
    private static PageType _currentPageType = PageType.Empty;
    private static LoadSetting _loadSetting = null;
    private static GameObject profileEditor;
    
    /// <summary>
    /// Used only as the key for GameTimer calls, so the idle delay scheduled on Main can be stopped
    /// or restarted elsewhere in this class.
    /// </summary>
    private static readonly object _lock = new object();
    
    public static event Action delegateOnLoadDone;
    public static event Action<PageType, PageType> delegateOnPageChange;

    static GaragePageController()
    {
        // Added during type initialization so OnPageChanged runs on every page change; the class
        // invokes delegateOnPageChange without a null check and relies on this handler.
        delegateOnPageChange += OnPageChanged;
    }

    /// <summary>
    /// Register in Awake() of Game.
    /// </summary>
    public static void RegisterSceneDelegate()
    {
        SceneController.delegatePreSceneChange += PreSceneChange;
        SceneController.delegateOnCompleteSceneChange += OnCompleteSceneChange;
    }
    /// <summary>
    /// Runs before the switch. Entering Garage directly on DesignColorAndDecal records the color
    /// and decal here, because no Remodel-to-design change will happen to record them.
    /// </summary>
    private static void PreSceneChange(SceneController.Type old, SceneController.Type next, object transferData)
    {
        if (old == SceneController.Type.Garage)
        {
            GameTimer.instance.Stop(_lock);
        }
        if (next == SceneController.Type.Garage)
        {
            _isGarageScene = true;
            if (transferData != null)
            {
                LoadSetting setting = transferData as LoadSetting;
                GarageController.MyCarProfile = setting.carProfile;
                if (setting.nextPage == PageType.DesignColorAndDecal)
                {
                    CarProfile profile = GarageController.MyCarProfile;
                    CustomizeOrderRecoder.RecordOlderStatus(profile.skin_color, profile.decal_id);
                }
                // Overrides the true set above, so enableCameraBack false leaves isGarageScene
                // false.
                _isGarageScene = setting.enableCameraBack;
            }
        }
        else if (next == SceneController.Type.FriendHome)
        {
            _isGarageScene = false;
            if (transferData != null)
            {
                LoadSetting setting = transferData as LoadSetting;
                GarageController.FriendProfile = setting.carProfile;
                OtherGarageController.InitFrom(setting.otherGarage);
            }
        }
    }

    private static void OnCompleteSceneChange(SceneController.Type oldScene, SceneController.Type newScene, object transferData)
    {
        if (newScene == SceneController.Type.Garage || newScene == SceneController.Type.FriendHome)
        {
            // Transfer data that is not a LoadSetting yields null, and DoneLoading then takes the
            // no-setting path.
            _loadSetting = transferData as LoadSetting;
        }
    }
    
    /// <summary>
    /// Called by GarageScene after the display car is built. With no LoadSetting, a fresh
    /// controller opens Entry, and one already on a page replays the change from Empty so listeners
    /// rebuild it. With a LoadSetting the history is dropped and nextPage opens over Empty:
    /// nextPage Upgrade leaves the stack as [Empty].
    /// </summary>
    public static void DoneLoading()
    {
        if(delegateOnLoadDone != null)
            delegateOnLoadDone();

        if (_loadSetting == null)
        {
            if (_currentPageType == PageType.Empty)
            {
                Clear();
                ToPage(PageType.Entry);
            }
            else
            {
                delegateOnPageChange(PageType.Empty, _currentPageType); // inner method, manually call delegate
            }
        }
        else
        {
            _pageStack.Clear();
            _currentPageType = PageType.Empty;
            ToPage(_loadSetting.nextPage);
        }

        AudioController.FadeBackgroundToGarage();
    }
    
	private static bool _isGarageScene = false;
    public static bool isGarageScene
    {
        private set { _isGarageScene = value; }
        get { return _isGarageScene; }
    }
	
    public static bool isMenuPage
    {
        get { return _currentPageType == PageType.Main; }
    }

    public static PageType CurrentPage
    {
        get { return _currentPageType; }
    }

    public static void Back()
    {
        // Stack.Pop throws on an empty stack, so callers check CanBack first; state is updated
        // before the event so handlers see the new CurrentPage.
        PageType last = _pageStack.Pop();
        PageType current = _currentPageType;
        _currentPageType = last;
        delegateOnPageChange(current, last);
    }

    public static bool CanBack
    {
        get { return _pageStack.Count != 0; }
    }

    /// <summary>
    /// Entering DesignColorAndDecal or DesignLicense from Remodel records the car's current values,
    /// and returning to Remodel restores them.
    /// </summary>
    private static void OnPageChanged(PageType old, PageType next)
    {
        if (old == PageType.DesignColorAndDecal && next == PageType.Remodel)
        {
            CustomizeOrderRecoder.RestoreColorAndDecal();
        }
        if (old == PageType.Remodel && next == PageType.DesignColorAndDecal)
        {
            CarProfile profile = GarageController.MyCarProfile;
            CustomizeOrderRecoder.RecordOlderStatus(profile.skin_color, profile.decal_id);
        }
        if (old == PageType.Remodel && next == PageType.DesignLicense)
        {
            CustomizeOrderRecoder.RecordLicenseStatus(GarageController.MyCarProfile.owner_name);
        }
        if (old == PageType.DesignLicense && next == PageType.Remodel)
        {
            CustomizeOrderRecoder.RestoreLicenseText();
        }

        switch(old)
        {
            case PageType.Main:
                GameTimer.instance.Stop(_lock);
                break;
        }

        switch(next)
        {
            case PageType.Main:
                // Leaving Main stops this delay, and touches on Main restart it through
                // ResetTimerCountToCameraTravel.
                GameTimer.instance.ExecuteDelay(delegate() { ToPage(PageType.CameraTravel); }, 5f, _lock);
                break;

            case PageType.Empty:
                // the initial page.
                break;

            default:
                break;

        }
    }

    public static void Clear()
    {
        _pageStack.Clear();
        _currentPageType = PageType.Empty;
    }

    public static void Push(PageType type)
    {
        _pageStack.Push(type);
        _currentPageType = type;
    }

    /// <summary>
    /// Back skips the page left here; asking for the page already shown fires no event.
    /// </summary>
    public static void ToPageWithoutPushCurrent(PageType type)
    {
        if (_currentPageType == type)
        {
            return;
        }
        PageType from = type;
        PageType to = _currentPageType;
        delegateOnPageChange(to, from);
        _currentPageType = from;   
    }

    public static void ToPageNextFrame(PageType page, bool clearBefore = false, List<PageType> pagesShouldBack = null)
    {
        MainThreadRunner.RunCoroutine(RoutineToPageNextFrame(page, clearBefore, pagesShouldBack));
    }
    /// <summary>
    /// Waits one frame before calling ToPage.
    /// </summary>
    private static IEnumerator RoutineToPageNextFrame(PageType page, bool clearBefore = false, List<PageType> pagesShouldBack = null)
    {
        yield return 0;
        ToPage(page, clearBefore, pagesShouldBack);
    }
    /// <summary>
    /// The current page is pushed first, clearBefore then replaces the history with a single Empty,
    /// and bottomPages are pushed in list order so the last is the first Back target. From Main,
    /// ToPage(Upgrade, true, [Main, MyCar]) leaves Empty, Main, MyCar on the stack; Back goes to
    /// MyCar, then Main.
    /// </summary>
    public static void ToPage(PageType page, bool clearBefore = false, List<PageType> bottomPages = null)
    {
        if (_currentPageType == page)
        {
            return;
        }
        PageType to = page;
        PageType from = _currentPageType;
        _pageStack.Push(from);
        _currentPageType = to;

        if (clearBefore)
        {
            _pageStack.Clear();
            _pageStack.Push(PageType.Empty);
        }

        if( bottomPages != null)
        {
            for (int i = 0; i < bottomPages.Count; i++)
            {
                _pageStack.Push(bottomPages[i]);
            }
        }
        delegateOnPageChange(from, to);
    }

    public static void ResetTimerCountToCameraTravel()
    {
        GameTimer.instance.Restart(_lock);
    }

    public static void ToMyCar()
    {
        ToPage(PageType.MyCar);
    }

    /// <summary>
    /// The prefab is instantiated and shown when the asynchronous load calls back.
    /// </summary>
    public static void LoadProfileEditor()
    {
        if (profileEditor != null)
            return;
        string prefabName = "Commons/ProfileEditor";
        UIPrefabManager.LoadAsync(prefabName, delegate(GameObject res){
            profileEditor = UnityEngine.Object.Instantiate(res) as GameObject;
            profileEditor.GetComponent<ProfileEditorView>().Show();
        });
    }

    /// <summary>
    /// Expects the instance made by LoadProfileEditor to exist.
    /// </summary>
    public static void UnloadProfileEditor()
    {
        profileEditor.GetComponent<ProfileEditorView>().Hide();
        UnityEngine.Object.Destroy(profileEditor);
        profileEditor = null;
        
        Resources.UnloadUnusedAssets();
    }
}
