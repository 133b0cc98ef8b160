using System;
using System.Collections.Generic;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Client;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// Private chat with friends: the friend the chat page shows, the chat page itself, and each
/// friend's history, kept in the device's chat cache as "senderID:text" lines.
/// </summary>
public static class ChatController
{
	public const int MAX_LINES = 50;

	/// <summary>A message came from a friend whose chat is not on screen.</summary>
	public static event Action<int, string> delegateOnMessageReceivedInOtherChat;

	static FriendChatCache sCache;
	static List<Action> sWaitingForCache;
	static int sChattingUserID = -1;
	static GameObject sChatView;

	public static int ChattingUserID
	{
		get { return sChattingUserID; }
	}

	/// <summary>
	/// Picks the friend the chat page shows; their messages count as read.
	/// </summary>
	public static void ChatTo(int userID)
	{
		sChattingUserID = userID;
		UnreadMessageController.MarkChatRead(userID);
	}

	public static void LoadChat()
	{
		if (sChatView != null) return;
		// Opened with no friend chosen (the garage's chat button): the chat with unread lines.
		if (sChattingUserID < 0) sChattingUserID = UnreadMessageController.UnreadChatFriendID;
		UnreadMessageController.MarkChatRead(sChattingUserID);
		DialogManager.ShowNetworking();
		WithCache(delegate
		{
			UIPrefabManager.LoadAsync("Garage/ChatPanel", delegate(GameObject prefab)
			{
				DialogManager.HideNetworking();
				sChatView = UnityEngine.Object.Instantiate(prefab) as GameObject;
				LeagueChatPanelView panel = ChatPanel;
				if (panel == null) return;
				foreach (string line in History(sChattingUserID))
				{
					panel.AddChatMessageItem(FromLine(line));
				}
				panel.SetSendEvent(delegate
				{
					SendMessage(panel.mInput.mText);
					panel.mInput.mText = string.Empty;
				});
			});
		});
	}

	public static void UnloadChat()
	{
		if (sChatView == null) return;
		UnityEngine.Object.Destroy(sChatView);
		sChatView = null;
		sChattingUserID = -1;
		Resources.UnloadUnusedAssets();
	}

	static LeagueChatPanelView ChatPanel
	{
		get { return sChatView == null ? null : sChatView.GetComponent<LeagueChatPanelView>(); }
	}

	/// <summary>
	/// A friend's message: shown when their chat is open, otherwise counted unread and announced.
	/// </summary>
	public static void ReceiveMessage(int sourceID, string message)
	{
		WithCache(delegate
		{
			AddLine(sourceID, sourceID, message);
		});
		if (sChatView != null && sChattingUserID == sourceID)
		{
			if (ChatPanel != null) ChatPanel.AddChatMessageItem(WorldMapController.ToChatMessage(sourceID, message));
			return;
		}
		UnreadMessageController.AddUnreadChat(sourceID);
		MessageController.PublishMessage(MessageController.MessageType.Chat, message);
		if (delegateOnMessageReceivedInOtherChat != null) delegateOnMessageReceivedInOtherChat(sourceID, message);
	}

	/// <summary>
	/// Sends a line to the friend the chat page shows.
	/// </summary>
	public static void SendMessage(string text)
	{
		if (string.IsNullOrEmpty(text) || sChattingUserID < 0) return;
		IMMessage message = new IMMessage();
		message.MessageType = IMMessageType.CommonMessage;
		message.SourceID = UserProfile.userID.ToString();
		message.TargetID = sChattingUserID;
		message.Message = text;
		DRNetwork.SendIMMessage(message);
		int friendID = sChattingUserID;
		WithCache(delegate
		{
			AddLine(friendID, UserProfile.userID, text);
		});
		if (ChatPanel != null) ChatPanel.AddChatMessageItem(WorldMapController.ToChatMessage(UserProfile.userID, text));
	}

	/// <summary>
	/// Runs the action once the cache is read; actions asked for while it loads wait for it.
	/// </summary>
	static void WithCache(Action action)
	{
		if (sCache != null)
		{
			action();
			return;
		}
		if (sWaitingForCache != null)
		{
			sWaitingForCache.Add(action);
			return;
		}
		sWaitingForCache = new List<Action>();
		sWaitingForCache.Add(action);
		StorageManager.LoadChatCache(delegate(FriendChatCache cache)
		{
			sCache = cache;
			List<Action> waiting = sWaitingForCache;
			sWaitingForCache = null;
			foreach (Action a in waiting)
			{
				a();
			}
		});
	}

	static List<string> History(int friendID)
	{
		List<string> lines;
		if (!sCache.Chats.TryGetValue(friendID, out lines))
		{
			lines = new List<string>();
		}
		return lines;
	}

	static void AddLine(int friendID, int senderID, string text)
	{
		List<string> lines;
		if (!sCache.Chats.TryGetValue(friendID, out lines))
		{
			lines = new List<string>();
			sCache.Chats.Add(friendID, lines);
		}
		lines.Add(senderID + ":" + text);
		if (lines.Count > MAX_LINES)
		{
			lines.RemoveAt(0);
		}
		StorageManager.SaveChatCache(sCache);
	}

	static ChatMessage FromLine(string line)
	{
		int colon = line.IndexOf(':');
		int senderID;
		int.TryParse(line.Substring(0, Math.Max(0, colon)), out senderID);
		return WorldMapController.ToChatMessage(senderID, line.Substring(colon + 1));
	}
}
