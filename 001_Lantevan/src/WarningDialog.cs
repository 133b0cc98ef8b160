/*
 * Shows a general confirm prompt. Setup wires both buttons, lays out the text, the background
 * light and the buttons, optionally adds a title, and sets whether the mask swallows presses.
 * OnShow scales the panel up from zero and fades the mask to 0.7 alpha over 0.2 s; OnHide stops
 * the scale tween and deactivates the object.
 */
using System;
using UnityEngine;


public class WarningDialog : IDialog
{
	[SerializeField] CommonButton buttonOk;
	[SerializeField] CommonButton buttonNo;
	[SerializeField] RGBARectangle mask;
	[SerializeField] Sprite warningDialog;
	[SerializeField] NativeTextSprite warningText;
	[SerializeField] GameObject dialogTitleViewPrefab;
	/// <summary>
	/// Created by the first Setup that has a title and reused afterwards; a Setup with a null title
	/// leaves any earlier title view as it was.
	/// </summary>
	DialogTitleView _dialogTitleView;
	[SerializeField] Sprite lightBG;
	public bool maskClickClose;
	bool blockClickBackground = true;

	void Awake()
	{
		// With maskClickClose set, a press on the mask closes the dialog. The returned flag
		// decides whether the press stops there, and it stays true until Setup copies it from the
		// setting.
		mask.touchableObject.SetDownEvent (() => {
			if(maskClickClose){
				Hide();
			}
			return blockClickBackground;
		});
	}
	
	public void SetOkEvent (System.Action onOkClick)
	{
		buttonOk.touchableObject.SetClickEvent (delegate() {

			if(onOkClick != null){
				onOkClick();
			}

			Hide();
		});
	}
	
	public void SetNoEvent (System.Action onNoClick)
	{
		buttonNo.touchableObject.SetClickEvent (delegate() {
			
			if(onNoClick != null){
				onNoClick();
			}

			Hide();
		});
	}

	public void Setup (WarningDialogSetting warningDialogSetting)
	{
		SetOkEvent(warningDialogSetting.onOkClick);
		SetNoEvent(warningDialogSetting.onNoClick);
		blockClickBackground = warningDialogSetting.isBlockClickBackground;
		// hideOkButton and showOneOption act independently, so setting both leaves neither button
		// visible.
		buttonOk.gameObject.SetActive(!warningDialogSetting.hideOkButton);
		warningText.SetTextWithLimitWidth(warningDialogSetting.warningStr, 450);
        // Gives the text height in 30-unit lines, truncated; a block 90 units high gives 3 lines
        // and warningY = 18 + 12 * 2 = 42.
        int lineCount = (int)(warningText.textMesh.size.y / 30);
		float warningY = 18 + 12 * (lineCount - 1);
        // Negates half of the scaled text width plus 30; text 400 wide at scale 1 gives x = -215.
        float warningX = (warningText.textMesh.size.x * warningText.transform.localScale.x + 30) / -2;
		lightBG.transform.localPosition = new Vector3(warningX, warningY, -1);
		if(warningDialogSetting.showOneOption){
			buttonNo.gameObject.SetActive(false);
			buttonOk.transform.localPosition = new Vector3(0, -82, -1);
		}else{
			buttonNo.gameObject.SetActive(true);
			buttonOk.transform.localPosition = new Vector3(123, -82, -1);
		}
		buttonOk.NTS_Label.text = StringConfig.GetString(warningDialogSetting.okStringID);
		buttonNo.NTS_Label.text = StringConfig.GetString(warningDialogSetting.noStringID);
		if(warningDialogSetting.titleName != null)
		{
			if(_dialogTitleView == null)
			{
				_dialogTitleView = (Instantiate(dialogTitleViewPrefab) as GameObject).GetComponent<DialogTitleView>();
			}
			_dialogTitleView.SetTitle(warningDialogSetting.titleName);
			_dialogTitleView.transform.parent = warningDialog.transform;
			_dialogTitleView.transform.localPosition = new Vector3(0f, 105f, -2f);
			_dialogTitleView.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}
	
	protected override void OnShow ()
	{
		gameObject.SetActive (true);
		//Anim
		iTween.Stop (warningDialog.gameObject);
		//init
		warningDialog.transform.localScale = new Vector3 (0, 0, 1);
		mask.meshWrapper.Color = new Color (0, 0, 0, 0);
		//scale
		iTween.ScaleTo(warningDialog.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f,
		                                       "onupdate", "OnMaskUpdate"));
	}
	
	void OnMaskUpdate (float alpha)
	{
		mask.meshWrapper.Color = new Color (0, 0, 0, alpha);
	}
	
	protected override void OnHide ()
	{
		iTween.Stop (warningDialog.gameObject);
		gameObject.SetActive (false);
	}
	
	public bool isVisible(){
		return gameObject.activeInHierarchy;
	}
}
