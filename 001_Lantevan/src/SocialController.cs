/*
 * Keeps the player's social state in static lists: friends, incoming friend requests and random
 * users. Each list is replaced wholesale when the matching DRNetwork request replies. Changes that
 * arrive outside those full refreshes go through the Publish, Accept and Decline methods, which
 * update one list and then raise the static events so listeners can add or remove a single entry.
 * Adding, removing, accepting and declining show the networking dialog before the call and hide it
 * in the reply. Load builds the single social panel only after three asset bundles and a prefab
 * have loaded in sequence, and Unload destroys it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public class SocialController
{
    /// <summary>
    /// The one live social panel. Null means none is built, and Load and Unload both check this, so
    /// a repeated call returns early.
    /// </summary>
    private static GameObject _socialView;

    private static List<FriendInfo> _friends = new List<FriendInfo>();

    private static List<FriendInfo> _requests = new List<FriendInfo>();

    private static List<FriendInfo> _randomUsers = new List<FriendInfo>();

    /// <summary>
    /// Set only after the first friend list reply has been stored, so true means _friends holds
    /// server data.
    /// </summary>
    private static bool _isRequestFriendsList = false;
    public static bool IsRequestFriendsList
    {
        get
        {
            return _isRequestFriendsList;
        }
    }

    /// <summary>
    /// Set as soon as the random-user call is sent, before its reply arrives.
    /// </summary>
    private static bool _isRequestRandomUser = false;
    public static bool IsRequestRandomUser
    {
        get
        {
            return _isRequestRandomUser;
        }
    }

    /// <summary>
    /// Like the random-user flag, this is set when the pending-request call is sent, not when it is
    /// answered.
    /// </summary>
    private static bool _isRequestReceiveList = false;

    public static bool IsReceivedRequestList
    {
        get
        {
            return _isRequestReceiveList;
        }
    }

    /// <summary>
    /// Raised with one friend only when that friend is newly added to _friends, either by
    /// PublishFriendAdd or by an accepted request.
    /// </summary>
    public static event Action<FriendInfo> delegateOnFriendAdd;

    public static event Action<FriendInfo> delegateOnFriendPending;

    /// <summary>
    /// Raised after a pending request leaves _requests, whether it was accepted or declined.
    /// </summary>
    public static event Action<FriendInfo> delegateOnFriendPendingRemoved;

    public static void RequestFirendList(Action onSuccess = null)
    {
        DRNetwork.RequestFriendList(delegate(ResponseFriend response)
        {
            // The list is cleared and refilled rather than merged, so friends gone from the reply
            // drop out. Unread chats are then filtered against this new list before the caller is
            // told.
            _friends.Clear();
            _friends.AddRange(response.Friends);
            UnreadMessageController.FilterUnreadChatFromCurrentFriends();

            if (onSuccess != null)
            {
                onSuccess();
            }

            // The flag is raised after onSuccess runs, so a callback that reads
            // IsRequestFriendsList on the first load still sees false.
            _isRequestFriendsList = true;
        });
    }

    public static bool IsFriend(int uid)
    {
        // The player's own ID is never reported as a friend, even if the list held it.
        if (UserProfile.userID == uid)
        {
            return false;
        }

        for (int index =0; index < _friends.Count; ++index)
        {
            if (_friends[index].UserID == uid)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Searches linearly by user ID and returns the first match. It returns null if there is no
    /// match, which includes the time before the first reply fills the list.
    /// </summary>
    public static FriendInfo FindFriendByUserID(int uid)
    {
        for (int index = 0; index < _friends.Count; ++index)
        {
            if (_friends[index].UserID == uid)
            {
                return _friends[index];
            }
        }

        return null;
    }

    public static int FriendsCount
    {
        get
        {
            return _friends.Count;
        }
    }

    public static IEnumerator<FriendInfo> GetFriendsIterator()
    {
        return _friends.GetEnumerator();
    }

    public static IEnumerator<FriendInfo> GetRequestIterator()
    {
        return _requests.GetEnumerator();
    }

    public static IEnumerator<FriendInfo> GetRandomUsersIterator()
    {
        return _randomUsers.GetEnumerator();
    }

    public static int FriendRequestCount
    {
        get
        {
            return _requests.Count;
        }
    }

    /// <summary>
    /// Adds a friend pushed from elsewhere. Null input and an ID already in the list are ignored,
    /// so the add event fires at most once per user ID.
    /// </summary>
    public static void PublishFriendAdd(FriendInfo friend)
    {
        if (friend == null)
        {
            return;
        }

        if (FindFriendByUserID(friend.UserID) != null)
        {
            return;
        }

        _friends.Add(friend);
        if (delegateOnFriendAdd != null)
        {
            delegateOnFriendAdd(friend);
        }
    }

    /// <summary>
    /// Sends a friend request and shows a one-button confirmation whatever the reply holds. The
    /// reply's contents are not read, and the local friends list is left unchanged.
    /// </summary>
    public static void RequestAddFriend(int uid)
    {
        DialogManager.ShowNetworking();

        int targetId = uid;

        DRNetwork.AddFriend(targetId, delegate(ResponseFriend response)
        {
                DialogManager.HideNetworking();

                MessageDialog dialog = DialogManager.LoadDialog<MessageDialog>();
                MessageDialogSetting setting = new MessageDialogSetting();
                setting.is_one_btn = true;
                setting.tip = StringConfig.GetString("textAddFriend");
                dialog.Setup(setting);
                dialog.Show();
        });
    }

    /// <summary>
    /// Removes the first entry with this user ID, or does nothing if none matches.
    /// </summary>
    static void RemoveFriend(int uid)
    {
        for (int index = 0; index < _friends.Count; ++index)
        {
            if (_friends[index].UserID == uid)
            {
                _friends.RemoveAt(index);
                return;
            }
        }
    }

    public static void RequestRemoveFriend(int uid, Action onSuccess)
    {
        int targetId = uid;
        DialogManager.ShowNetworking();

        // The local entry is removed only inside the reply. No event is raised for the removal, so
        // the caller learns of it only through onSuccess.
        DRNetwork.DeleteFriend(targetId, delegate(ResponseFriend response)
        {
            DialogManager.HideNetworking();

            RemoveFriend(targetId);

            MessageDialog dialog = DialogManager.LoadDialog<MessageDialog>();
            MessageDialogSetting setting = new MessageDialogSetting();
            setting.is_one_btn = true;
            setting.tip = StringConfig.GetString("DialogRemoveFriends");
            dialog.Setup(setting);
            dialog.Show();

            onSuccess();
        });
    }

    public static void RequestPendingFriends(Action<List<FriendInfo>> onSuccess = null)
    {
        DRNetwork.RequestPendingFriends(delegate (ResponseFriend response)
        {
            // Only a ret of 0 replaces the stored requests. On any other value, both the old list
            // and the callback are left untouched.
            if (response.ret == 0)
            {
                _requests.Clear();
                _requests.AddRange(response.Friends);

                if (onSuccess != null)
                {
                    // The callback receives the live _requests list itself, so later accepts,
                    // declines or new pendings change what the caller holds.
                    onSuccess(_requests);
                }
            }
        });

        _isRequestReceiveList = true;
    }

    public static void RequestRandomUser(Action<List<FriendInfo>> onSuccess)
    {
        DRNetwork.RequestRandomUser(delegate (RspRefreshOpps response)
        {
            // The reply's list is assigned by reference rather than copied into the existing list.
            _randomUsers = response.opps;
            onSuccess(_randomUsers);
        });

        _isRequestRandomUser = true;
    }

    /// <summary>
    /// Appends without a duplicate check, unlike PublishFriendAdd, then notifies listeners.
    /// </summary>
    public static void PublishReceivedNewFriendPending(FriendInfo friend)
    {
        _requests.Add(friend);
        if (delegateOnFriendPending != null)
        {
            delegateOnFriendPending(friend);
        }
    }

    public static void DeclineFriendPending(FriendInfo friend)
    {
        FriendInfo pending = friend;

        DialogManager.ShowNetworking();

        // The request leaves _requests, and the removed event fires, only once the server replies.
        DRNetwork.DeclineFriendPending(pending.UserID, delegate ()
        {
            DialogManager.HideNetworking();
            _requests.Remove(pending);

            if (delegateOnFriendPendingRemoved != null)
            {
                delegateOnFriendPendingRemoved(pending);
            }
        });
    }

    public static void AcceptFriendPending(FriendInfo friend)
    {
        FriendInfo pending = friend;

        DialogManager.ShowNetworking();

        // In the reply, the request is dropped, and the server's FriendDetail is added to friends
        // only if that user ID is not already there. The pending-removed event fires in both
        // cases, after any add event.
        DRNetwork.AcceptFriendPending(pending.UserID, delegate(ResponseApproveFriend response)
        {
            DialogManager.HideNetworking();
            _requests.Remove(pending);

            FriendInfo targetFriend = FindFriendByUserID(pending.UserID);
            if (targetFriend == null)
            {
                _friends.Add(response.FriendDetail);
                if (delegateOnFriendAdd != null)
                {
                    delegateOnFriendAdd(response.FriendDetail);
                }
            }

            if (delegateOnFriendPendingRemoved != null)
            {
                delegateOnFriendPendingRemoved(pending);
            }
        });
    }

    /// <summary>
    /// Nested callbacks force this order: the social bundle, then ranking, then common panel
    /// backgrounds, then the SocialPanel prefab. _socialView is assigned only at the end, and the
    /// bundles are unloaded with false only after the panel is instantiated and shown.
    /// </summary>
    public static void Load()
    {
        if (_socialView != null)
        {
            return;
        }

        DialogManager.ShowNetworking();
        string path = "UI_Social.unity3d";

        StorageManager.LoadAssetBundle(path, (socialBundle)=> {

            StorageManager.LoadAssetBundle("UI_Ranking.unity3d", delegate (AssetBundle rankingBundle)
            {
                StorageManager.LoadAssetBundle("UI_CommonPanelBGs.unity3d", delegate (AssetBundle panelBgBundle)
                {
                    UIPrefabManager.LoadAsync("Garage/SocialPanel", delegate (GameObject prefab)
                    {
                        DialogManager.HideNetworking();

                        SocialController._socialView = MonoBehaviour.Instantiate(prefab) as GameObject;
                        SocialController._socialView.GetComponent<SocialView>().Show();

                        AssetBundleManager.Unload(rankingBundle, false);
                        AssetBundleManager.Unload(panelBgBundle, false);
                        AssetBundleManager.Unload(socialBundle, false);
                        Resources.UnloadUnusedAssets();
                    });

                }, null);

            }, null);

        }, null);
    }

    public static void Unload()
    {
        if (_socialView == null)
        {
            return;
        }

        // Hides the view first, which also fades the dim overlay out. It then destroys the view
        // and clears the field so a later Load can build a new one.
        _socialView.GetComponent<SocialView>().Hide();

        MonoBehaviour.Destroy(_socialView);
        _socialView = null;
        Resources.UnloadUnusedAssets();
    }
}
