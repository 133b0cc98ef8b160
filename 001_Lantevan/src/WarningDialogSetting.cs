using System;

public class WarningDialogSetting
{
	public System.Action onOkClick;
	public System.Action onNoClick;
	public string warningStr;
	public bool showOneOption;
	/// <summary>
	/// Defaults are string keys looked up in StringConfig, not display text.
	/// </summary>
	public string titleName = "titleInfo";
	public string okStringID = "LabelOK";
	public string noStringID = "LabelNoThanks";
}
