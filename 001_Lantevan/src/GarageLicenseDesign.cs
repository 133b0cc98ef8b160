/*
 * Runs the license-plate editing page, which appears when the page controller switches to the
 * license page and disappears when it leaves. Typed text is cut to eight characters. The displayed
 * text also drops leading characters until it fits a box 200 units wide. Save writes the license
 * price and the current plate text into the order recorder, then asks the garage controller to
 * save the plate. Awake subscribes to the page and text-filter events, and OnDestroy removes the
 * same three subscriptions.
 */
using UnityEngine;

/// <summary>
/// Design page for the license plate
/// </summary>
public class GarageLicenseDesign : BaseMonoBehaviour {
	
	/// <summary>
	/// 车牌号
	/// </summary>
	[SerializeField]
	UITextInput uiPlate;
	/// <summary>
	/// 保存按钮
	/// </summary>
	[SerializeField]
	CommonButton cbtnSave;
	/// <summary>
	/// The ok icon
	/// </summary>
	[SerializeField]
	GameObject   goOK;
	/// <summary>
	/// The license price.
	/// </summary>
	[SerializeField]
	TextSprite spLicensePrice;

	#region Unity Callbacks
	private void Awake()
	{
		//注册事件
		GaragePageController.delegateOnPageChange += OnPageChanged;
		//关闭
		gameObject.SetActive (false);

		//注册事件防止点击穿透
		touchableObject.SetDownEvent (delegate() {
			return true;
		});
		uiPlate.touchableObject.SetDownEvent (delegate() {
			return true;
		});
		//费用
		spLicensePrice.text = EconomyData.BuyLicenseCost.ToString();
		//保存按钮
		cbtnSave.touchableObject.SetClickEvent (delegate() {
			//订单录入
			// 保存一份车牌号	
			CustomizeOrderRecoder.LicensePrice = EconomyData.BuyLicenseCost;
			CustomizeOrderRecoder.NewLicense = uiPlate.mText;
			GarageController.SavePlate();

		});

		//车牌号输入 过滤
		uiPlate.delegateOnTextFilte += OnTextFilter;
		//显示
		uiPlate.delegateOnDisplayTextFilte += OnDisplayTextFilter;

	}

	private void OnDestroy()
	{
		GaragePageController.delegateOnPageChange -= OnPageChanged;
		uiPlate.delegateOnTextFilte -= OnTextFilter;
		uiPlate.delegateOnDisplayTextFilte -= OnDisplayTextFilter;
	}
	#endregion

	/// <summary>
	/// Null becomes empty, and longer input keeps only its first eight characters, so "ABCDEFGHIJ"
	/// is stored as "ABCDEFGH".
	/// </summary>
	private string OnTextFilter(string a)
	{
		if (a == null) {
			return string.Empty;
		}
		if (a.Length > 8) {
			return a.Substring(0,8);
		}
		return a;
	}

	private string OnDisplayTextFilter(string a)
	{
		if (a.Length > 8) {
			a = a.Substring(0,8);
		}
		//显示按照文字框的大小进行过滤
		float totalWidth = 200;

		float scale = uiPlate.mDisplayText.transform.localScale.x;
		//使用自己写的文本显示进行宽度过滤，使用Unity的不准确
		uiPlate.mDisplayText.text = a;
		// Leading characters are skipped one at a time until the remaining tail, multiplied by the
		// x scale, is at most 200 wide. The end of the plate therefore stays visible while its
		// start is cut off.
		int i = 0;
		while (uiPlate.mDisplayText.CalculateWidth (i, a.Length - i, 0) * scale > totalWidth) {
			i++;
		}
		return a.Substring (i, a.Length - i);
	}
	#region Event 
	private  void OnPageChanged(GaragePageController.PageType oldPage, GaragePageController.PageType newPage)
	{
		if (newPage == GaragePageController.PageType.DesignLicense) {
			Show();
		}
		if (oldPage == GaragePageController.PageType.DesignLicense) {
			Hide();
		}
	}
	#endregion

	public void Show()
	{
		gameObject.SetActive (true);
		transform.localPosition = new Vector3 (0, 0, -10);
		// Each time the page opens, the input is reset to the recorded license, so any unsaved
		// typing is replaced.
		uiPlate.mText = CustomizeOrderRecoder._beOrderedLicense;
		Vector3 screenPosiiton;
		//车牌输入
		screenPosiiton = Camera2D.Instance.FitPosition(new Vector3(0,248f,-1));
		
		uiPlate.transform.localPosition = screenPosiiton;
		screenPosiiton = Camera2D.Instance.FitPosition(new Vector3(405f,-176f,-1));	
		goOK.transform.localPosition = screenPosiiton;
		//保存
		screenPosiiton = Camera2D.Instance.FitPosition(new Vector3(0,48f,-1));
		// The input and OK icon start at fitted offsets and slide in local space over 0.5 s. The
		// input moves from y 248 down to 48, and the icon moves from x 405 to 305.
		iTween.MoveTo (uiPlate.gameObject, iTween.Hash("position",screenPosiiton,
		               "islocal",true,
		               "time",0.5f));

		screenPosiiton = Camera2D.Instance.FitPosition(new Vector3(305f,-176f,-1));
		iTween.MoveTo (goOK, iTween.Hash ("position", screenPosiiton, 
		                  "islocal", true, 
		                  "time", 0.5f));

	}

	public void Hide()
	{
		// Leaving the page hides it at once, with no tween.
		gameObject.SetActive (false);
	}
}
