/*
 * One page of the push pager in PushDialog, showing a car with a sale label, a countdown, a
 * downloaded icon and a New or Discount look. A press on the hot spot swaps it to its pressed
 * image. NotifyTouchUp, which PushDialog broadcasts when a swipe starts, releases that press so
 * the hot spot does not stay pressed during paging. The shop callback fires on a click of the hot
 * spot, and the separate go-shop button unloads the whole PushDialog.
 */
using UnityEngine;
using System;

public class PushCarItemView : UIContainerItem {

	[SerializeField]
	GameObject m_shaderPrefab;

	[SerializeField]
	GameObject 	m_labelPrefab;

	SaleLabelView 		m_view;
	
	[SerializeField]
	GameObject m_saleTimeCountPrefab;
	SaleTimeCountView m_saleTimeCountView;

	
	[SerializeField]
	Sprite m_clickHotSpot;
	[SerializeField]
	TextureRegion 					m_normalRegion;
	[SerializeField]
	TextureRegion 					m_downRegion;

	bool m_touchDown;
	[SerializeField]
	NativeTextSprite 	m_description;
	[SerializeField]
	BrandLogoView 	m_brandLogo;
	[SerializeField]
	NativeTextSprite 	m_descriptionCar;
	[SerializeField]
	Sprite 				m_icon;
	[SerializeField]
	Sprite 				m_shader;

	[SerializeField]
	TextureRegion m_statusNew;

	[SerializeField]
	TextureRegion m_statusDiscount;

	TextureDownloader 				m_textureDownloader;
	[SerializeField]
	CommonButton 					m_goShopButton;

	[SerializeField]
	LoadingCircle m_loadingCircle;

	public enum Status
	{
		New,
		Discount
	}

	Status m_status;

	void Awake()
	{
		GameObject go;
		go = Instantiate(m_labelPrefab) as GameObject;
		m_view = go.GetComponent<SaleLabelView >();
		// The label and countdown are parented under m_shaderPrefab. The label is scaled up 1.4
		// times and set in the top-left area.
		m_view.transform.parent = m_shaderPrefab.transform;
		m_view.transform.localScale = new Vector3(1.4f,1.4f,1.0f);
		m_view.transform.localPosition =new Vector3(-300f ,145.0f,-1.0f);
		m_view.enableTail = false;

		go = Instantiate(m_saleTimeCountPrefab) as GameObject;
		m_saleTimeCountView = go.GetComponent<SaleTimeCountView>();
		m_saleTimeCountView.transform.parent = m_shaderPrefab.transform;
		m_saleTimeCountView.transform.localPosition = new Vector3(114.0f,-40.0f,0.0f);
		m_saleTimeCountView.showTimeCountTitle = true;

		m_clickHotSpot.touchableObject.SetDownEvent(
			() => 
			{
				// m_touchDown records an open press. NotifyTouchUp reads it to decide whether the
				// hot spot needs a forced release.
				m_clickHotSpot.SetImageRegion(m_downRegion);
				m_clickHotSpot.ChangeShaderTo("Lantevan2D/TransColorZGreater");
				m_touchDown = true;
			}
		);

		m_clickHotSpot.touchableObject.SetUpEvent(
			() => 
			{
				m_clickHotSpot.SetImageRegion(m_normalRegion);
				m_clickHotSpot.ChangeShaderTo("Lantevan2D/TransColorZGreater");
				m_touchDown = false;
			}
		);

		m_textureDownloader = gameObject.AddComponent<TextureDownloader>();

		m_goShopButton.touchableObject.SetClickEvent(
			() =>
			{
				// This button does not call the shop callback. It only unloads the containing
				// PushDialog.
				DialogManager.UnloadDialog<PushDialog>();
			}
		);

		m_icon.transform.localPosition = new Vector3(-112.5f,-22.5f,0.0f);
	}

	void Start()
	{
		// Sends the shader change to every child that has a ChangeShaderTo receiver and skips
		// children without one.
		BroadcastMessage("ChangeShaderTo","Lantevan2D/TransColorZGreater",SendMessageOptions.DontRequireReceiver);
	}

	public void LoadImage(String url)
	{
		Shader shader = Shader.Find("Lantevan2D/TransColorZGreater");
		// The loading circle stays visible until the download callback wraps the texture in a new
		// TextureRegion with the same shader and shows it on m_icon.
		m_loadingCircle.Show();
		m_textureDownloader.StartDownLoadFromCacheOrServer
		(
			url,delegate(Texture2D texture2D)
			{
				TextureRegion textureRegion = ScriptableObject.CreateInstance<TextureRegion>();
				textureRegion.Init(texture2D,shader);
				m_icon.SetImageRegion(textureRegion);
				m_loadingCircle.Hide();
			}
		);
	}

	public void NotifyTouchUp(TouchWrapper touch)
	{
		// Forwards the release only while a press is open, so hot spots that were never pressed
		// get no up event.
		if(m_touchDown == false)
			return;
		m_clickHotSpot.touchableObject.NotifyUp(touch);
	}

	public void SetShopEvent(Action action)
	{
		m_clickHotSpot.touchableObject.SetClickEvent(
			() => 
			{
				if(action!=null)
					action();
			}
		);
	}

	public double  fSale
	{
		set
		{
			// The value is the fraction paid. For 0.8 the ratio is 0.2 and the label and countdown
			// are shown. For 1.0 the ratio is 0 and both are hidden.
			double sale = 1.0f - value;
			m_view.saleRatio = sale;
			m_view.gameObject.SetActive(sale > 0);
			m_saleTimeCountView.gameObject.SetActive(sale > 0);
			
		}
	}

	public string sName
	{
		set
		{
			m_brandLogo.brandName = value;
		}
	}
	
	public string sCarName
	{
		set
		{
			m_descriptionCar.text = value;
		}
	}


	public void StartTimeCount(TimeSpan time,Action act)
	{
		m_saleTimeCountView.StartTimeCount(time,act);
	}

	public Status status
	{
		get
		{
			return m_status;
		}

		set
		{
			// Discount sets isNew to false but leaves showNewLabel as a previous New setting left
			// it.
			m_status = value;
			switch(value)
			{
			case Status.New:
				{
					m_shader.SetImageRegion(m_statusNew);
					m_description.SetTextWithLimitWidth(StringConfig.GetString("DialogPushCarNew"),250.0f);
					m_view.isNew = true;
					m_view.showNewLabel = true;
					m_view.enableTail = false;
					
				}
				break;
			case Status.Discount:
				{
					m_shader.SetImageRegion(m_statusDiscount);
					m_description.SetTextWithLimitWidth(StringConfig.GetString("DialogPushCarDiscount"),250.0f);
					m_view.isNew = false;
					m_view.enableTail = false;
				}
				break;
			}
		}
	}

	public override Vector2 vectorSize {
		get {
			// A fixed 854 by 480 size is reported to the container whatever the content.
			return new Vector2(854f,480f);
		}
	}
	
}
