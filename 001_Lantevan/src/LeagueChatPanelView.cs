using System;
using UnityEngine;

/// <summary>
/// Chat of a league or club: a scrolling list of messages, newest at the bottom, and an input
/// with a send button. The list background stretches once to the screen height left.
/// </summary>
public class LeagueChatPanelView : MonoBehaviour
{
	public GameObject PrefabChatMessageItem;
	public UIPortraitListDefaultController chatList;
	public UITextInput mInput;

	[SerializeField]
	private CommonButton m_sendButton;
	[SerializeField]
	private Sprite m_background;
	[SerializeField]
	private ScrollBarView m_scrollBar;
	/// <summary>
	/// Screen height, in 2D units, that the rest of the screen keeps; the list takes what is left.
	/// </summary>
	[SerializeField]
	private float m_occupySizeY;
	/// <summary>
	/// Oldest messages are dropped past this many.
	/// </summary>
	[SerializeField]
	private int m_maxMessages = 50;

	private bool m_adapted;

	protected virtual void Awake()
	{
		chatList.mContainer.delegateOnChildRemoved += OnContainerItemRemoved;
		chatList.delegateOnMoveStart += (touch) =>
		{
			for (int i = 0; i < chatList.mContainer.itemCount; i++)
			{
				chatList.mContainer[i].BroadcastMessage("NotifyTouchUp", touch, SendMessageOptions.DontRequireReceiver);
			}
		};
	}

	protected virtual void OnDestroy()
	{
		chatList.mContainer.delegateOnChildRemoved -= OnContainerItemRemoved;
	}

	private void OnContainerItemRemoved(UIContainerItem item)
	{
		Destroy(item.gameObject);
	}

	/// <summary>
	/// Each call replaces the earlier handler. An empty input sends nothing.
	/// </summary>
	public void SetSendEvent(Action onSend)
	{
		m_sendButton.touchableObject.SetClickEvent(() =>
		{
			if (string.IsNullOrEmpty(mInput.mText) || onSend == null)
			{
				return;
			}
			onSend();
		});
	}

	public void AddChatMessageItem(ChatMessage msg)
	{
		CommonChatMessageItemView item = ((GameObject)Instantiate(PrefabChatMessageItem)).GetComponent<CommonChatMessageItemView>();
		item.transform.parent = chatList.transform;
		item.transform.localPosition = new Vector3(0f, 0f, 9f);
		item.ChatID = msg.chatID;
		item.isBlue = msg.isMine;
		item.Username = msg.userName;
		item.Content = msg.content;
		item.Glory.gloryID = msg.gloryLevel;
		item.Avatar.SetAvatarID(msg.avatarID, msg.userID, msg.avatarExt);
		item.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);

		chatList.mContainer.AddItem(item);
		if (chatList.mContainer.itemCount > m_maxMessages)
		{
			chatList.mContainer.RemoveItem(0);
		}
		chatList.mUIPortraitList.Layout();
		ToProgressEnd();
		chatList.mContainer.UpdateChildrensTouchClipBounds();
	}

	/// <summary>
	/// Scrolls so the newest message sits at the bottom; a list shorter than the panel stays put.
	/// </summary>
	public void ToProgressEnd()
	{
		UIPortraitList list = chatList.mUIPortraitList;
		if (list.isOutOfTop)
		{
			list.MoveChildren(-list.retriveTopOutHeight);
		}
	}

	/// <summary>
	/// Runs only once; a second call would stretch the background again.
	/// </summary>
	public void UIBackgroundFitForList()
	{
		if (m_adapted)
		{
			return;
		}
		m_adapted = true;
		float scale = (Camera2D.Instance.camera.orthographicSize * 2f - m_occupySizeY) / m_background.rectangle.size.y;
		Vector3 backgroundScale = m_background.transform.localScale;
		m_background.transform.localScale = new Vector3(backgroundScale.x, backgroundScale.y * scale, backgroundScale.z);
		if (m_scrollBar != null)
		{
			Vector3 barScale = m_scrollBar.transform.localScale;
			m_scrollBar.transform.localScale = new Vector3(barScale.x, barScale.y * scale, barScale.z);
		}
		Vector2 listSize = chatList.rectangle.size;
		chatList.rectangle.size = new Vector2(listSize.x, listSize.y * scale);
		chatList.mUIPortraitList.Layout();
	}

	public void Show()
	{
		gameObject.SetActive(true);
		UpdateChildrensTouchClipBounds();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void UpdateChildrensTouchClipBounds()
	{
		chatList.mContainer.UpdateChildrensTouchClipBounds();
	}
}
