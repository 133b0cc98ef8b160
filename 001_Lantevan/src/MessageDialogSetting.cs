/*
 * Data for MessageDialog.Setup: tip text, two button callbacks and a one-button flag.
 */
using UnityEngine;

public class MessageDialogSetting
{
	public string tip;
	public System.Action ok_event;
	public System.Action no_event;
	public bool is_one_btn = false;
}
