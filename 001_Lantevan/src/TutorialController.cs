/*
 * Tracks tutorial progress as two server-backed records: a linear step value and a set of one-off
 * trigger ids. NextStep and the LoadTo* scene jumps move the step, and MarkDone adds triggers to
 * the set. LoadStepFromServer and LoadTriggerFromServer fill this static state and should complete
 * before Step or the Check* methods are read, because the set starts empty and the step starts at
 * Null. Saves go through DRNetwork, mostly with empty callbacks, so writes are not awaited. The
 * class also caches one scene instance per tutorial prefab in static fields; Load* creates it on
 * first use, and Unload* or UnloadAll destroys it.
 */
using Lantevan.JallaBex.Protocol.Common;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Client;
using System;
using UnityEngine;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceRandom;

public class TutorialController
{
    #region TriggerTutorial

    /// <summary>
    /// These values are stored as ints in the trigger set and saved to the server, so existing
    /// numbers must stay fixed. T2 to T6 equal the tier index plus 2, which CheckTierTutorial
    /// relies on.
    /// </summary>
    public enum TriggerTutorial
    {
        Friends = 0,
        Club = 1,
        NoTip = 2,
        NoNitro = 3,
        T2 = 4,
        T3 = 5,
        T4 = 6,
        T5 = 7,
        T6 = 8,
        RankRace = 9,
        ChallengeRaceFriend = 10,
        ChallengeRaceWorld = 11,
        EliminationRace = 12,
        RandomRace = 13,
        RaceConditionHalfMile = 14,
        RaceConditionNoNitro = 15,
        RaceConditionPro = 16,
        Prop = 17,
        EliminationRaceSubmitted = 18,
        EliminationRaceMissed = 19,
        CareerEnd = 20,
        UpgradeMaster = 21,
    }

    /// <summary>
    /// Result of CheckTutorialRaceInfo. kind is the race tutorial to show, and Properties lists
    /// extra race-condition tips to show with it.
    /// </summary>
    public class RaceTutorialInfo
    {
        public TriggerTutorial kind;
        public List<TriggerTutorial> Properties = new List<TriggerTutorial>();
    }

    #endregion

    #region TutorialStep

    /// <summary>
    /// Ordered so that NextStep can advance by adding 1. The saved int is this value, so both order
    /// and numbers must stay fixed.
    /// </summary>
    public enum TutorialStep
    {
        Null = 0,
        Racing = 1,
        BoothEntry = 2,
        BoothBuyCar = 3,
        BoothDeliverCar = 4,
        EditProfile = 5,
        GoWorldMap = 6,
        CarrerEntry = 7,
        CarrerGo = 8,
        CarrerRacing = 9,
        UpgradeEntry = 10,
        Upgrade = 11,
        UpgradeDeliver = 12,
        AccountBinding=13,
        End = 14
    }

    #endregion

    #region Callback

    private static Action _loadTriggerFromServerCallback;
    private static Action _loadStepFromServerCallback;
    private static Action _saveTriggerToServerCallback;
    private static Action _saveStepToServerCallback;
    private static Action _loadToTutorialRacingCallback;
    private static Action _loadToTutorialBoothCallback;
    #endregion

    //////////////////////////////////////////////////////////////////////////
    //变量

    private static TutorialStep _tutorialStep = TutorialStep.Null;                                       //下一个应完成的教程项

    //所有资源
    private static GameObject _arrowGo = null;
    /// <summary>
    /// Each numbered twin (Arrow1, CommonDialog1, HighLight1) holds a separate instance of the same
    /// prefab as its partner, so two copies can be on screen at once.
    /// </summary>
    private static GameObject _arrowGo1 = null;
    private static GameObject _circleGo = null;
    private static GameObject _maskGo = null;
    private static GameObject _guideDialogGo = null;
    private static GameObject _commonDialogGo = null;
    private static GameObject _commonDialogGo1 = null;
    private static GameObject _highLightGo = null;
    private static GameObject _highLightGo1 = null;
    private static GameObject _bootStrapGo = null;
    private static GameObject _gearUpGo = null;
    private static GameObject _nitroGo = null;
    private static GameObject _bootDialogGo = null;

    /// <summary>
    /// Minimum user levels for the friends and club tips. _needLevelTutorial gives the level for
    /// tier tips T2 to T6 in order and is indexed by tier index minus 2.
    /// </summary>
    static int _needTutorialToFriends = 4;
    static int _needTutorialToClub = 6;
    static int[] _needLevelTutorial = new int[] { 10, 15, 20, 25, 30 };
    static int _needLevelTutorialToNitro = 3;

    static int _needLevelTutorialInRace1 = 5;
    static int _needLevelTutorialInRace2 = 7;
    static int _needLevelTutorialInRace3 = 8; 

    //教程标记
    public static HashSet<int> _triggerTutorialHashSet = new HashSet<int>();

    public static bool isOnlineTutorial = false;

    /// <summary>
    /// One-shot flag that CheckCareerEndTutorial reads and clears.
    /// </summary>
    public static bool isGotoCareerEnd = false;

    // Set when the garage sends the player to the dealership for the T2 tip; the booth shows the
    // buy-a-top-car dialog once and clears it.
    public static bool isDealerShopTutorialShowing = false;

    public static void LoadStepFromServer(Action callback)
    {
        // The step is stored as exactly four bytes. A missing or differently sized reply resets
        // the step to Null, and the callback runs in either case.
        DRNetwork.RequestCustomProperty(CustomAction.GET, "TutorialStep", null, (bytes) =>
            {
                if (bytes == null || bytes.Count != 4)
                {
                    _tutorialStep = TutorialStep.Null;
                }
                else
                {
                    _tutorialStep = (TutorialStep)OperatorUtil.BytesToInt(bytes.ToArray());
                }

                callback();
            });
    }

    public static void LoadTriggerFromServer(Action callback)
    {
        // The set is replaced, not merged, on every reply, so a null reply leaves it empty. The
        // callback runs on both paths.
        DRNetwork.RequestCustomProperty(CustomAction.GET, "Tutorial", null, (bytes) =>
            {
                TutorialController._triggerTutorialHashSet = new HashSet<int>();
                if (bytes == null)
                {
                    callback();
                    return;
                }
                TutorialCustomData data = StorageManager.binaryToTBase<TutorialCustomData>(bytes.ToArray());
                foreach (int t in data.TutorialTrigger)
                {
                    TutorialController._triggerTutorialHashSet.Add(t);
                }
                callback();

            });
    }

    public static void SaveTriggerToServer(Action callback)
    {
        // Sends the whole set each time, copied into the Thrift set type held by the serialised
        // TutorialCustomData.
        TutorialCustomData data = new TutorialCustomData();
        data.TutorialTrigger = new Thrift.Collections.THashSet<int>();
        foreach (int i in _triggerTutorialHashSet)
        {
            data.TutorialTrigger.Add(i);
        }
        byte[] bytes = StorageManager.TBaseToBinary(data);

        DRNetwork.RequestCustomProperty(CustomAction.PUT, "Tutorial", new List<byte>(bytes), (bytes1) =>
            {
                callback();
            });
    }

    public static void SaveStepToServer(Action callback)
    {
        // Writes the current step as four bytes, the only size LoadStepFromServer accepts.
        DRNetwork.RequestCustomProperty(CustomAction.PUT, "TutorialStep", new List<byte>(OperatorUtil.IntToBytes((int)_tutorialStep)), (bytes) =>
            {
                callback();
            });
    }

    /////////////////////////////////////////////////////////////////////
    // 跳转场景
    public static void LoadToTutorialRacing()
    {
        // The step is saved as Racing before the scene change, without waiting for the reply.
        _tutorialStep = TutorialStep.Racing;
        SaveStepToServer(() => { });

        PlayerInfo myInfo = new PlayerInfo(0, "KingOfRacer", 20, 0, null,0);

        AISetting aiSetting = new AISetting();
        RacingLoadSetting setting = new RacingLoadSetting(RacingType.Tutorial
            , false, RacingLen.ForthMile, aiSetting);
        setting.Player1 = myInfo;

        // The player's car gets one nitro level, and both cars start with a full tank. This way
        // the scripted race is set up entirely here rather than from the player's garage.
        setting.Profile1 = new CarProfile(GameConfig.FindCarByID(30));
        setting.Profile1.IncreaseLevel(Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly.Nitro);
        setting.Profile1.Refuel = setting.Profile1.FullRefuelVolume;
        setting.Profile2 = new CarProfile(GameConfig.FindCarByID(29));
        setting.Profile2.Refuel = setting.Profile2.FullRefuelVolume;

        SceneController.ToScene(SceneController.Type.RaceNight, setting);
    }

    public static void LoadToTutorialBooth(TutorialStep step = TutorialStep.BoothEntry)
    {
        _tutorialStep = step;
        // The empty callback is created once and reused by later calls.
        if (null == _loadToTutorialBoothCallback)
        {
            _loadToTutorialBoothCallback = () => { };
        }
        SaveStepToServer(_loadToTutorialBoothCallback);
        SceneController.ToScene(SceneController.Type.Booth);
    }

    public static void LoadToGarage()
    {
        // Moves straight to EditProfile and saves it, then opens the garage on its entry page with
        // the current car.
        _tutorialStep = TutorialStep.EditProfile;

        DataAnalysis.LogCompleteBuyCar();
        
        SaveStepToServer(() => { });

        GaragePageController.LoadSetting setting = new GaragePageController.LoadSetting();
        setting.nextPage = GaragePageController.PageType.Entry;
        CarProfile garageProfile = UserProfile.CurrentCar;
        setting.carProfile = garageProfile;
        SceneController.ToScene(SceneController.Type.Garage, setting);
    }

    public static void LoadToWorldMap()
    {
        // Unlike the booth and garage jumps, this method and LoadToCareerRacing change the step
        // only in memory. The new value reaches the server on the next save.
        _tutorialStep = TutorialStep.CarrerEntry;
        SceneController.ToScene(SceneController.Type.Online);
    }
    public static void LoadToCareerRacing(TutorialStep step = TutorialStep.CarrerGo)
    {
        _tutorialStep = step;
        SceneController.ToScene(SceneController.Type.Training);
    }
    public static void MakeStepToNull()
    {
        // Resets progress and saves it. Null is also the start value and the value used when the
        // stored step is unreadable.
        _tutorialStep = TutorialStep.Null;
        SaveStepToServer(() => { });
    }
    /////////////////////////////////////////////////////////////////////
    //信号量
    public static void NextStep()
    {
        //当前为AccountBinding的下一步为End
        if (_tutorialStep != TutorialStep.End  )
        {
            // Enum arithmetic: AccountBinding (13) + 1 is End (14). Once at End, the step no
            // longer moves.
            _tutorialStep = _tutorialStep + 1;
        }
        
        // Completion is reported to Tapjoy, SponsorPay and DataAnalysis whenever the step is End
        // at this point, including on calls made when it was already End.
        if (_tutorialStep == TutorialStep.End)
        {
            TapjoyPlugin.ActionComplete("complete_tutorial");
            SponsorPayPluginMonoBehaviour.Instance.ReportActionCompletion("complete_tutorial");

            DataAnalysis.CompleteTutorial();
        }
        // The step is saved on every call, including at End.
        SaveStepToServer(() => { });

    }

    public static TutorialStep Step
    {
        get { return _tutorialStep; }
    }

    //////////////////////////////////////////////////////////////////////////
    //资源控制
    public static TutorialArrow LoadArrow()
    {
        // Creates the instance on first call and caches it. Later calls return the same component
        // until the matching Unload destroys it. Every Load* below follows this pattern.
        if (null == _arrowGo)
        {
             _arrowGo = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialArrow")) as GameObject;
        }
        return _arrowGo.GetComponent<TutorialArrow>();
    }

    public static void UnloadArrow()
    {
        // Unload does nothing when nothing is loaded, so UnloadAll can run at any time. Every
        // Unload* also clears its field, letting the next Load* instantiate again.
        if (null == _arrowGo)
        {
            return;
        }
        UnityEngine.GameObject.Destroy(_arrowGo);
        _arrowGo = null;
    }

    public static TutorialArrow LoadArrow1()
    {
        if (null == _arrowGo1)
        {
            // Second arrow from the same prefab, cached apart from _arrowGo.
            _arrowGo1 = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialArrow")) as GameObject;
        }
        return _arrowGo1.GetComponent<TutorialArrow>();
    }

    public static void UnloadArrow1()
    {
        if (null == _arrowGo1)
        {
            return;
        }
        UnityEngine.GameObject.Destroy(_arrowGo1);
        _arrowGo1 = null;
    }

    public static Sprite LoadCircle()
    {
        if (null == _circleGo)
        {
            _circleGo = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialCircle")) as GameObject;
        }
        return _circleGo.GetComponent<Sprite>();
    }

    public static void UnloadCircle()
    {
        if (null == _circleGo)
        {
            return;
        }
        UnityEngine.GameObject.Destroy(_circleGo);
        _circleGo = null;
    }

    public static TutorialMask LoadMask()
    {
        if (null == _maskGo)
        {
            _maskGo = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialMask")) as GameObject;
        }
        return _maskGo.GetComponent<TutorialMask>();
    }

    public static void UnloadMask()
    {
        if (null == _maskGo)
        {
            return;
        }
        UnityEngine.GameObject.Destroy(_maskGo);
        _maskGo = null;
    }

    public static TutorialGuideDialog LoadGuideDialog()
    {
        if (null == _guideDialogGo)
        {
            _guideDialogGo = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialGuideDialog")) as GameObject;
        }
        return _guideDialogGo.GetComponent<TutorialGuideDialog>();
    }

    public static void UnloadGuideDialog()
    {
        if (null == _guideDialogGo)
        {
            return;
        }
        UnityEngine.GameObject.Destroy(_guideDialogGo);
        _guideDialogGo = null;
    }

    public static TutorialCommonDialog LoadCommonDialog()
    {
        if (null == _commonDialogGo)
        {
            _commonDialogGo = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialCommonDialog")) as GameObject;
        }
        // The dialog is deactivated on every Load, including when the cached instance is reused.
        // The caller must run Setup and Show to make it visible.
        _commonDialogGo.gameObject.SetActive(false);
        return _commonDialogGo.GetComponent<TutorialCommonDialog>();
    }

    public static void UnloadCommonDialog()
    {
        if (null == _commonDialogGo)
        {
            return;
        }
        UnityEngine.GameObject.Destroy(_commonDialogGo);
        _commonDialogGo = null;
    }

    public static TutorialCommonDialog LoadCommonDialog1()
    {
        if (null == _commonDialogGo1)
        {
            _commonDialogGo1 = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialCommonDialog")) as GameObject;
        }
        _commonDialogGo1.gameObject.SetActive(false);
        return _commonDialogGo1.GetComponent<TutorialCommonDialog>();
    }

    public static void UnloadCommonDialog1()
    {
        if (null == _commonDialogGo1)
        {
            return;
        }
        UnityEngine.GameObject.Destroy(_commonDialogGo1);
        _commonDialogGo1 = null;
    }

    public static TutorialHighLight LoadHighLight()
    {
        if (null == _highLightGo)
        {
            _highLightGo = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialHighLight")) as GameObject;
        }
        return _highLightGo.GetComponent<TutorialHighLight>();
    }

    public static bool IsInHighLight
    {
        get 
        {
            // Searches the scene for any TutorialHighLight, not only the two cached ones. Returns
            // true only when one is found and active in the hierarchy.
            TutorialHighLight root = UnityEngine.GameObject.FindObjectOfType(typeof(TutorialHighLight)) as TutorialHighLight;
            if (null == root||!root.gameObject.activeInHierarchy)
            {
                return false;
            }
            return true;
        }
    }

    public static void UnloadHighLight()
    {
        if (null == _highLightGo)
        {
            return;
        }
        UnityEngine.GameObject.Destroy(_highLightGo);
        _highLightGo = null;
    }

    public static TutorialHighLight LoadHighLight1()
    {
        if (null == _highLightGo1)
        {
            _highLightGo1 = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialHighLight")) as GameObject;
        }
        return _highLightGo1.GetComponent<TutorialHighLight>();
    }

    public static void UnloadHighLight1()
    {
        if (null == _highLightGo1)
        {
            return;
        }
        UnityEngine.GameObject.Destroy(_highLightGo1);
        _highLightGo1 = null;
    }

    public static TutorialBootStrap LoadBootStrap()
    {
        if (null == _bootStrapGo)
        {
            _bootStrapGo = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialBootStrap")) as GameObject;
        }
        return _bootStrapGo.GetComponent<TutorialBootStrap>();
    }

    public static void UnloadBootStrap()
    {
        if (null == _bootStrapGo)
        {
            return;
        }
        UnityEngine.GameObject.Destroy(_bootStrapGo);
        _bootStrapGo = null;
    }

    public static TutorialGearUp LoadGearUp()
    {
        if (null == _gearUpGo)
        {
            _gearUpGo = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialGearUp")) as GameObject;
        }
        return _gearUpGo.GetComponent<TutorialGearUp>();
    }

    public static void UnloadGearUp()
    {
        if (null == _gearUpGo)
        {
            return;
        }
        UnityEngine.GameObject.Destroy(_gearUpGo);
        _gearUpGo = null;
    }

    public static TutorialNitro LoadNitro()
    {
        if (null == _nitroGo)
        {
            _nitroGo = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialNitro")) as GameObject;
        }
        return _nitroGo.GetComponent<TutorialNitro>();
    }

    public static void UnloadNitro()
    {
        if (null == _nitroGo)
        {
            return;
        }
        UnityEngine.GameObject.Destroy(_nitroGo);
        _nitroGo = null;
    }

    public static TutorialBootDialog LoadBootDialog()
    {
        if (null == _bootDialogGo)
        {
            _bootDialogGo = UnityEngine.Object.Instantiate(UIPrefabManager.Load("Tutorial/TutorialBootDialog")) as GameObject;
        }
        return _bootDialogGo.GetComponent<TutorialBootDialog>();
    }

    public static void UnloadBootDialog()
    {
        if (null == _bootDialogGo)
        {
            return;
        }
        UnityEngine.GameObject.Destroy(_bootDialogGo);
        _bootDialogGo = null;
    }

    public static void UnloadAll()
    {
        UnloadArrow();
        UnloadArrow1();
        UnloadCircle();
        UnloadCommonDialog();
        UnloadCommonDialog1();
        UnloadGuideDialog();
        UnloadHighLight();
        UnloadHighLight1();
        UnloadMask();
        UnloadBootStrap();
        UnloadGearUp();
        UnloadNitro();
        UnloadBootDialog();
    }
    //////////////////////////////////////////////////////////////////////////
    //教程标记管理

    public static bool IsTriggerDone(TriggerTutorial tutorial)
    {
        // Trigger ids are compared as ints, the same form in which they are saved to the server.
        return _triggerTutorialHashSet.Contains((int)tutorial);
    }

    public static void MarkDone(TriggerTutorial type)
    {
        // An id that is already present causes no save. A new id is added locally first and then
        // saved without waiting.
        if (!IsTriggerDone(type))
        {
            TutorialController._triggerTutorialHashSet.Add((int)type);
            SaveTriggerToServer(() => { } );
        }
    }
    //教程入口检测
    public static RaceTutorialInfo CheckTutorialRaceInfo()
    {
        // Checks run in a fixed priority: friend event, world event, random race, then leagues in
        // WorldSetting.LeagueIds order. The first pending one is returned, and null means none is
        // pending.
        RaceTutorialInfo tutorial = new RaceTutorialInfo();
        
        //*好友赛未解锁*
        if (WorldEventUnlockCondition.IsFriendEventActive
            && !IsTriggerDone(TriggerTutorial.ChallengeRaceFriend))
        {
            tutorial.kind = TriggerTutorial.ChallengeRaceFriend;
            return tutorial;
        }
        //*世界竞速未解锁*
        if (WorldEventUnlockCondition.IsWorldEventActive
            && !IsTriggerDone(TriggerTutorial.ChallengeRaceWorld))
        {
            tutorial.kind = TriggerTutorial.ChallengeRaceWorld;
            return tutorial;
        }
        //*随机赛*
        if (WorldEventUnlockCondition.IsRandomRaceShow
            && !IsTriggerDone(TriggerTutorial.RandomRace))
        {
            tutorial.kind = TriggerTutorial.RandomRace;
            return tutorial;
        }
        //*其它赛事*
        foreach (int id in WorldSetting.LeagueIds)
        {
            LeagueSetting rs = WorldSetting.GetLeague(id);
            // A ladder or general league qualifies once the user level reaches its
            // NeedCarTierLevel and its trigger is not yet done; other race types are skipped. Tips
            // for half-mile length, isTipEnable false and isNitroEnable false are added as
            // Properties, each only when its condition trigger check passes.
            if (rs.raceType == RacingType.DailyLadder)           // *天梯赛*
            {
                if (UserProfile.UserLevel >= rs.NeedCarTierLevel
                    && !IsTriggerDone(TriggerTutorial.RankRace))
                {
                    tutorial.kind = TriggerTutorial.RankRace;
                    if (rs.mile == RacingLen.HalfMile && !IsTriggerDone(TriggerTutorial.RaceConditionHalfMile))
                    {
                        tutorial.Properties.Add(TriggerTutorial.RaceConditionHalfMile);
                    }
                    if (!rs.isTipEnable && !IsTriggerDone(TriggerTutorial.RaceConditionPro))
                    {
                        tutorial.Properties.Add(TriggerTutorial.RaceConditionPro);
                    }
                    if (!rs.isNitroEnable && !IsTriggerDone(TriggerTutorial.RaceConditionNoNitro))
                    {
                        tutorial.Properties.Add(TriggerTutorial.NoNitro);
                    }

                    // Returning here means later leagues are never examined, even when no
                    // properties were added.
                    return tutorial;
                }
            }
            else if (rs.raceType == RacingType.General)     // *淘汰赛*
            {
                if (UserProfile.UserLevel >= rs.NeedCarTierLevel
                    && !IsTriggerDone(TriggerTutorial.EliminationRace))
                {
                    tutorial.kind = TriggerTutorial.EliminationRace;
                    if (rs.mile == RacingLen.HalfMile && !IsTriggerDone(TriggerTutorial.RaceConditionHalfMile))
                    {
                        tutorial.Properties.Add(TriggerTutorial.RaceConditionHalfMile);
                    }
                    if (!rs.isTipEnable && !IsTriggerDone(TriggerTutorial.RaceConditionPro))
                    {
                        tutorial.Properties.Add(TriggerTutorial.RaceConditionPro);
                    }
                    if (!rs.isNitroEnable && !IsTriggerDone(TriggerTutorial.RaceConditionNoNitro))
                    {
                        tutorial.Properties.Add(TriggerTutorial.NoNitro);
                    }
                   
                    return tutorial;
                }
            }
        }
        return null;
    }

    public static bool CheckFriendsTutorial()
    {
        // True only when the player has no friends, is at least level 4 and has not had the tip.
        // For example, level 3 gives false.
        if (SocialController.FriendsCount > 0 || UserProfile.UserLevel < _needTutorialToFriends
            || IsTriggerDone(TriggerTutorial.Friends))
        {
            return false;
        }
        return true;
    }

    public static bool CheckClubTutorial()
    {
        // Same shape as the friends check, using club membership and level 6.
        if (ClubController.IsJoinedClub || UserProfile.UserLevel < _needTutorialToClub
            || IsTriggerDone(TriggerTutorial.Club))
        {
            return false;
        }
        return true;
    }

    public static bool CheckNoTipTutorial()
    {
        // Only the trigger mark decides here; no level or game condition is checked.
        if (IsTriggerDone(TriggerTutorial.NoTip))
        {
            return false;
        } 
        return true;
    }

    public static bool CheckNoNitroTutorial()
    {
        if (IsTriggerDone(TriggerTutorial.NoNitro))
        {
            return false;
        }
        return true;
    }

    public static bool CheckTierTutorial(int levelIndex)
    {
        List<CarProfile> dataList = GarageProfile.GetCars(levelIndex-1);
        // levelIndex must be 2 to 6 to index the five-entry level table. For levelIndex 2,
        // GetCars(1) must be empty, the user level at least _needLevelTutorial[0] = 10, and
        // trigger 4 (T2) not done. For levelIndex 6, the level is 30 and the trigger is T6.
        if (dataList.Count > 0 || UserProfile.UserLevel < _needLevelTutorial[levelIndex-2]
            || IsTriggerDone((TriggerTutorial)(levelIndex + 2)))
        {
            return false;
        }
        return true;
    }

    public static bool CheckRankRaceTutorial()
    {
        // Each race check recomputes CheckTutorialRaceInfo, so it is true only when its kind is
        // the highest-priority pending one. For example, a pending friend-event tip makes this
        // false even if a ladder league qualifies.
        RaceTutorialInfo tutorial = CheckTutorialRaceInfo();
        if (tutorial!=null && tutorial.kind == TriggerTutorial.RankRace)
        {
            return true;
        }
        return false;
    }

    public static bool CheckChallengeRaceFriendTutorial()
    {
        RaceTutorialInfo tutorial = CheckTutorialRaceInfo();
        if (tutorial != null && tutorial.kind == TriggerTutorial.ChallengeRaceFriend)
        {
            return true;
        }
        return false;
    }

    public static bool CheckChallengeRaceWorldTutorial()
    {
        RaceTutorialInfo tutorial = CheckTutorialRaceInfo();
        if (tutorial != null && tutorial.kind == TriggerTutorial.ChallengeRaceWorld)
        {
            return true;
        }
        return false;
    }

    public static bool CheckEliminationRaceTutorial()
    {
        RaceTutorialInfo tutorial = CheckTutorialRaceInfo();
        if (tutorial != null && tutorial.kind == TriggerTutorial.EliminationRace)
        {
            return true;
        }
        return false;
    }

    public static bool CheckRandomRaceTutorial()
    {
        RaceTutorialInfo tutorial = CheckTutorialRaceInfo();
        // Also requires the player's random race info to be loaded.
        RandomNPC npc = RandomRaceController.selfRandomInfo;
        if (tutorial != null && tutorial.kind == TriggerTutorial.RandomRace
            && npc != null)
        {
            return true;
        }
        return false;
    }

    /*  
     *  PROP指引检查
     *                              */
    public static bool CheckPropTutorial()
    {
        // As with the no-tip check, only the trigger mark decides.
        if (IsTriggerDone(TriggerTutorial.Prop))
        {
            return false;
        }
        return true;
    }
    //到达淘汰赛32强出战
    public static bool CheckEliminationRaceSubmittedTutorial()
    {
        // All four conditions must hold: progress at Top16, own result SUBMITTED, trigger not
        // done, and a General-type current world map race.
        if (EliminationMatchController.currentProgress == EliminationMatchController.Progress.Top16
            && EliminationMatchController.myResult == MathResult.SUBMITTED
            && !IsTriggerDone(TriggerTutorial.EliminationRaceSubmitted)
            && WorldMapController.CurrentRS.raceType == RacingType.General)
        {
            return true;
        }
        return false;
    }
    //本届淘汰赛未出战直接战败
    public static bool CheckEliminationRaceMissedTutorial()
    {
        // Shown once, when the result is LOST and the last match was not finished.
        if (EliminationMatchController.myResult == MathResult.LOST
            && !EliminationMatchController.isFinishedLastMatch
            && !IsTriggerDone(TriggerTutorial.EliminationRaceMissed))
        {
            return true;
        }
        return false;
    }
    // 随机赛靠前展示 需要开一个下表代表是不是生涯最后的一场比赛
    public static bool CheckCareerEndTutorial()
    {
        // isGotoCareerEnd is cleared on every call whatever the outcome, so setting it yields at
        // most one true.
        if (isGotoCareerEnd && !IsTriggerDone(TriggerTutorial.CareerEnd))
        {
            isGotoCareerEnd = false;
            return true;
        }
        isGotoCareerEnd = false;
        return false;
    }

    //骑神解锁教程
    public static bool CheckUpgradeMasterTutorial()
    {
        // No level or unlock condition applies; only the trigger mark decides.
        if (!IsTriggerDone(TriggerTutorial.UpgradeMaster))
        {
            return true;
        }
        return false;
    }
}
