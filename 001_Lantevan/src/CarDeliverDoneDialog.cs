using UnityEngine;

/// <summary>
/// Tells the player a bought car has arrived: its maker's logo and name, an OK button that runs
/// the setting's action, and a plus button with a gold price when the setting gives one.
/// </summary>
public class CarDeliverDoneDialog : IDialog
{
	[SerializeField]
	private RGBARectangle m_mask;
	[SerializeField]
	private Sprite m_dialog;
	[SerializeField]
	private BrandLogoView m_brandLogo;
	[SerializeField]
	private NativeTextSprite m_carName;
	[SerializeField]
	private CommonButton m_okButton;
	[SerializeField]
	private NativeTextSprite m_okText;
	[SerializeField]
	private CommonButton m_plusButton;
	[SerializeField]
	private NativeTextSprite m_plusText;
	[SerializeField]
	private NativeTextSprite m_plusGold;

	void Awake()
	{
		m_mask.touchableObject.SetDownEvent(() => true);
	}

	public void Setup(CarDeliverDoneDialogSetting setting)
	{
		m_brandLogo.brandName = setting.Brand;
		m_carName.SetTextWithLimitWidth(setting.CarName, 400f);
		m_okText.text = setting.textBtnOk ?? StringConfig.GetString("LabelOK");
		m_okButton.touchableObject.SetClickEvent(() =>
		{
			if (setting.actionOk != null)
			{
				setting.actionOk();
			}
			Hide();
		});
		// The plus button shows only when the setting gives it an action.
		m_plusButton.gameObject.SetActive(setting.actionPlus != null);
		if (setting.actionPlus != null)
		{
			m_plusText.text = setting.textBtnPlus;
			m_plusGold.text = setting.goldBtnPlus.ToString();
			m_plusButton.touchableObject.SetClickEvent(() =>
			{
				setting.actionPlus();
				Hide();
			});
		}
	}

	protected override void OnShow()
	{
		gameObject.SetActive(true);
		iTween.Stop(m_dialog.gameObject);
		m_dialog.transform.localScale = new Vector3(0, 0, 1);
		m_mask.meshWrapper.Color = new Color(0, 0, 0, 0);
		iTween.ScaleTo(m_dialog.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}

	void OnMaskUpdate(float alpha)
	{
		m_mask.meshWrapper.Color = new Color(0, 0, 0, alpha);
	}

	protected override void OnHide()
	{
		iTween.Stop(m_dialog.gameObject);
		gameObject.SetActive(false);
	}
}
