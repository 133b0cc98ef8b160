using UnityEngine;

public class HelpDialog : IDialog
{
	private string				m_url;

	private WebViewWraper		m_webView;

	[SerializeField]
	private CommonButton		m_okButton;

	[SerializeField]
	private RGBARectangle		m_mask;

	[SerializeField]
	private DialogTitleView		m_title;

	#region Unity lifecycle
	private void Awake()
	{
		m_webView = gameObject.AddComponent<WebViewWraper>();

		m_okButton.touchableObject.SetClickEvent(()=>{
			Hide();
		});

		m_mask.touchableObject.SetDownEvent(()=>{return true;});
		m_mask.meshWrapper.alpha = 0.7f;

		DontDestroyOnLoad(gameObject);
	}
	#endregion

	/// <summary>
	/// The title argument defaults to "titleHelp" and goes straight to SetTitle.
	/// </summary>
	public void Setup(string aUrl, string aTitle = "titleHelp")
	{
		m_webView.SetURL(aUrl);
		m_title.SetTitle(aTitle);
	}

	public DialogTitleView title
	{
		get{return m_title;}
	}

	protected override void OnHide()
	{
		gameObject.SetActive(false);
		m_webView.Hide();
	}

	protected override void OnShow()
	{
		gameObject.SetActive(true);
		m_webView.Show();
	}
}
