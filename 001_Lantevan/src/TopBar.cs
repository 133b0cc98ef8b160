using System;
using UnityEngine;

/// <summary>
/// Bar at the top of a screen: back button, the player's glory badge and glory, gold and dollar
/// with plus buttons into the shop, and the rank icon. Rises in gold or dollar roll up to the new
/// value, as the shop's counters do.
/// </summary>
public class TopBar : BaseMonoBehaviour
{
	[SerializeField]
	private CommonButton m_backButton;
	[SerializeField]
	private GloryView m_glory;
	[SerializeField]
	private NativeTextSprite m_gloryValue;
	[SerializeField]
	private NativeTextSprite m_goldValue;
	[SerializeField]
	private NativeTextSprite m_dollorValue;
	[SerializeField]
	private GameObject m_plusRoot;
	[SerializeField]
	private CommonButton m_goldPlus;
	[SerializeField]
	private CommonButton m_dollorPlus;
	[SerializeField]
	private GameObject m_rankIcon;

	private Action m_backAction;
	private bool m_isTouchable = true;
	private bool m_isNotAllowJTChange;

	void Awake()
	{
		m_backButton.touchableObject.SetClickEvent(() =>
		{
			if (m_isTouchable && m_backAction != null)
			{
				AudioController.PlayBack();
				m_backAction();
			}
		});
		m_goldPlus.touchableObject.SetClickEvent(() => ToShop("TopBarGold"));
		m_dollorPlus.touchableObject.SetClickEvent(() => ToShop("TopBarDollar"));

		// Filled before any update comes in, because the update handlers parse these labels as the
		// starting value.
		m_goldValue.text = UserProfile.Gold.ToString();
		m_dollorValue.text = UserProfile.Dollar.ToString();
		m_gloryValue.text = UserProfile.Glory.ToString();
		m_glory.gloryID = UserProfile.GloryLevel;

		UserProfile.delegateGoldUpdated += OnGoldUpdate;
		UserProfile.delegateDollorUpdated += OnDollorUpdate;
	}

	void OnDestroy()
	{
		UserProfile.delegateGoldUpdated -= OnGoldUpdate;
		UserProfile.delegateDollorUpdated -= OnDollorUpdate;
	}

	public void SetBackEvent(Action action)
	{
		m_backAction = action;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public GloryView myGlory
	{
		get { return m_glory; }
	}

	public NativeTextSprite goldValue
	{
		get { return m_goldValue; }
	}

	public NativeTextSprite dollorValue
	{
		get { return m_dollorValue; }
	}

	public bool displayRankIcon
	{
		set { m_rankIcon.SetActive(value); }
	}

	public bool isContainPlus
	{
		set { m_plusRoot.SetActive(value); }
	}

	public bool isCoinPlused
	{
		set { m_goldPlus.gameObject.SetActive(value); }
	}

	public bool isDollorPlused
	{
		set { m_dollorPlus.gameObject.SetActive(value); }
	}

	/// <summary>
	/// False makes the back and plus buttons do nothing, as the booth tutorial needs.
	/// </summary>
	public bool isTouchable
	{
		set { m_isTouchable = value; }
	}

	/// <summary>
	/// True keeps the plus buttons from jumping to the shop.
	/// </summary>
	public bool isNotAllowJTChange
	{
		set { m_isNotAllowJTChange = value; }
	}

	private void ToShop(string from)
	{
		if (!m_isTouchable || m_isNotAllowJTChange)
		{
			return;
		}
		if (SceneController.currentType == SceneController.Type.Shop)
		{
			ShopController.ToPage(ShopController.Page.Currency);
		}
		else
		{
			ShopController.Load(() => { }, ShopController.Page.Entry, ShopController.Page.Currency);
		}
		DataAnalysis.LogIntoShop(from);
	}

	void OnGoldUpdate(int gold)
	{
		int shown = int.Parse(m_goldValue.text);
		if (shown < gold)
		{
			AniGoldNumber(shown, true);
		}
		else
		{
			iTween.StopByName(gameObject, "TopBarAniGoldNumber");
			m_goldValue.text = gold.ToString();
		}
	}

	void OnDollorUpdate(int dollor)
	{
		int shown = int.Parse(m_dollorValue.text);
		if (shown < dollor)
		{
			AniDollarNumber(shown, true);
		}
		else
		{
			iTween.StopByName(gameObject, "TopBarAniDollarNumber");
			m_dollorValue.text = dollor.ToString();
		}
	}

	/// <summary>
	/// Rolls the gold label from currGold to the player's gold over 1 second.
	/// </summary>
	public void AniGoldNumber(int currGold, bool playSound)
	{
		iTween.StopByName(gameObject, "TopBarAniGoldNumber");
		if (playSound && currGold != UserProfile.Gold)
		{
			AudioController.PlayPay();
		}
		iTween.ValueTo(gameObject, iTween.Hash("name", "TopBarAniGoldNumber", "from", currGold, "to", UserProfile.Gold, "time", 1, "easetype", iTween.EaseType.linear, "onupdate", "OnRollGold"));
	}

	public void AniDollarNumber(int currDollar, bool playSound)
	{
		iTween.StopByName(gameObject, "TopBarAniDollarNumber");
		if (playSound && currDollar != UserProfile.Dollar)
		{
			AudioController.PlayPay();
		}
		iTween.ValueTo(gameObject, iTween.Hash("name", "TopBarAniDollarNumber", "from", currDollar, "to", UserProfile.Dollar, "time", 1, "easetype", iTween.EaseType.linear, "onupdate", "OnRollDollar"));
	}

	/// <summary>
	/// Rolls the glory label from the shown glory to the player's glory.
	/// </summary>
	public void AniGloryNumber()
	{
		iTween.StopByName(gameObject, "TopBarAniGloryNumber");
		int shown = int.Parse(m_gloryValue.text);
		iTween.ValueTo(gameObject, iTween.Hash("name", "TopBarAniGloryNumber", "from", shown, "to", UserProfile.Glory, "time", 1, "easetype", iTween.EaseType.linear, "onupdate", "OnRollGlory"));
	}

	void OnRollGold(int value)
	{
		m_goldValue.text = value.ToString();
	}

	void OnRollDollar(int value)
	{
		m_dollorValue.text = value.ToString();
	}

	void OnRollGlory(int value)
	{
		m_gloryValue.text = value.ToString();
	}
}
