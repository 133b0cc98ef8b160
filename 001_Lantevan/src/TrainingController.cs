/*
 * Drives the training career from static state that Init fills from the login response. A page
 * stack records Main/Task navigation and reports each change through an event. ToTraining promotes
 * any pending next training, checks the level limit and fuel, and asks the server to start. In the
 * server's reply it builds the race settings and loads the race scene. FinishedTraining and
 * FailedTraining send the result, and their replies store the next training, which the next
 * ToTraining call promotes.
 */
using System;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceTraining;
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Common;

// 指导模式控制类

public class TrainingController
{
    #region 页面切换
    public enum Page
    {
        Main,
        Task
    }

    // 页面变化事件, 参数为Page(原),Page(当前)
    static public event Action<Page, Page> delegateOnPageChange;

    static Page curPage = Page.Main;
    /// <summary>
    /// Each ToPage pushes the page being left, and Back pops it.
    /// </summary>
    static Stack<Page> pageStack = new Stack<Page>();
    #endregion

    /// <summary>
    /// Set by race-result replies and moved into currentTraining by ExchangeNextToCurrent.
    /// </summary>
    static Training nextTraining = null;					// 教程赛预告
    static Training currentTraining = null;					// 当前的教程赛
    static int levelCount = 0;

    public static event Action delegateOnLoadDone;

    public static void Init(ResponseInit response)
    {
        // The level count is stored even when Training is null. In that case the early return
        // leaves the page state and nextTraining as they were.
        levelCount = response.ServerGameData.TrainingNPCCountTotal;

        if (response.Training == null)
        {
            Debug.LogError("Training is null");
            return;
        }

        currentTraining = new Training(response.Training);

        pageStack.Clear();
        nextTraining = null;
        curPage = Page.Main;
    }

    public static void ToPage(Page destPage)
    {
        // Calling this with the current page still pushes an entry and fires the event.
        pageStack.Push(curPage);
        Page srcPage = curPage;
        curPage = destPage;
        if (delegateOnPageChange != null)
            delegateOnPageChange(srcPage, destPage);
    }

    public static void Back()
    {
        // With no history left, it leaves the scene and no page event fires.
        if (pageStack.Count == 0)
        {
            SceneController.Back(null);
            return;
        }
        Page srcPage = curPage;
        Page destPage = pageStack.Pop();
        curPage = destPage;
        if (delegateOnPageChange != null)
            delegateOnPageChange(srcPage, destPage);
    }

    /// <summary>
    /// The reply handler is created once and then reused. Because it reads currentTraining when the
    /// reply arrives, it always races the training that is current at that moment.
    /// </summary>
    static Action<ResponseStatus> msg;
    public static int LevelCount { get { return levelCount; } }
    public static void ToTraining()
    {
        if (nextTraining != null)
            ExchangeNextToCurrent();

        // With 10 opponents, an LvOrder of 10 or more stops here.
        if ((currentTraining == null || currentTraining.TrainingNPC.LvOrder >= LevelCount))
        {
            Debug.LogError("No Training Now!!");
            return;
        }

        // Returns when this check gives true and logs the fuel shortage.
        if (UserProfile.CheckIsFuelEnoughOrPopDialog())
        {
            Debug.LogError("No Enough Oil");
            return;
        }

        DialogManager.ShowNetworking();
        if (msg == null)
            msg = (response) =>
                {
                    DialogManager.HideNetworking();

                    // Fuel is spent locally only after the server's reply.
                    UserProfile.FuelCount--;
                    AISetting aiSetting = new AISetting();
                    // Only the first opponent gets AI speedup: race 0 gives 40, race 1 gives 30,
                    // race 3 gives 10, and every later opponent gets 0.
                    aiSetting.AISpeedupPercent = UserProfile.TrainingLevel == 0 ? 40 - 10 * UserProfile.TrainingRace : 0;
                    RacingLoadSetting racingLoadSetting = new RacingLoadSetting(RacingType.Trainning, false, RacingLen.ForthMile, aiSetting);

                    racingLoadSetting.Profile1 = UserProfile.CurrentCar;
                    racingLoadSetting.Profile2 = currentTraining.TrainingCar;

                    racingLoadSetting.Player1 = PlayerInfo.FromCurrentUserProfile();
                    TrainingNPC npc = currentTraining.TrainingNPC;
                    // The opponent player is built only from the NPC's name.
                    racingLoadSetting.Player2 = new PlayerInfo(0, npc.Name, 1, 1, null);

                    SceneController.ToScene(SceneController.Type.RaceNight, racingLoadSetting, true);
                };

        DRNetwork.StartTraining(msg);
    }

    // 正常比赛
    public static void ToNormal()
    {
        // 添加玩家和电脑信息,直接到场景
        RacingLoadSetting racingLoadSetting = new RacingLoadSetting(RacingType.Trainning, false, RacingLen.ForthMile, new AISetting());

        racingLoadSetting.Player1 = PlayerInfo.FromCurrentUserProfile();
        racingLoadSetting.Profile1 = GarageController.MyCarProfile;

        // No server call is made here. The opponent is always car 1, painted red, at level 3.
        racingLoadSetting.Profile2 = new CarProfile(GameConfig.FindCarByID(1), null, true);
        racingLoadSetting.Profile2.skin_color = ColorData.RED;
        racingLoadSetting.Profile2.Level = 3;

        SceneController.ToScene(SceneController.Type.RaceNight, racingLoadSetting, false);
    }

    public static Training CurrentTraining { get { return currentTraining; } }

    public static Training NextTraining { get { return nextTraining; } }

    public static void ExchangeNextToCurrent()
    {
        // This clears nextTraining, so a second call in a row leaves currentTraining null.
        currentTraining = nextTraining;
        nextTraining = null;
    }

    public static void FinishedTraining(int userId, int token, float duration, TrainingPerformance performance, int fuelCost, System.Action<PVPAward, LvUpResult> callback)
    {
        Action<PVPAward, LvUpResult> tempCallback = callback;

        DialogManager.ShowNetworking();
        DRNetwork.PassTraining(userId, token, duration, fuelCost, performance,

               (response) =>
               {
                   DialogManager.HideNetworking();

                   if (response.NextLevel != null)
                   {
                       nextTraining = new Training(response.NextLevel);
                       UserProfile.TrainingLevel = response.NextLevel.TrainingNPC.LvOrder;
                       // This branch reads NextLevel.Race, so a reply with a NextLevel must also
                       // carry a race. TrainingRace becomes LvRace % 4, so LvRace 6 gives 2.
                       UserProfile.TrainingRace = response.NextLevel.Race.LvRace % 4;
                   }
                   else
                   {
                       // A null NextLevel leaves no pending training.
                       nextTraining = null;
                   }

                   tempCallback(response.Award, response.LvUp);

               }
               ,
                (response) =>
               {
                   DialogManager.HideNetworking();

                   // The second handler keeps the same opponent with a new race and updates only
                   // TrainingRace.
                   nextTraining = currentTraining.CloneAndUpdateRace(response.NextTrainignJoin);
                   UserProfile.TrainingRace = response.NextTrainignJoin.LvRace % 4;
                   tempCallback(response.Award, response.LvUp);
               }
                );

        // This runs right after sending, before any reply, so it uses the old level and race.
        // Level 2, race 1 logs 9.
        DataAnalysis.LogPassCareer(UserProfile.TrainingLevel * 4 + UserProfile.TrainingRace);

        // With 10 opponents, the flag is set when 39 races are already done, which means this race
        // completes the career.
        if (UserProfile.CompletedTrainingNum + 1 == LevelCount * 4)
            TutorialController.isGotoCareerEnd = true;
    }

    public static void FailedTraining(int userId, int token, float ingameTime, TrainingPerformance performance, int fuelCost, System.Action<PVPAward, LvUpResult> callback)
    {
        Action<PVPAward, LvUpResult> tempCallback = callback;
        DialogManager.ShowNetworking();
        DRNetwork.FailTraining(userId, token, ingameTime, fuelCost, performance,

               (response) =>
               {
                   DialogManager.HideNetworking();
                   // 赋值属性
                   nextTraining = TrainingController.currentTraining.CloneAndUpdateRace(response.NextTrainignJoin);
                   tempCallback(response.Award, response.LvUp);
               }
                );
    }

    public static void LoadDone()
    {
        // Raises the load-done event for whatever has subscribed.
        if (delegateOnLoadDone != null)
            delegateOnLoadDone();
    }
}
