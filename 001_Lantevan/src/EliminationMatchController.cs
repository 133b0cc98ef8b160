/*
 * Holds the client state of the one elimination bracket the player has joined: the server's
 * detail, the player's seat, progress and result, and a page stack for the bracket screen. Joining
 * stores the detail through the matchDetail setter, which derives seat, progress, result and begin
 * time and then fires the update event. Broadcasts of joins, submissions and whole-detail updates
 * patch or replace that detail only when their topic matches the one held. From the bracket the
 * player races against the opponent's recorded replay, submits the replay and result, watches
 * replays or collects the award, mostly through request callbacks that change profile values and
 * switch scenes. A set of ids marks brackets not yet submitted, and a static constructor hooks
 * scene changes so entering the elimination scene resets the page stack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.Jallabex.Protocol.RaceBasic;
using Lantevan.Jallabex.Protocol.RaceElimination;
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public static class EliminationMatchController
{
    /// <summary>
    /// Empty is never shown as a page: it sits at the bottom of the page stack, and Back reaching
    /// it leaves the scene.
    /// </summary>
    public enum Page
    {
        Empty,
        Main,
        Props,
    }

    /// <summary>
    /// ReadStatusFromDetail picks the value from the deepest bracket list that holds the player's
    /// seat, and the price, award and rank lookups switch on it.
    /// </summary>
    public enum Progress
    {
        Top1,
        Top2,
        Top4,
        Top8,
        Top16,
    }

    /// <summary>
    /// The matchDetail setter adds a detail's topic while its result is UNKNOWN and removes it once
    /// the result is known; SubmitResult removes myTopic.
    /// </summary>
    private static HashSet<string> NotSubmitRaceIdSet = new HashSet<string>();

    private static EliminationRacingDetail _matchDetail = null;

    /// <summary>
    /// A key of the detail's users map, or -1 before a detail is read or when the player is not in
    /// it; every matcher lookup compares seat_A and seat_B against it.
    /// </summary>
    public static int myLevel = -1;

    /// <summary>
    /// Computed when a detail arrives, as the local time then plus the detail's range in seconds.
    /// </summary>
    private static DateTime __beginTime;

    private static Progress __progress = Progress.Top16;

    private static Page __currentPage = Page.Empty;

    /// <summary>
    /// Set from the join response; used to exit, resend chat, unregister the topic and collect the
    /// award.
    /// </summary>
    private static string myTopic = null;

    public static event Action<Page, Page> delegateOnPageChange;

    public static event Action delegateOnLoadDone;

    public static event Action<EliminationRacingDetail> delegateOnDetailUpdate;

    public static event Action<PublishJoinEliminationRacing> delegateOnUserJoin;

    public static event Action<PublishSubmitEliminationResult> delegateOnUserStatusUpdate;

    public static bool isRaceUnSubmited(string rid)
    {
        return NotSubmitRaceIdSet.Contains(rid);
    }

    /// <summary>
    /// Adding an id already present leaves the set unchanged.
    /// </summary>
    public static void AddRaceToUnsubmited(string rid)
    {
        if (!NotSubmitRaceIdSet.Contains(rid))
        {
            NotSubmitRaceIdSet.Add(rid);
        }
    }

    /// <summary>
    /// The outer keys are not read; every raceId of every inner entry is marked, and repeats across
    /// levels collapse to one entry.
    /// </summary>
    public static void AddRacesToUnsubmited(Dictionary<int, Dictionary<byte, SimpleEliminatinInfo>> races)
    {
        foreach (var key in races.Keys)
        {
            var levelDic = races[key];
            foreach (var kv in levelDic)
            {
                var value = kv.Value;
                AddRaceToUnsubmited(value.raceId);
            }
        }
    }

    private static void RegisterSceneDelegate()
    {
        SceneController.delegateOnCompleteSceneChange += OnCompleteSceneChanged;
    }

    /// <summary>
    /// The stack is cleared and the page forced to Empty before ToPage, so ToPage pushes Empty and
    /// shows Main; that Empty is what later makes Back leave the scene.
    /// </summary>
    private static void OnCompleteSceneChanged(SceneController.Type pre, SceneController.Type cur, object data)
    {
        if (cur == SceneController.Type.Elimination)
        {
            __pageStack.Clear();
            __currentPage = Page.Empty;
            ToPage(Page.Main);
        }
    }

    /// <summary>
    /// Pushes the page being left, so each ToPage is undone by one Back.
    /// </summary>
    public static void ToPage(Page page)
    {
        __pageStack.Push(__currentPage);

        var pre = __currentPage;
        __currentPage = page;
        if (delegateOnPageChange != null)
        {
            delegateOnPageChange(pre, page);
        }
    }

    /// <summary>
    /// Stack&lt;T&gt;.Pop throws InvalidOperationException on an empty stack, so Back must not
    /// outnumber the pushes; right after scene entry the stack holds only Empty under Main.
    /// </summary>
    public static void Back()
    {
        var cur = __currentPage;
        var back = __pageStack.Pop();
        __currentPage = back;

        if (delegateOnPageChange != null)
        {
            delegateOnPageChange(cur, back);
            // The steps run in this order: unregister from the topic, reset the garage car to the
            // profile's current car (Join replaced it with the chosen car), then go back a scene.
            // They sit inside the listener check, so they run only while a page-change listener is
            // subscribed.
            if (back == Page.Empty)
            {
                DRNetwork.RequestUnRegTopic(myTopic);
                GarageController.MyCarProfile = UserProfile.CurrentCar;
                SceneController.Back(null);
            }
        }
    }

    /// <summary>
    /// The exit response is ignored; Back runs at once without waiting for it.
    /// </summary>
    public static void Exit()
    {
        DRNetwork.RequestExitRacing(myTopic, (byte) myLevel, rsp => { });
        Back();
    }

    #region load
    private static Stack<Page> __pageStack = new Stack<Page>();

    public static bool hasLoaded = false;

    /// <summary>
    /// Set from WorldSetting in the join callback; CurrentMatch and StartRaceWithReplayData read
    /// it.
    /// </summary>
    public static LeagueSetting currentLeagueSetting
    {
        get
        {
            return __selectedLeague;
        }
        set
        {
            __selectedLeague = value;
        }
    }

    private static LeagueSetting __selectedLeague;

    /// <summary>
    /// Bracket, level and car come from the world map selection at call time. In the callback
    /// myTopic and currentLeagueSetting are set before matchDetail, whose setter fires
    /// delegateOnDetailUpdate, so listeners of that event already see them; onJoinDone gets the
    /// topic before the scene switch.
    /// </summary>
    public static void JoinEliminationRacing(Action<string> onJoinDone, bool battle = false)
    {
        var onSucc = onJoinDone;
        DialogManager.ShowNetworking();
        var levelId = WorldMapController.selectInfo.leagueLevelId;
        var levelIndex = WorldMapController.selectInfo.levelIndex;
        var topic = WorldMapController.selectInfo.selectedRaceInfo.raceUUID;
        var coreCarIndex = WorldMapController.selectedCarIndex;
        var coreCarProfile = GarageProfile.FindCar(coreCarIndex);
        DRNetwork.RequestJoinEliminationRacing(topic, levelId, (byte) levelIndex, coreCarProfile.car_profile_id, rsp =>
        {
            WorldMapController.topplayerRaceSets.Clear();
            GarageController.MyCarProfile = coreCarProfile;
            myTopic = rsp.RacingDetail.topicId;
            currentLeagueSetting = WorldSetting.GetLeague(levelId);
            matchDetail = rsp.RacingDetail;
            DialogManager.HideNetworking();
            onSucc(myTopic);
            ResendChatMessageList();
            SceneController.ToScene(SceneController.Type.Elimination, null, true);
        }, battle);
        // Logged only when no race UUID was selected, and as soon as the request is sent, not on
        // response.
        if (string.IsNullOrEmpty(topic))
        {
            DataAnalysis.LogJoinRace(RacingType.General, WorldMapController.selectInfo.raceName, coreCarProfile.car_id);
        }
    }

    public static void ResendChatMessageList()
    {
         DRNetwork.RequestResendMessage(0, 0, myTopic, ResendType.Race);
    }

    /// <summary>
    /// The out targets are the static fields __myResult, __progress and myLevel (see the
    /// matchDetail setter), so writing round stores the seat in myLevel at once and the matcher
    /// reads below already compare against the new seat. Example: users {3: player} gives myLevel
    /// 3; a race_4 matcher with seat_B 3 then yields Top4 and status_B.
    /// </summary>
    private static void ReadStatusFromDetail(EliminationRacingDetail _detail, out MathResult status, out Progress progress, out int round)
    {
        round = -1;
        progress = Progress.Top16;
        foreach (var key in _detail.users.Keys)
        {
            if (_detail.users[key].PlayerID == UserProfile.userID)
            {
                round = key;
                break;
            }
        }

        // ReadResult start from final to first
        if (ReadStatusFromMatcherList(_detail.race_2, out status))
        {
            // In the final only a WIN counts as Top1; any other status, UNKNOWN included, gives
            // Top2.
            if (status == MathResult.WIN)
            {
                progress = Progress.Top1;
            }
            else
            {
                progress = Progress.Top2;
            }
            return;
        }

        // Each earlier round is read only when every later one missed, so the deepest round
        // holding the seat decides. If no list holds it, status ends UNKNOWN from the last call
        // and progress stays Top16.
        if (ReadStatusFromMatcherList(_detail.race_4, out status))
        {
            progress = Progress.Top4;
            return;
        }

        if (ReadStatusFromMatcherList(_detail.race_8, out status))
        {
            progress = Progress.Top8;
            return;
        }

        if (ReadStatusFromMatcherList(_detail.race_16, out status))
        {
            progress = Progress.Top16;
            return;
        }
    }

    /// <summary>
    /// Takes the first matcher holding myLevel on either side; result stays UNKNOWN whenever it
    /// returns false, an empty list included.
    /// </summary>
    private static bool ReadStatusFromMatcherList(List<EliminationRacingMatcher> matcherList, out MathResult result)
    {
        result = MathResult.UNKNOWN;
        if (matcherList.Count == 0)
        {
            return false;
        }
        foreach (var eliminationRacingMatcher in matcherList)
        {
            if (eliminationRacingMatcher.seat_A == myLevel)
            {
                result = eliminationRacingMatcher.status_A;
                return true;
            }
            if (eliminationRacingMatcher.seat_B == myLevel)
            {
                result = eliminationRacingMatcher.status_B;
                return true;
            }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Changes only through the matchDetail setter.
    /// </summary>
    public static Progress currentProgress
    {
        get
        {
            return __progress;
        }
    }

    /// <summary>
    /// Found by index, since each round doubles the seats per matcher: seat 13 maps to race_16[6],
    /// race_8[3] and race_4[1]. Top16 returns its slot without checking seats, the later rounds
    /// return null when the slot doesn't hold the player, and Top1 gives null. An index past the
    /// list's end throws ArgumentOutOfRangeException.
    /// </summary>
    public static EliminationRacingMatcher enterMatch
    {
        get
        {
            switch (currentProgress)
            {
                case Progress.Top16:
                    int index = myLevel / 2;
                    return matchDetail.race_16[index];
                case Progress.Top8:
                    index = myLevel / 4;
                    var recordB1 = matchDetail.race_8[index];
                    if (recordB1.seat_A == myLevel || recordB1.seat_B == myLevel)
                    {
                        return recordB1;
                    }
                    return null;
                case Progress.Top4:
                    index = myLevel / 8;
                    var recordB2 = matchDetail.race_4[index];
                    if (recordB2.seat_A == myLevel || recordB2.seat_B == myLevel)
                    {
                        return recordB2;
                    }
                    return null;
                case Progress.Top2:
                    var recordB3 = matchDetail.race_2[0];
                    if (recordB3.seat_A == myLevel || recordB3.seat_B == myLevel)
                    {
                        return recordB3;
                    }
                    return null;
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Used when the round comes from a broadcast rather than from currentProgress; returns the
    /// first matcher holding the player's seat, or null.
    /// </summary>
    private static EliminationRacingMatcher FindMatcher(List<EliminationRacingMatcher> matchers)
    {
        foreach (var matcher in matchers)
        {
            if (matcher.seat_A == myLevel || matcher.seat_B == myLevel)
            {
                return matcher;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads index 1, 2 or 3 of the world map price table for Top1, Top2 or Top4; Top8 and Top16
    /// cost 0.
    /// </summary>
    public static int backupPrice
    {
        get
        {
            switch (currentProgress)
            {
                case Progress.Top1:
                    return WorldMapController.__priceRace4[1];
                case Progress.Top2:
                    return WorldMapController.__priceRace4[2];
                case Progress.Top4:
                    return WorldMapController.__priceRace4[3];
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// The award of the rank the player's progress reaches, indexed as backupPrice: Top1 takes
    /// rank 1, Top2 rank 2, Top4 rank 3. Any other progress earns none.
    /// </summary>
    public static int max_coin
    {
        get
        {
            switch (currentProgress)
            {
                case Progress.Top1:
                    return WorldMapController.awardGotTypes[1];
                case Progress.Top2:
                    return WorldMapController.awardGotTypes[2];
                case Progress.Top4:
                    return WorldMapController.awardGotTypes[3];
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// Whether the player raced the match of the current round; the match view sets it from the
    /// tree cells.
    /// </summary>
    public static bool isFinishedLastMatch;

    /// <summary>
    /// The rules of the current league as the match screen shows them.
    /// </summary>
    public class MatchInfo
    {
        public string matchNumberText;
        /// <summary>Any car may race.</summary>
        public bool isForceAway;
        public RacingLen racingLength;
        /// <summary>A race takes no fuel.</summary>
        public bool isForceJoin;
    }

    /// <summary>
    /// Built fresh on each read from currentLeagueSetting, which must already be set. isForceAway
    /// follows from a null or empty CarLimit and isForceJoin from a zero fuelCost.
    /// </summary>
    public static MatchInfo CurrentMatch
    {
        get
        {
            MatchInfo match = new MatchInfo();
            match.matchNumberText = currentLeagueSetting.title;
            match.isForceAway = currentLeagueSetting.info.CarLimit == null || currentLeagueSetting.info.CarLimit.Count == 0;
            match.racingLength = currentLeagueSetting.mile;
            match.isForceJoin = currentLeagueSetting.fuelCost == 0;
            return match;
        }
    }

    /// <summary>
    /// Same index mapping as backupPrice over the repair price table; 0 for Top8 and Top16.
    /// </summary>
    public static int repairPrice
    {
        get
        {
            switch (currentProgress)
            {
                case Progress.Top1:
                    return WorldMapController.__priceRace3[1];
                case Progress.Top2:
                    return WorldMapController.__priceRace3[2];
                case Progress.Top4:
                    return WorldMapController.__priceRace3[3];
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// Two chained requests: the replay upload, then the result for this topic and seat. matchId
    /// and raceId are captured before sending, so a detail replaced meanwhile does not change what
    /// is submitted. On success the player's side of enterMatch gets the race id and SUBMITTED
    /// locally, without waiting for a new detail; the networking dialog hides only in the inner
    /// callback.
    /// </summary>
    public static void SubmitResult(CarReplayData replayData, Action<ResponseSubmitEliminationResult> onSubmitDone)
    {
        var _onSucc = onSubmitDone;
        var matchId = _matchDetail.topicId;
        var raceId = replayData.Uuid;
        DialogManager.ShowNetworking();
        DRNetwork.SubmitReplay(replayData, rep =>
        {
            DRNetwork.SubmitEliminationRacingResult(matchId, raceId, (byte)myLevel, re =>
            {
                DialogManager.HideNetworking();
                myResult = MathResult.SUBMITTED;
                var myMatch = enterMatch;
                if (myMatch != null)
                {
                    if (myMatch.seat_A == myLevel)
                    {
                        myMatch.status_A = MathResult.SUBMITTED;
                        myMatch.raceId_A = raceId;
                    }
                    else if (myMatch.seat_B == myLevel)
                    {
                        myMatch.status_B = MathResult.SUBMITTED;
                        myMatch.raceId_B = raceId;
                    }
                }
                // myTopic is the same topicId the setter added when the join stored the detail.
                NotSubmitRaceIdSet.Remove(myTopic);
                _onSucc(re);
            });
        });
    }

    #region receive award

    /// <summary>
    /// Cash, gold and glory are added to the profile from the response, keeping the glory held
    /// before the add so ShowGloryUp can compare.
    /// </summary>
    public static void CollectAward()
    {
        DialogManager.ShowNetworking();
        var rid = myTopic;
        var levelId = myLevel;
        DRNetwork.CollectEliminationAward(rid, levelId, rsp =>
        {
            DialogManager.HideNetworking();
            var _preCorpsExp = UserProfile.Glory;
            UserProfile.Dollar += rsp.Award.Cash;
            UserProfile.Gold += rsp.Award.Gold;
            UserProfile.Glory += rsp.Award.Glory;
            MainThreadRunner.RunCoroutine(StartCollectAward(rsp, _preCorpsExp));
        });
    }

    /// <summary>
    /// Each yield waits for the nested coroutine, so the glory dialog opens only after the award
    /// dialog hides and the scene change comes last.
    /// </summary>
    private static IEnumerator StartCollectAward(ResponseCollectRacingAward rsp, int _preCorpsExp)
    {
        yield return MainThreadRunner.RunCoroutine(ShowLeagueAwardDialog(rsp));
        yield return MainThreadRunner.RunCoroutine(ShowGloryUp(rsp, _preCorpsExp));
        SceneController.Back(null);
    }

    private static IEnumerator ShowLeagueAwardDialog(ResponseCollectRacingAward rsp)
    {
        var awardDialog = DialogManager.LoadDialog<LeagueAwardDialog>();
        LeagueAwardDialogSetting setting = new LeagueAwardDialogSetting();
        setting.awardType = WorldMapController.EconomyAwardType;
        setting.awardAmount = WorldMapController.EconomyAwardType == AwardType.Gold ? rsp.Award.Gold: rsp.Award.Cash;
        setting.glory = rsp.Award.Glory;
        var coreCarProfile = WorldMapController.selectedCar;
        setting.carGarageLevel = coreCarProfile.Level;
        setting.carScore = coreCarProfile.car_score;
        // Top8 and Top16 both show rank 8.
        setting.rank = currentProgress == Progress.Top1 ? 1 : currentProgress == Progress.Top2 ? 2 : currentProgress == Progress.Top4 ? 4 : 8;
        setting.callback = () => { };
        awardDialog.Setup(setting);
        awardDialog.Show();
        // Polls once per frame until the dialog hides.
        while (!awardDialog.IsHide)
            yield return 0;
    }

    /// <summary>
    /// Shows only when glory crosses into a new band of five (1 to 5, 6 to 10 and so on), with C#
    /// integer division truncating toward zero. Example: 4 to 7 gives 6/5 = 1 over 3/5 = 0, so it
    /// shows; 6 to 9 gives 1 and 1, so it skips; 0 to 3 gives 0 and -1/5 = 0, so it skips. total is
    /// the response's Glory, not the award added.
    /// </summary>
    private static IEnumerator ShowGloryUp(ResponseCollectRacingAward rsp, int preCorpsExp)
    {
        int total = rsp.Glory;
        if (preCorpsExp >= total || (total - 1) / 5 <= (preCorpsExp - 1) / 5)
        {
            yield break;
        }

        var dialog = DialogManager.LoadDialog<GloryUpDialog>();
        GloryUpDialogSetting setting = new GloryUpDialogSetting();
        setting.gloryLevel = total;
        dialog.Setup(setting);
        dialog.Show();
        while (!dialog.IsHide)
            yield return 0;
    }

    #endregion

    #region match by other players

    /// <summary>
    /// Only the player's own matcher of that round can change: FindMatcher finds the one holding
    /// the player's seat, and it is updated only if publish.seat is one of its two seats. Rounds 1
    /// to 4 map to race_16, race_8, race_4 and race_2; any other round changes nothing. Listeners
    /// hear every broadcast whose topic matches, changed or not.
    /// </summary>
    public static void PublishResultFromOtherPlayer(PublishSubmitEliminationResult publish)
    {
        if (_matchDetail == null)
        {
            return;
        }
        if (_matchDetail.topicId != publish.topicId)
        {
            return;
        }
        EliminationRacingMatcher matcher = null;
        if (publish.round == 1)
        {
            matcher = FindMatcher(_matchDetail.race_16);
        }
        else if (publish.round == 2)
        {
            matcher = FindMatcher(_matchDetail.race_8);
        }
        else if (publish.round == 3)
        {
            matcher = FindMatcher(_matchDetail.race_4);
        }
        else if (publish.round == 4)
        {
            matcher = FindMatcher(_matchDetail.race_2);
        }

        if (matcher != null)
        {
            if (matcher.seat_A == publish.seat)
            {
                matcher.raceId_A = publish.raceId;
                matcher.status_A = MathResult.SUBMITTED;
            }
            else if (matcher.seat_B == publish.seat)
            {
                matcher.raceId_B = publish.raceId;
                matcher.status_B = MathResult.SUBMITTED;
            }
        }

        if (delegateOnUserStatusUpdate != null)
        {
            delegateOnUserStatusUpdate(publish);
        }
    }
    #endregion

    /// <summary>
    /// Dictionary.Add throws ArgumentException if the seat is already in users. Each pair of seats
    /// shares one race_16 matcher and at most one is appended per join: seat 4 needs index 2, so a
    /// list of two gains a third. The new matcher's seats are not set here.
    /// </summary>
    public static void BroadCastJoinUser(PublishJoinEliminationRacing justJoinUser)
    {
        if (_matchDetail == null)
        {
            return;
        }
        if (_matchDetail.topicId != justJoinUser.topicId)
        {
            return;
        }
        _matchDetail.users.Add(justJoinUser.seat, justJoinUser.joinedUser);
        int index = justJoinUser.seat/2;
        if (_matchDetail.race_16.Count <= index)
        {
            var newMatcher = new EliminationRacingMatcher
            {
                status_A = MathResult.UNKNOWN,
                status_B = MathResult.UNKNOWN,
            };
            _matchDetail.race_16.Add(newMatcher);
        }
        if (delegateOnUserJoin != null)
        {
            delegateOnUserJoin(justJoinUser);
        }
    }

    /// <summary>
    /// Returns 0 for no notice, 1 when the player holds a seat in the later list, 2 when lost in
    /// the earlier one, 3 for any other status there. deletion_state picks the pair: 2 reads
    /// race_16 and race_8, 3 race_8 and race_4, 4 race_4 and race_2; b_16 and eliminationStatus_16
    /// hold the earlier list, b_8 and eliminationStatus_8 the later. Seats are matched against the
    /// stored myLevel, not looked up in this detail.
    /// </summary>
    private static int ReadNotificationInfoFromDetail(EliminationRacingDetail detail)
    {
        var eliminationStatus_16 = MathResult.UNKNOWN;
        var eliminationStatus_8 = MathResult.UNKNOWN;
        bool b_16 = false;
        bool b_8 = false;
        // State 1 gives no notice; values outside 1 to 5 read no list and fall through to 0.
        if (detail.deletion_state == 1)
        {
            return 0;
        }
        if (detail.deletion_state == 2)
        {
            b_8 = ReadStatusFromMatcherList(detail.race_8, out eliminationStatus_8);
            b_16 = ReadStatusFromMatcherList(detail.race_16, out eliminationStatus_16);
        }
        else if (detail.deletion_state == 3)
        {
            b_16 = ReadStatusFromMatcherList(detail.race_8, out eliminationStatus_16);
            b_8 = ReadStatusFromMatcherList(detail.race_4, out eliminationStatus_8);
        }
        else if (detail.deletion_state == 4)
        {
            b_16 = ReadStatusFromMatcherList(detail.race_4, out eliminationStatus_16);
            b_8 = ReadStatusFromMatcherList(detail.race_2, out eliminationStatus_8);
        }
        else if (detail.deletion_state == 5)
        {
            // Only the final is read here: WIN gives 1, LOST 2, any other status 3, no seat 0.
            b_16 = ReadStatusFromMatcherList(detail.race_2, out eliminationStatus_16);
            if (!b_16)
            {
                return 0;
            }
            if (eliminationStatus_16 == MathResult.WIN)
            {
                return 1;
            }
            else if(eliminationStatus_16 == MathResult.LOST)
            {
                return 2;
            }
            else
            {
                return 3;
            }
        }
        // A seat in the later list outranks any status in the earlier one; a WIN in the earlier
        // list without a later seat gives 3.
        if (b_8)
        {
            return 1;
        }
        else if (b_16)
        {
            if (eliminationStatus_16 == MathResult.LOST)
            {
                return 2;
            }
            else
            {
                return 3;
            }
        }
        return 0;
    }

    #region update _matchDetail

    /// <summary>
    /// The notice is pushed or cleared for any topic, whether or not it is the one held; codes 1 to
    /// 3 all go to the same push with the code. The held detail is replaced only for the same
    /// topic, through the setter, so seat, progress, result and begin time are derived again.
    /// </summary>
    public static void BroadCastUpdateMatchDetail(EliminationRacingDetail detail)
    {
        var showNotify = ReadNotificationInfoFromDetail(detail);
        if (showNotify == 1)
        {
            TopNotificationController.PushEliminationNextRoundAlready(detail.topicId, showNotify);
        }
        else if (showNotify == 2)
        {
            TopNotificationController.PushEliminationNextRoundAlready(detail.topicId, showNotify);
        }
        else if (showNotify == 3)
        {
            TopNotificationController.PushEliminationNextRoundAlready(detail.topicId, showNotify);
        }
        else
        {
            TopNotificationController.ClearLeagueNotification(detail.topicId);
        }

        if (_matchDetail == null)
        {
            return;
        }
        if (_matchDetail.topicId != detail.topicId)
        {
            return;
        }
        matchDetail = detail;
    }

    #endregion

    /// <summary>
    /// myLevel must be a seat key in users; otherwise the lookup throws KeyNotFoundException.
    /// </summary>
    public static EliminationRacingUser myInfo
    {
        get
        {
            return matchDetail.users[(byte)myLevel];
        }
    }

    /// <summary>
    /// The setter returns early for a detail equal to the one held, so listeners aren't told twice.
    /// </summary>
    public static EliminationRacingDetail matchDetail
    {
        get
        {
            return _matchDetail;
        }
        private set
        {
            if (_matchDetail == value)
            {
                return;
            }
            _matchDetail = value;
            // value must not be null, since range and topicId are read from it. The status read
            // comes first because it sets myLevel and myResult, which the unsubmitted-set update
            // and the listeners then use.
            __beginTime = DateTime.Now + TimeSpan.FromSeconds(value.range);
            ReadStatusFromDetail(value, out __myResult, out __progress, out myLevel);
            // A topic with no result yet is marked; any known result, SUBMITTED included, clears
            // it.
            if (!isRaceUnSubmited(value.topicId) && myResult == MathResult.UNKNOWN)
            {
                NotSubmitRaceIdSet.Add(value.topicId);
            }
            else if (myResult != MathResult.UNKNOWN)
            {
                NotSubmitRaceIdSet.Remove(value.topicId);
            }
            if (delegateOnDetailUpdate != null)
            {
                delegateOnDetailUpdate(value);
            }
        }
    }

    public static DateTime beginTime
    {
        get
        {
            return __beginTime;
        }
    }

    /// <summary>
    /// Set by detail reads and to SUBMITTED by SubmitResult; ToRacing starts only while it is
    /// UNKNOWN.
    /// </summary>
    public static MathResult myResult
    {
        get
        {
            return __myResult;
        }
        set
        {
            __myResult = value;
        }
    }

    private static MathResult __myResult = MathResult.UNKNOWN;

    /// <summary>
    /// A true return from the fuel check stops here. When the opponent has already submitted, their
    /// replay is fetched and raced against with their user as player 2; otherwise the race starts
    /// with neither.
    /// </summary>
    public static void ToRacing()
    {
        if (myResult != MathResult.UNKNOWN)
        {
            Debug.LogError("Status Error");
            return;
        }
        if (UserProfile.CheckIsFuelEnoughOrPopDialog())
        {
            return;
        }
        var record = enterMatch;
        string raceId = null;
        EliminationRacingUser opponent = null;
        // The opponent's race id decides the replay; when it is empty neither branch matches, the
        // error is logged, and the race still starts alone.
        if (record.seat_A == myLevel && !string.IsNullOrEmpty(record.raceId_B))
        {
            raceId = record.raceId_B;
            opponent = _matchDetail.users[record.seat_B];
        }
        else if (record.seat_B == myLevel && !string.IsNullOrEmpty(record.raceId_A))
        {
            raceId = record.raceId_A;
            opponent = _matchDetail.users[record.seat_A];
        }
        else
        {
            Debug.LogError("Status Error");
        }
        if (raceId != null)
        {
            DialogManager.ShowNetworking();
            DRNetwork.RequestReplay(raceId, rsp =>
            {
                DialogManager.HideNetworking();
                StartRaceWithReplayData(rsp, opponent);
            });
        }
        else
        {
            StartRaceWithReplayData(null, opponent);
        }
    }

    /// <summary>
    /// Props are read and reset before the request and logged right after sending it, not on
    /// response. On response fuel drops by one locally while gold and dollars take the server's
    /// values, and the topic's timer and the league event are cleared before the race scene loads.
    /// </summary>
    private static void StartRaceWithReplayData(CarReplayData replayData, EliminationRacingUser opponentInfo)
    {
        var _replayData = replayData;
        var _opponentInfo = opponentInfo;
        var toolsInfo = PropsController.generateInfoAndReset();
        DialogManager.ShowNetworking();
        DRNetwork.RequestStartEliminationRacing(_matchDetail.topicId, toolsInfo.GetSet(), rsp =>
        {
            UserProfile.FuelCount--;
            UserProfile.Gold = rsp.CurrentGold;
            UserProfile.Dollar = rsp.CurrentDollar;
            GameTimer.instance.Stop(_matchDetail.topicId);
            WorldSetting.RemoveEventHappenForLeague(_matchDetail.levelId);
                        
            var raceNightLoadSetting = new RacingLoadSetting(currentLeagueSetting.raceType, false,
WorldMapController.selectedRaceLen, null);
            raceNightLoadSetting.Profile1 = WorldMapController.selectedCar;
            raceNightLoadSetting.Player1 = PlayerInfo.FromCurrentUserProfile();

            if (_replayData != null)
            {
                raceNightLoadSetting.Replay2 = CarReplay.From(_replayData);
            }
            if (_opponentInfo != null)
            {
                raceNightLoadSetting.Player2 = PlayerInfo.FromEliminationUser(_opponentInfo);
            }

            raceNightLoadSetting.toolBackup = WorldMapController.toolBackup;
            raceNightLoadSetting.toolRepair = WorldMapController.toolRepair;
            raceNightLoadSetting.Tools1 = toolsInfo;
            DialogManager.HideNetworking();
            // Cleared here, while the replay path sets it, so this run counts as the player's own
            // race.
            RacingController.quit = false;
            SceneController.ToScene(SceneController.Type.RaceNight, raceNightLoadSetting, true);
        });



        DataAnalysis.LogUseProps(toolsInfo);
    }

    public static void ToRefit()
    {
        GaragePageController.LoadSetting setting = new GaragePageController.LoadSetting();
        setting.carProfile = WorldMapController.selectedCar;
        setting.nextPage = GaragePageController.PageType.Remodel;
        SceneController.ToScene(SceneController.Type.Garage, setting, true);
    }

    /// <summary>
    /// Runs as a coroutine because the two replays are fetched one after another and waited on
    /// across frames.
    /// </summary>
    public static void ToReplay(int leftUid, int rightUid, string leftRaceId, string rightRaceID)
    {
        MainThreadRunner.RunCoroutine(_ToReplayCoroutine(leftUid, rightUid, leftRaceId, rightRaceID));
    }

    /// <summary>
    /// If the right racer is the player, racers and race ids swap together, so a player in this
    /// match is Player1 with Replay1. A replay is requested only for a non-null id, and
    /// loadNetReady holds the coroutine each frame until that callback runs, so the second request
    /// starts after the first returns.
    /// </summary>
    private static IEnumerator _ToReplayCoroutine(int leftUid, int rightUid, string leftRaceId, string rightRaceID)
    {
        DialogManager.ShowNetworking();
        var leftRacer = _matchDetail.users[(byte) leftUid];
        var rightRacer = _matchDetail.users[(byte) rightUid];
        if (rightRacer.PlayerID == UserProfile.userID)
        {
            var swap = rightRacer;
            rightRacer = leftRacer;
            leftRacer = swap;

            var swapId = rightRaceID;
            rightRaceID = leftRaceId;
            leftRaceId = swapId;
        }
        bool loadNetReady = true;
  
        RacingLoadSetting setting = new RacingLoadSetting(RacingType.General, true, WorldMapController.selectedRaceLen, null);
        setting.Player1 = PlayerInfo.FromEliminationUser(leftRacer);
        setting.Player2 = PlayerInfo.FromEliminationUser(rightRacer);
        if (leftRaceId != null)
        {
            loadNetReady = false;
            DRNetwork.RequestReplay(leftRaceId, replayData =>
            {
                setting.Replay1 = CarReplay.From(replayData);
                loadNetReady = true;
            });
        }
        while (!loadNetReady)
        {
            yield return 0;
        }
        if (rightRaceID != null)
        {
            loadNetReady = false;
            DRNetwork.RequestReplay(rightRaceID, replayData =>
            {
                setting.Replay2 = CarReplay.From(replayData);
                loadNetReady = true;
            });
        }
        while (!loadNetReady)
        {
            yield return 0;
        }
        DialogManager.HideNetworking();
        // A watched replay is no race of the player's: EliminationRacingBinding submits nothing.
        RacingController.quit = true;
        SceneController.ToScene(SceneController.Type.RaceNight, setting, true);
    }

    public static void LoadDone()
    {
        if (delegateOnLoadDone != null)
        {
            delegateOnLoadDone();
        }
    }

    /// <summary>
    /// Hooks scene changes once, on first use of the class; JoinEliminationRacing uses the class
    /// before switching to the elimination scene.
    /// </summary>
    static EliminationMatchController()
    {
        RegisterSceneDelegate();
    }
}
