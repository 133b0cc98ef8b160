using System;
using System.Collections.Generic;

/// <summary>
/// What the player has not seen yet: friends' chat messages, counted per friend, and friend
/// requests that came after the request list was last looked at.
/// </summary>
public static class UnreadMessageController
{
	static Dictionary<int, int> sUnreadChats = new Dictionary<int, int>();
	static int sSeenFriendRequests;

	public static void AddUnreadChat(int friendID)
	{
		int count;
		sUnreadChats.TryGetValue(friendID, out count);
		sUnreadChats[friendID] = count + 1;
	}

	public static void MarkChatRead(int friendID)
	{
		sUnreadChats.Remove(friendID);
	}

	/// <summary>
	/// Drops the unread chats of players who are no longer friends.
	/// </summary>
	public static void FilterUnreadChatFromCurrentFriends()
	{
		List<int> senders = new List<int>(sUnreadChats.Keys);
		foreach (int friendID in senders)
		{
			if (!SocialController.IsFriend(friendID))
			{
				sUnreadChats.Remove(friendID);
			}
		}
	}

	/// <summary>
	/// The request list is on screen: every request in it counts as seen.
	/// </summary>
	public static void SyncFriendRequest()
	{
		sSeenFriendRequests = SocialController.FriendRequestCount;
	}

	public static int UnreadChatCount
	{
		get
		{
			int total = 0;
			foreach (int count in sUnreadChats.Values)
			{
				total += count;
			}
			return total;
		}
	}

	/// <summary>A friend whose chat has unread lines, or -1.</summary>
	public static int UnreadChatFriendID
	{
		get
		{
			foreach (int friendID in sUnreadChats.Keys)
			{
				return friendID;
			}
			return -1;
		}
	}

	public static int UnreadFriendRequestCount
	{
		get { return Math.Max(0, SocialController.FriendRequestCount - sSeenFriendRequests); }
	}

	public static int UnreadMessageCount
	{
		get { return UnreadChatCount + UnreadFriendRequestCount; }
	}

	public static bool HasUnreadMessage
	{
		get { return UnreadMessageCount > 0; }
	}
}
