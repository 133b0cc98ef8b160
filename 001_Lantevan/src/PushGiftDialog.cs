/*
 * Shows a gift-package popup. Setup wires the close and shop buttons, fills in the brand, package
 * name, downloaded image, award amount and customize-status icon, and each button runs its
 * callback before hiding the dialog. The countdown is built in Awake but starts only when a caller
 * invokes StartTimeCount. Setup does not start it. OnShow pops the panel to full size and darkens
 * a backdrop. PushGiftDialogSetting carries all the inputs in one object.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class PushGiftDialog : IDialog
{
	[SerializeField]
	Sprite m_shader;
	[SerializeField]
	RGBARectangle m_clickBack;
	[SerializeField]
	CommonButton m_closeButton;
	[SerializeField]
	CommonButton m_shopButton;
	[SerializeField]
	BrandLogoView m_brandLogo;
	[SerializeField]
	NativeTextSprite m_packageName;
	[SerializeField]
	Sprite m_testRegion;
	[SerializeField]
	AwardView m_awardView;
	[SerializeField]
	GameObject 			m_customizeStatus;
	[SerializeField]
	Sprite 					m_vipIconRegion;
	[SerializeField]
	TextureRegion 			m_vipIconDecalFreeRegion;
	[SerializeField]
	TextureRegion 			m_vipIconPaintFreeRegion;
	[SerializeField]
	TextureRegion 			m_vipIconDecalPaintFreeRegion;

	[SerializeField]
	NativeTextSprite m_descriptionText;

	TextureDownloader m_textureDownloader;

	[SerializeField]
	GameObject m_saleTimeCountPrefab;
	SaleTimeCountView m_saleTimeCountView;

	void Awake()
	{
		m_clickBack.touchableObject.SetDownEvent(
			() =>
			{
				return true;
			}
			);

		m_textureDownloader = gameObject.AddComponent<TextureDownloader>();

		// The description is a fixed localized string, set once in Awake and never changed by
		// Setup.
		m_descriptionText.SetTextWithLimitWidth(StringConfig.GetString("DialogPushGiftDes"),375);

		GameObject go;
		go = Instantiate(m_saleTimeCountPrefab) as GameObject;
		m_saleTimeCountView = go.GetComponent<SaleTimeCountView>();
		m_saleTimeCountView.transform.parent = m_shader.transform;
		// The countdown sits under m_shader at 0.7 scale, so it also grows with the pop-in, and
		// its title is hidden.
		m_saleTimeCountView.transform.localScale = new Vector3(0.7f,0.7f,1.0f);
		m_saleTimeCountView.transform.localPosition = new Vector3(100.0f,-45.0f,-3.0f);
		m_saleTimeCountView.showTimeCountTitle = false;
	}

	public void Setup(PushGiftDialogSetting setting)
	{
		// Setup writes to views made in Awake, such as the downloader, so it only works after
		// Awake has run.
		SetCloseEvent(setting.m_closeEvent);
		SetShopEvent(setting.m_shopEvent);
		dName				= setting.m_name;
		packageName			= setting.m_packageName;
		LoadImage(setting.m_iconUrl);
		SetAward(setting.m_awardType,setting.m_awardNum);
		customizeStatus		= setting.m_customizeStatus;
	}

	void SetCloseEvent(Action action)
	{
		m_closeButton.touchableObject.SetClickEvent(
			() =>
			{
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

	string packageName
	{
		set
		{
			m_packageName.SetTextWithLimitWidth(value,200.0f);
		}
	}

	void LoadImage(string url)
	{
		// A null URL leaves the current image as it was and starts no download.
		if(url == null)
		{
			return;
		}
		Shader shader = Shader.Find("Lantevan2D/UnlitTransparentVertexColor");
		m_textureDownloader.StartDownLoadFromCacheOrServer
		(
			url,delegate(Texture2D texture2D)
			{
				TextureRegion textureRegion = ScriptableObject.CreateInstance<TextureRegion>();
				textureRegion.Init(texture2D,shader);
				// The downloaded texture is wrapped in a fresh TextureRegion before it is shown on
				// m_testRegion.
				m_testRegion.SetImageRegion(textureRegion);
			}
		);
	}

	void SetAward(AwardType awardType,int awardNum)
	{
		m_awardView.Type = awardType;
		m_awardView.Value = awardNum;
		// The award view still takes the type and value, but it is hidden when the count is zero
		// or negative.
		m_awardView.gameObject.SetActive(awardNum > 0);
	}


	public ShopPackageItemView.CustomizeStatus customizeStatus
	{
		set
		{
			// Null hides the whole status group and keeps the previous icon. Each other status
			// picks its own icon region.
			m_customizeStatus.SetActive(!(value == ShopPackageItemView.CustomizeStatus.Null));
			switch(value)
			{
			case ShopPackageItemView.CustomizeStatus.Null:
				{

				}
				break;
			case ShopPackageItemView.CustomizeStatus.DecalFree:
				{
					m_vipIconRegion.SetImageRegion(m_vipIconDecalFreeRegion);
				}
				break;
			case ShopPackageItemView.CustomizeStatus.PaintFree:
				{
					m_vipIconRegion.SetImageRegion(m_vipIconPaintFreeRegion);
				}
				break;
			case ShopPackageItemView.CustomizeStatus.DecalPaintFree:
				{
					m_vipIconRegion.SetImageRegion(m_vipIconDecalPaintFreeRegion);
				}
				break;
			}
		}
	}

	public void StartTimeCount(TimeSpan time, Action act)
	{
		m_saleTimeCountView.StartTimeCount(time, act);
	}

	protected override void OnShow()
	{
		gameObject.SetActive(true);
		iTween.Stop(m_shader.gameObject);
		m_shader.transform.localScale = new Vector3(0,0,1);
		m_clickBack.meshWrapper.Color = new Color(0,0,0,0);
		// Unlike the car dialog, the panel grows only to scale 1. The backdrop still fades to
		// alpha 0.7 over 0.2 seconds.
		iTween.ScaleTo(m_shader.gameObject,iTween.Hash("scale",new Vector3(1,1,1),"time",0.2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween. ValueTo(gameObject,iTween.Hash("from",0,"to",0.7f,"time",0.2f,"onupdate","OnMaskUpdate"));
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

public class PushGiftDialogSetting
{
	public Action 						m_closeEvent;
	public Action 						m_shopEvent;
	public string 						m_name;
	/// <summary>
	/// Only the package name has a default, the empty string. A null m_iconUrl skips the image
	/// download.
	/// </summary>
	public string 						m_packageName = string.Empty;
	public string 						m_iconUrl;
	public AwardType 					m_awardType;
	public int 							m_awardNum;
	public ShopPackageItemView.CustomizeStatus m_customizeStatus;
}
