/*
 * Holds six static first-in first-out queues of pending top-bar notifications and shows them one
 * at a time through banner views created on first use. Push methods pair each event with the
 * action to run when its banner is tapped, then append it. The CheckAndPop methods, polled every
 * frame by TopNotificationChecker, show and remove the head of a queue only while no banner is
 * showing. League, task and toast entries all share the claim view. The static constructor
 * subscribes to social and chat events, so friend requests and messages from other chats queue
 * themselves.
 */
using UnityEngine;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using System;
using Lantevan.Jallabex.Protocol.RaceRank;
using Lantevan.Jallabex.Protocol.Race;

public class TopNotificationController {
    #region Internal Class
    public class FriendRequest {
        public readonly string tip;
        public readonly Action confirm;
        public readonly Action decline;

        public FriendRequest(string t, Action c, Action d) {
            tip = t;
            confirm = c;
            decline = d;
        }
    }

    public class FriendMessage {
        public readonly string name;
        public readonly string content;
        public readonly Action gotoChat;

        public FriendMessage(string n, string c, Action g) {
            name = n;
            content = c;
            gotoChat = g;
        }
    }
    public class Challenge {
        public readonly string challengeContent;
        public readonly Action gotoChallenge;

        public Challenge(string challenge, Action challengeAction) {
            this.challengeContent = challenge;
            this.gotoChallenge = challengeAction;
        }
    }

    /// <summary>
    /// n is passed as the claim view's third Show argument: 1 for rank-down, 2 for elimination
    /// notices, 3 for tasks and 0 for toasts. leagueTierUUID lets league pushes replace an earlier
    /// entry for the same tier.
    /// </summary>
    public class Common {
        public readonly int n;
        public readonly string content;
        public readonly Action gotoPage;
        public string leagueTierUUID;

        public Common(string c, Action g, int n = 0) {
            content = c;
            gotoPage = g;
            this.n = n;
        }
    }

    #endregion

    /// <summary>
    /// Runs once, the first time the class is used, so these subscriptions start only then.
    /// </summary>
    static TopNotificationController() {
        if (delegateOnPendingFriendRequest == null) {
            delegateOnPendingFriendRequest = delegate(FriendInfo info) {
                PushFriendRequest(info);
            };
        }
        SocialController.delegateOnFriendPending += delegateOnPendingFriendRequest;

        // The friend is looked up by user ID, and PushMessage drops the message if no friend is
        // found.
        ChatController.delegateOnMessageReceivedInOtherChat += delegate(int friendUserID, string content) {
            FriendInfo friend = SocialController.FindFriendByUserID(friendUserID);
            PushMessage(friend, content);
        };
    }

    #region Show Views

    /// <summary>
    /// Push appends to these lists, and CheckAndPop reads and removes index 0. Every push to
    /// notiVLeagueList first removes an entry with the same tier UUID, so it holds at most one
    /// entry per tier.
    /// </summary>
    private static List<FriendRequest> notiFriendRequestList = new List<FriendRequest>();
    private static List<FriendMessage> notiFriendMessageList = new List<FriendMessage>();
    private static List<Challenge> notiChallengeList = new List<Challenge>();
    private static List<Common> notiVLeagueList = new List<Common>();
    private static List<Common> notiBattleTaskList = new List<Common>();
    private static List<Common> notiToastList = new List<Common>();

    /// <summary>
    /// Each view is created once and reused; task, toast and league notices all go through
    /// viewLeagueRequest.
    /// </summary>
    private static NotiFriendRequestView viewFriendRequest;
    private static NotiMessageView viewFriendMessage;
    private static NotiChallengeRequestView viewChallengeRequest;
    private static NotiClaimView viewLeagueRequest;

    private static System.Action<FriendInfo> delegateOnPendingFriendRequest;
    private static System.Action<int, string> delegateOnReceivedFriendMessage;
    /// <summary>
    /// These actions are built on the first push of their kind and shared by every later entry of
    /// that kind.
    /// </summary>
    static System.Action challengeActionInChallengeMode;
    static System.Action gotoTaskView;
    static System.Action toastAction;

    /// <summary>
    /// Only these four views are checked; a banner's isShow must turn false before another can pop.
    /// </summary>
    public static bool isAnyViewActive {
        get {
            if (viewFriendRequest != null && viewFriendRequest.isShow)
                return true;

            if (viewFriendMessage != null && viewFriendMessage.isShow)
                return true;

            if (viewChallengeRequest != null && viewChallengeRequest.isShow)
                return true;

            if (viewLeagueRequest != null && viewLeagueRequest.isShow)
                return true;

            return false;
        }
    }

    /// <summary>
    /// Unity's overloaded == treats a destroyed view as null, so a destroyed banner is rebuilt from
    /// its prefab on the next show.
    /// </summary>
    static void ShowFriendRequest(string text, Action confirm, Action decline) {
        if (viewFriendRequest == null) {
            viewFriendRequest = ((GameObject)GameObject.Instantiate(UIPrefabManager.Load("Notification/NotificationBarFriendRequest", false))).GetComponent<NotiFriendRequestView>();
        }
        viewFriendRequest.Show(text, confirm, decline);
    }

    static void ShowFriendMessage(string name, string content, Action gotoChat) {
        if (viewFriendMessage == null) {
            viewFriendMessage = ((GameObject)GameObject.Instantiate(UIPrefabManager.Load("Notification/NotificationBarMessage", false))).GetComponent<NotiMessageView>();
        }
        viewFriendMessage.Show(name, content, gotoChat);
    }

    static void ShowChallengeRequest(string content, Action gotoChallange) {
        if (viewChallengeRequest == null) {
            viewChallengeRequest = ((GameObject)GameObject.Instantiate(UIPrefabManager.Load("Notification/NotificationBarChallenge", false))).GetComponent<NotiChallengeRequestView>();
        }
        viewChallengeRequest.Show(content, gotoChallange);
    }

    static void ShowCommonView(string content, Action callback, int n) {
        if (viewLeagueRequest == null)
            viewLeagueRequest = ((GameObject)GameObject.Instantiate(UIPrefabManager.Load("Notification/NotificationBarClaim", false))).GetComponent<NotiClaimView>();
        viewLeagueRequest.Show(content, callback, n);
    }

    #endregion

    #region Push Notification events

    /// <summary>
    /// Null info is ignored; otherwise the FriendInfo is captured in the accept and decline
    /// closures.
    /// </summary>
    public static void PushFriendRequest(FriendInfo info) {
        FriendInfo createInfo = info;
        if (createInfo == null)
            return;
        FriendRequest r = new FriendRequest(createInfo.Name, delegate { SocialController.AcceptFriendPending(createInfo); }, delegate { SocialController.DeclineFriendPending(createInfo); });
        notiFriendRequestList.Add(r);
    }

    /// <summary>
    /// The tap action does something only in the Garage scene, where it opens a chat with this
    /// friend and switches to the chat page.
    /// </summary>
    public static void PushMessage(FriendInfo friend, string content) {
        FriendInfo friendInfo = friend;
        if (friendInfo == null)
            return;
        FriendMessage r = new FriendMessage(friendInfo.Name, content, delegate {
            if (SceneController.currentType == SceneController.Type.Garage) {
                ChatController.ChatTo(friendInfo.UserID);
                GaragePageController.ToPage(GaragePageController.PageType.Chat, false, null);
            }
        });
        notiFriendMessageList.Add(r);
    }

    /// <summary>
    /// Each entry keeps its own text, but the tap action is shared and only sets
    /// ChallangePanelView.tag to 0 in the Garage scene.
    /// </summary>
    public static void PushChallenge(string content) {
        string content_ = content;
        if (challengeActionInChallengeMode == null)
            challengeActionInChallengeMode = delegate {

                if (SceneController.currentType == SceneController.Type.Garage) {
                    ChallangePanelView.tag = 0;
                }
            };

        Challenge r = new Challenge(content_, challengeActionInChallengeMode);
        notiChallengeList.Add(r);

    }

    /// <summary>
    /// Replaces any pending league notice for the same tier, queues a rank-down notice with n = 1,
    /// and marks the league and tier as having an event. The tap action looks the tier up again
    /// when tapped and does nothing if it no longer resolves. rankdown must be non-null.
    /// </summary>
    public static void PushRankDownForRanking(PublishRankDown rankdown) {
        PublishRankDown publishRankDown = rankdown;

        for (int i = 0; i < notiVLeagueList.Count; ++i) {
            if (notiVLeagueList[i].leagueTierUUID == publishRankDown.tierUUID) {
                notiVLeagueList.RemoveAt(i);
                break;
            }
        }

        Common c = new Common(StringConfig.GetString("NoticeRanking"), delegate {
            if (SceneController.currentType == SceneController.Type.Garage || SceneController.currentType == SceneController.Type.Online) {
                int index = 0;
                LeagueSetting setting = WorldSetting.FindTierSettingByUUID(publishRankDown.tierUUID, out index);
                if (setting != null) {
                    WorldMapController.UnSelectEvent();
                    WorldMapController.Select(setting.LeagueId, index);
                    // The result callback ignores its string.
                    DailyRankController.JoinDailyRank(setting.LeagueId, publishRankDown.tierUUID, delegate(string format) { });
                }
            }
        }, 1);
        c.leagueTierUUID = publishRankDown.tierUUID;

        notiVLeagueList.Add(c);

        {
            // The marking happens when the notice is pushed, not when it is shown or tapped.
            int index = 0;
            LeagueSetting setting = WorldSetting.FindTierSettingByUUID(publishRankDown.tierUUID, out index);
            if (setting != null) {
                WorldSetting.MarkEventHappenForLeague(setting.LeagueId);
                WorldSetting.MarkEventHappenForLeagueTier(publishRankDown.tierUUID);
            }
        }
    }

    /// <summary>
    /// Unknown tier UUIDs are dropped without touching the queue. Unlike the rank-down push, the
    /// tier is resolved now and the closure captures setting and index, so a tap uses the values
    /// found at push time.
    /// </summary>
    public static void PushEliminationNextRoundSoon(string ud) {
        int index = 0;
        LeagueSetting setting = WorldSetting.FindTierSettingByUUID(ud, out index);
        if (setting == null)
            return;
        for (int i = 0; i < notiVLeagueList.Count; ++i) {
            if (notiVLeagueList[i].leagueTierUUID == ud) {
                notiVLeagueList.RemoveAt(i);
                break;
            }
        }

        Common c = new Common(StringConfig.GetString("NoticeEndRound"), delegate {
            if (SceneController.currentType == SceneController.Type.Garage || SceneController.currentType == SceneController.Type.Online) {
                WorldMapController.UnSelectEvent();
                WorldMapController.Select(setting.LeagueId, index);
                EliminationMatchController.JoinEliminationRacing(delegate(string s) { }, false);
            }
        }, 2);
        c.leagueTierUUID = ud;
        notiVLeagueList.Add(c);

    }

    /// <summary>
    /// Removing only the first match is enough, because pushes keep at most one entry per tier.
    /// </summary>
    public static void ClearLeagueNotification(string ud) {
        for (int i = 0; i < notiVLeagueList.Count; ++i) {
            if (notiVLeagueList[i].leagueTierUUID == ud) {
                notiVLeagueList.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// type 1 and type 2 each pick their own text key, and any other value gives the missed-round
    /// text. All three use n = 2 and the same join action as PushEliminationNextRoundSoon.
    /// </summary>
    public static void PushEliminationNextRoundAlready(string ud, int type) {
        int index = 0;
        LeagueSetting setting = WorldSetting.FindTierSettingByUUID(ud, out index);
        if (setting == null)
            return;
        ClearLeagueNotification(ud);

        string key;
        if (type == 1)
            key = "NoticeNextRound";
        else if (type == 2)
            key = "NoticeKonckout";
        else
            key = "NoticeMissRound";
        Common c = new Common(StringConfig.GetString(key), delegate {
            if (SceneController.currentType == SceneController.Type.Garage || SceneController.currentType == SceneController.Type.Online) {
                WorldMapController.UnSelectEvent();
                WorldMapController.Select(setting.LeagueId, index);
                EliminationMatchController.JoinEliminationRacing(delegate(string s) { }, false);
            }
        }, 2);
        c.leagueTierUUID = ud;
        notiVLeagueList.Add(c);
    }

    /// <summary>
    /// The shared action opens the task page in the Garage, DailyRank or Training scene, then
    /// clears every queued task notice, so pending repeats are dropped once one is tapped.
    /// </summary>
    public static void PushTaskDone(PublishFinishTask task) {
        string content = StringConfig.GetString("NoticeTaskDone");
        if (gotoTaskView == null)
            gotoTaskView = delegate {

                if (SceneController.currentType == SceneController.Type.Garage) {

                    GaragePageController.ToPage(GaragePageController.PageType.Task, false, null);
                } else if (SceneController.currentType == SceneController.Type.DailyRank) {
                    DailyRankController.ToPage(DailyRankController.PageType.Task);
                } else if (SceneController.currentType == SceneController.Type.Training) {
                    TrainingController.ToPage(TrainingController.Page.Task);
                }

                notiBattleTaskList.Clear();

            };
        Common c = new Common(content, gotoTaskView, 3);
        notiBattleTaskList.Add(c);

    }

    /// <summary>
    /// Toasts get an empty action and n = 0 from the constructor default, so tapping one runs no
    /// extra action.
    /// </summary>
    public static void PushToast(string toast) {
        string toast_ = toast;
        if (toastAction == null) {
            toastAction = delegate {

            };
        }
        Common c = new Common(toast_, toastAction);
        notiToastList.Add(c);
    }
    #endregion

    #region CheckAndPop Notification events

    /// <summary>
    /// Every CheckAndPop method has this shape: refuse while any banner shows, otherwise show the
    /// head and remove it, and return true so the caller can play a sound. The entry is removed
    /// only after Show returns, so an exception in Show leaves it at the head of the queue.
    /// </summary>
    public static bool CheckAndPopFriendRequestNotification() {
        if (isAnyViewActive)
            return false;
        if (notiFriendRequestList.Count > 0) {
            FriendRequest rn = notiFriendRequestList[0];
            ShowFriendRequest(rn.tip, rn.confirm, rn.decline);
            notiFriendRequestList.RemoveAt(0);
            return true;
        }
        return false;
    }

    public static bool CheckAndPopChallenge() {
        if (isAnyViewActive)
            return false;
        if (notiChallengeList.Count > 0) {
            Challenge c = notiChallengeList[0];
            ShowChallengeRequest(c.challengeContent, c.gotoChallenge);

            notiChallengeList.RemoveAt(0);
            return true;
        }
        return false;
    }

    /// <summary>
    /// League entries reach ShowCommonView with n set to 1 or 2, depending on which push queued
    /// them.
    /// </summary>
    public static bool CheckAndPopLeagueNotifications() {
        if (isAnyViewActive)
            return false;
        if (notiVLeagueList.Count > 0) {
            Common c = notiVLeagueList[0];
            ShowCommonView(c.content, c.gotoPage, c.n);
            notiVLeagueList.RemoveAt(0);
            return true;
        }
        return false;
    }

    public static bool CheckAndPopFriendMessage() {
        if (isAnyViewActive)
            return false;
        if (notiFriendMessageList.Count > 0) {
            FriendMessage fm = notiFriendMessageList[0];
            ShowFriendMessage(fm.name, fm.content, fm.gotoChat);
            notiFriendMessageList.RemoveAt(0);
            return true;
        }
        return false;
    }

    public static bool CheckAndPopTask() {
        if (isAnyViewActive)
            return false;
        if (notiBattleTaskList.Count > 0) {
            Common c = notiBattleTaskList[0];
            ShowCommonView(c.content, c.gotoPage, c.n);
            notiBattleTaskList.RemoveAt(0);
            return true;
        }
        return false;
    }

    public static bool CheckAndPopToast() {
        if (isAnyViewActive)
            return false;
        if (notiToastList.Count > 0) {
            Common c = notiToastList[0];
            ShowCommonView(c.content, c.gotoPage, c.n);
            notiToastList.RemoveAt(0);
            return true;
        }
        return false;
    }
    #endregion
}
