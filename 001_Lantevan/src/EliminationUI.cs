/*
 * Builds the elimination match screen. Awake creates the props panel, top bar and chat panel from
 * prefabs and wires their buttons to the match and world map controllers. It also subscribes to
 * page changes and chat messages, unloads the loading dialog and fills the header from the current
 * match. Start adds the stored chat history and only then calls the controller's LoadDone.
 * OnDestroy removes both static subscriptions; otherwise the controllers would keep calling into a
 * destroyed screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class EliminationUI : MonoBehaviour
{
	public GameObject PrefabPropsPanel;
	public GameObject PrefabTopBar;
	private DailyRankPropsPanelView panelView;
	private TopBar mTopBar;
	[SerializeField] private EliminationBottomView bottomView;
	[SerializeField] private EliminationMatchView eliminationMatchView;
	[SerializeField] private GameObject prefabChatPanelView;
	private LeagueChatPanelView chatPanelView;

	[SerializeField] private GameObject infoPanel;
	[SerializeField] private NativeTextSprite matchNumberSprite;
	[SerializeField] private Sprite matchNumberLeft;
	[SerializeField] private Sprite matchNumberRight;
	[SerializeField] private Sprite forceStaySprite;
	[SerializeField] private Sprite relegationSprite;
	[SerializeField] private Sprite promotionSprite;
	[SerializeField] private GameObject matcherNumGameObject;

	/// <summary>
	/// Reused by SetLimit to hold the visible limit sprites in display order so they can be laid
	/// out as a centred row.
	/// </summary>
	List<Sprite> spriteList1 = new List<Sprite>();
	private void Awake()
	{
		GameObject panelObject = Instantiate(PrefabPropsPanel) as GameObject;
		panelView = panelObject.GetComponent<DailyRankPropsPanelView>();
		panelView.transform.parent = transform;
		panelView.transform.localPosition = new Vector3(0, 0, -1f);

		GameObject topbar = Instantiate(PrefabTopBar) as GameObject;
		mTopBar = topbar.GetComponent<TopBar>();
		mTopBar.transform.parent = transform;
		mTopBar.transform.localPosition = new Vector3(0, 205, -100f);
		mTopBar.SetBackEvent(() => 
			{
				EliminationMatchController.Back();
			});
		EliminationMatchController.delegateOnPageChange += OnPageChange;

		panelView.SetGoEvent(() =>
		{
			// The switch to racing is handed to the effect as its callback instead of being called
			// directly.
			EffectManager.PlayOilEffect(() =>
				{
					EliminationMatchController.ToRacing();
				});
		});

		GameObject chatPanelObject = Instantiate(prefabChatPanelView) as GameObject;
		chatPanelView = chatPanelObject.GetComponent<LeagueChatPanelView>();
		chatPanelView.transform.parent = transform;
		chatPanelView.SetSendEvent(() =>
			{
				WorldMapController.SendMyChat(chatPanelView.mInput.mText);
				chatPanelView.mInput.mText = string.Empty;
				chatPanelView.mInput.mInput = false;
			});

		WorldMapController.delegateOnMessageReceived += OnMessageReceived;
		DialogManager.UnloadDialog<SceneLoadingDialog>();

		EliminationMatchNumber = EliminationMatchController.CurrentMatch.matchNumberText;
		// The forced-stay icon shows when the match is not force-away, the promotion icon when it
		// is not force-join, and the relegation icon for a half-mile race.
		SetLimit(!EliminationMatchController.CurrentMatch.isForceAway,
			EliminationMatchController.CurrentMatch.racingLength == Lantevan.Jallabex.Protocol.Race.RacingLen.HalfMile,
			!EliminationMatchController.CurrentMatch.isForceJoin);
	}

	void Start()
	{
		chatPanelView.UIBackgroundFitForList();
		WorldMapController.WorldChatData.Foreach(m => chatPanelView.AddChatMessageItem(m));
		EliminationMatchController.LoadDone();
	}

	private void OnDestroy()
	{
		EliminationMatchController.delegateOnPageChange -= OnPageChange;
		WorldMapController.delegateOnMessageReceived -= OnMessageReceived;
	}

	private void OnMessageReceived(ChatMessage m)
	{
		chatPanelView.AddChatMessageItem(m);
	}

	/// <summary>
	/// Hides the views of the page being left before showing those of the new page. Pages other
	/// than Main and Props change nothing here.
	/// </summary>
	private void OnPageChange(EliminationMatchController.Page oldP, EliminationMatchController.Page newP)
	{
		switch (oldP)
		{
		case EliminationMatchController.Page.Main:
			bottomView.Hide();
			eliminationMatchView.Hide();
			matcherNumGameObject.SetActive(false);
			break;
		case EliminationMatchController.Page.Props:
			panelView.Hide();
			break;
		}

		switch (newP)
		{
		case EliminationMatchController.Page.Props:
			panelView.Show();
			break;
		case EliminationMatchController.Page.Main:
			bottomView.Show();
			eliminationMatchView.Show();
			matcherNumGameObject.SetActive(true);
			break;
		}
	}

	private void SetLimit(bool away, bool half, bool join)
	{
		this.ShowInfoPanel = away || half || join;
		forceStaySprite.gameObject.SetActive(away);
		relegationSprite.gameObject.SetActive(half);
		promotionSprite.gameObject.SetActive(join);
		spriteList1.Clear();
		if (away)
		{
			spriteList1.Add(forceStaySprite);
		}
		if (half)
		{
			spriteList1.Add(relegationSprite);
		}
		if (join)
		{
			spriteList1.Add(promotionSprite);
		}

		// Centres the row on 0 with 29 units between icons. Three icons sit at -29, 0 and 29, two
		// at -14.5 and 14.5, and one at 0; with none the loop does nothing.
		float x = -29 * 0.5f * (spriteList1.Count - 1);
		for (int i = 0; i < spriteList1.Count; i++)
		{
			spriteList1[i].transform.localPosition = new Vector3(x + 29 * i, 0, -1f);
		}
	}

	private bool ShowInfoPanel
	{
		set
		{
			// The panel sits at y 6 when any limit icon is shown and drops to y -2 when the row is
			// empty.
			if (value)
			{
				this.infoPanel.transform.localPosition = new Vector3(0, 6, -1f);
			}
			else
			{
				this.infoPanel.transform.localPosition = new Vector3(0, -2, -1f);
			}
		}
	}

	private string EliminationMatchNumber
	{
		set
		{
			matchNumberSprite.text = value;
			// Places the two side sprites symmetrically outside the text, each (w + w2) / 2 + 7
			// from centre. For example, a scaled text width of 60 and a left sprite width of 20
			// put them at -47 and 47. The left sprite's width is used for both sides.
			float w = matchNumberSprite.MeasureWidth(value) * matchNumberSprite.transform.localScale.x;
			float w2 = matchNumberLeft.rectangle.size.x;

			matchNumberLeft.transform.localPosition = new Vector3(-(w + w2) / 2 - 7f, -2, -1f);
			matchNumberRight.transform.localPosition = new Vector3((w + w2) / 2 + 7f, -2, -1f);
		}
	}
}
