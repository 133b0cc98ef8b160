/*
 * Sets up the daily ranking scene: it creates the top bar, the props panel and a chat panel, and
 * switches between the main, props and task pages. A page change from DailyRankController hides
 * the old page and then shows the new one. Chat messages are filled from stored history in Start
 * and appended as they arrive. Both subscriptions made in Awake are removed in OnDestroy.
 */
using System;
using UnityEngine;

public class DailyRankUI : MonoBehaviour
{
	public GameObject PrefabTopBar;

	public GameObject PrefabPropsPanel;

	private TopBar topBar;

	[SerializeField]
	private DailyRankPanelView panel;

	private DailyRankPropsPanelView cardPanel;

	private string curBackgroundPath;

	[SerializeField]
	private GameObject prefabLeagueChatPanel;

	private LeagueChatPanelView leagueChatPanelView;

	private void Awake()
	{
		topBar = ((GameObject)UnityEngine.Object.Instantiate(PrefabTopBar)).GetComponent<TopBar>();
		topBar.transform.parent = base.transform;
		topBar.transform.localPosition = new Vector3(0f, 205f, -100f);
		cardPanel = ((GameObject)UnityEngine.Object.Instantiate(PrefabPropsPanel)).GetComponent<DailyRankPropsPanelView>();
		cardPanel.transform.parent = base.transform;
		cardPanel.transform.localPosition = new Vector3(0f, 0f, -1f);
		DailyRankController.delegateOnPageChange += new Action<DailyRankController.PageType, DailyRankController.PageType>(OnPageChange);
		topBar.SetBackEvent(delegate
		{
			DailyRankController.Back();
		});
		cardPanel.SetGoEvent(delegate
		{
			// The race starts only after the oil effect finishes and runs its callback.
			EffectManager.PlayOilEffect(delegate
			{
				DailyRankController.StartRacing();
			});
		});
		leagueChatPanelView = ((GameObject)UnityEngine.Object.Instantiate(prefabLeagueChatPanel)).GetComponent<LeagueChatPanelView>();
		leagueChatPanelView.transform.parent = base.transform;
		leagueChatPanelView.SetSendEvent(delegate
		{
			// The typed text is sent, then the input is cleared and its input flag switched off.
			WorldMapController.SendMyChat(leagueChatPanelView.mInput.mText);
			leagueChatPanelView.mInput.mText = string.Empty;
			leagueChatPanelView.mInput.mInput = false;
		});
		DialogManager.UnloadDialog<SceneLoadingDialog>();
		WorldMapController.delegateOnMessageReceived = (Action<ChatMessage>)Delegate.Combine(WorldMapController.delegateOnMessageReceived, new Action<ChatMessage>(OnMessageReceived));
	}

	private void Start()
	{
		// Runs in Start, after Awake has created the chat panel, then adds every stored world chat
		// message.
		leagueChatPanelView.UIBackgroundFitForList();
		WorldMapController.WorldChatData.Foreach(delegate(ChatMessage msg)
		{
			leagueChatPanelView.AddChatMessageItem(msg);
		});
	}

	private void OnDestroy()
	{
		DailyRankController.delegateOnPageChange -= new Action<DailyRankController.PageType, DailyRankController.PageType>(OnPageChange);
		WorldMapController.delegateOnMessageReceived = (Action<ChatMessage>)Delegate.Remove(WorldMapController.delegateOnMessageReceived, new Action<ChatMessage>(OnMessageReceived));
	}

	private void OnMessageReceived(ChatMessage msg)
	{
		leagueChatPanelView.AddChatMessageItem(msg);
	}

	/// <summary>
	/// The old page is torn down before the new one is shown; any page type not listed here is
	/// ignored on either side.
	/// </summary>
	private void OnPageChange(DailyRankController.PageType oldPage, DailyRankController.PageType pageType)
	{
		switch (oldPage)
		{
		case DailyRankController.PageType.Task:
			TaskController.Unload();
			break;
		case DailyRankController.PageType.Main:
			panel.Hide();
			break;
		case DailyRankController.PageType.Props:
			cardPanel.Hide();
			break;
		}
		switch (pageType)
		{
		case DailyRankController.PageType.Task:
			TaskController.Load();
			break;
		case DailyRankController.PageType.Main:
			panel.Show();
			break;
		case DailyRankController.PageType.Props:
			cardPanel.Show();
			break;
		}
	}
}
