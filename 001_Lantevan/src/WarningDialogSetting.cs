using System;

public class WarningDialogSetting
{
	public System.Action onOkClick;
	public System.Action onNoClick;
	public string warningStr;
	public bool showOneOption;
	public bool hideOkButton;
	/// <summary>
	/// When false, presses on the mask reach what lies behind the dialog.
	/// </summary>
	public bool isBlockClickBackground = true;
	/// <summary>
	/// Defaults are string keys looked up in StringConfig, not display text.
	/// </summary>
	public string titleName = "titleInfo";
	public string okStringID = "LabelOK";
	public string noStringID = "LabelNoThanks";
}
