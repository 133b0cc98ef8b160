/*
 * Keeps the latest message text for each message type, plus the most recent text of any type, and
 * raises delegateOnMessageReceived on each publish.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MessageController
{
    public enum MessageType
    {
        Chat,
        FriendRequest,
        System,
        Challenge,
        Mission,
        Club
    }

    static MessageController()
    {
    }

    static Dictionary<MessageType, string> _dicMessage = new Dictionary<MessageType, string>();

    static String _content = String.Empty;
    public static String Content
    {
        get { return _content; }
    }

    public static event Action<MessageType, string> delegateOnMessageReceived;

    /// <summary>
    /// Publishing a type again replaces its earlier text, and Content is overwritten whatever the
    /// type. The event fires after both are stored, so handlers can read them.
    /// </summary>
    public static void PublishMessage(MessageType type, string content)
    {
        if (_dicMessage.ContainsKey(type))
        {
            _dicMessage[type] = content;
        }
        else
        {
            _dicMessage.Add(type, content);
        }
        _content = content;

        if (delegateOnMessageReceived != null)
        {
            delegateOnMessageReceived(type, content);
        }
    }

    public static String GetMessage(MessageType type)
    {
        if (_dicMessage.ContainsKey(type))
        {
            return _dicMessage[type];
        }
        // Null means nothing has been published for this type.
        return null;
    }
}
