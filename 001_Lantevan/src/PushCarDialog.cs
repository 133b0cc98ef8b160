/*
 * Shows a one-car sale popup. Setup wires the close and shop buttons and passes the price, brand,
 * car name, icon and countdown length to child views. OnShow pops the panel in while darkening a
 * backdrop. The price setter writes to the sale label that Awake creates, so Setup only works
 * after Awake has run.
 */
using UnityEngine;
using System;

public class PushCarDialog : IDialog
{
	[SerializeField]
	Sprite 			m_shader;
	[SerializeField]
	RGBARectangle 	m_clickBack;

	[SerializeField]
	GameObject 		m_labelPrefab;

	SaleLabelView 	m_view;

	[SerializeField]
	GameObject m_saleTimeCountPrefab;
	SaleTimeCountView m_saleTimeCountView;

	[SerializeField]
	CommonButton 	m_closeButton;
	[SerializeField]
	CommonButton 	m_shopButton;
	[SerializeField]
	NativeTextSprite 	m_description;
	[SerializeField]
	BrandLogoView 	m_brandLogo;

	[SerializeField]
	NativeTextSprite 	m_descriptionCar;
	[SerializeField]
	Sprite 				m_icon;

	int m_duration;

	void Awake()
	{
		m_clickBack.touchableObject.SetDownEvent(
			() =>
			{
				return true;
			}
		);

		GameObject go;
		// The sale label and countdown are parented under m_shader, so they grow with the panel's
		// pop-in tween.
		go = Instantiate(m_labelPrefab) as GameObject;
		m_view = go.GetComponent<SaleLabelView >();
		m_view.transform.parent = m_shader.transform;
		m_view.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		m_view.transform.localPosition = new Vector3(165.0f,40.0f,-1.0f);
		m_view.enableTail = false;

		go = Instantiate(m_saleTimeCountPrefab) as GameObject;
		m_saleTimeCountView = go.GetComponent<SaleTimeCountView>();
		m_saleTimeCountView.transform.parent = m_shader.transform;
		m_saleTimeCountView.transform.localPosition = new Vector3(90.0f,-25.0f,-1.0f);
	}

	public void Setup(PushCarDialogSetting setting)
	{
		SetCloseEvent(setting.onCancel);
		SetShopEvent(setting.onConfirm);
		dSale			= setting.price;
		dName			= setting.title;
		sCarName		= setting.message;
		iconRegion		= setting.icon;
		// Stored in seconds and turned into the countdown length only when the dialog is shown.
		m_duration		= setting.amount;
	}

	void SetCloseEvent(Action action)
	{
		m_closeButton.touchableObject.SetClickEvent(
			() =>
			{
				// A null callback is allowed. The dialog hides either way, after the callback has
				// run.
				if(action!=null)
					action();
				Hide();
			}
		);
	}

	void SetShopEvent(Action action)
	{
		m_shopButton.touchableObject.SetClickEvent(
			() =>
			{
				if(action!=null)
					action();
				Hide();
			}
		);
	}

	/// <summary>
	/// Sets the sale.
	/// </summary>
	/// <value>
	/// The sale.
	/// </value>
	double dSale
	{
		set
		{
			// The value is a fraction. For 0.3 the text reads "30% discount" and the label ratio
			// is 0.7. The int cast truncates, so 0.295 shows as 29%.
			m_description.SetTextWithLimitWidth("A new car is available.Buy it now and receive a " + (int)(value * 100) + "% discount.Interested?",420.0f);
			m_view.saleRatio = 1.0f - value;
		}
	}
	
	/// <summary>
	/// Sets the name.
	/// </summary>
	/// <value>
	/// The name.
	/// </value>
	string dName
	{
		set
		{
			m_brandLogo.brandName = value;
		}
	}

	/// <summary>
	/// Sets the name of the car.
	/// </summary>
	/// <value>
	/// The name of the car.
	/// </value>
	string sCarName
	{
	set
	{
		m_descriptionCar.text = value;
	}
	}

	TextureRegion iconRegion
	{
		set
		{
			m_icon.SetImageRegion(value);
		}
	}

	protected override void OnShow()
	{
		gameObject.SetActive(true);
		iTween.Stop(m_shader.gameObject);
		// Scale and backdrop alpha are reset after any running tween is stopped. Each show then
		// grows the panel from 0 to 1.4 and darkens the backdrop to alpha 0.7, both over 0.2
		// seconds.
		m_shader.transform.localScale = new Vector3(0,0,1);
		m_clickBack.meshWrapper.Color = new Color(0,0,0,0);
		iTween.ScaleTo(m_shader.gameObject,iTween.Hash("scale",new Vector3(1.4f,1.4f,1f),"time",0.2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",0.7f,"time",0.2f,"onupdate","OnMaskUpdate"));

		// The countdown restarts from the full stored duration on every show, and its completion
		// callback does nothing.
		m_saleTimeCountView.StartTimeCount(TimeSpan.FromSeconds(m_duration), () => {});
	}

	void OnMaskUpdate(float value)
	{
		m_clickBack.meshWrapper.Color = new Color(0,0,0,value);
	}


	protected override void OnHide()
	{
		iTween.Stop(m_shader.gameObject);
		gameObject.SetActive(false);
	}

	public bool isVisible()
	{
		return gameObject.activeInHierarchy;
	}
}
