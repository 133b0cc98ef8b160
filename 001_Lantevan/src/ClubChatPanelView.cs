using UnityEngine;

/// <summary>
/// Chat of the player's club: the league chat panel fed with the club's topic messages and
/// sending into the club topic.
/// </summary>
public class ClubChatPanelView : LeagueChatPanelView
{
	protected override void Awake()
	{
		base.Awake();
		ClubController.delegateOnTopicMessage += AddChatMessageItem;
		SetSendEvent(() =>
		{
			ClubController.SendTopicMessage(mInput.mText);
			mInput.mText = string.Empty;
			mInput.mInput = false;
		});
	}

	protected override void OnDestroy()
	{
		ClubController.delegateOnTopicMessage -= AddChatMessageItem;
		base.OnDestroy();
	}
}
