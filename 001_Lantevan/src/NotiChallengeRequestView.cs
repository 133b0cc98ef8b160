/*
 * A challenge-request notification: shows the challenger's name followed by a message, and its OK
 * button runs the caller's action and slides the view away.
 */
using UnityEngine;
using System;

public class NotiChallengeRequestView : BaseNotificationView
{
	[SerializeField]
	private NativeTextSprite nameText;
	[SerializeField]
	private NativeTextSprite msgText;
	[SerializeField]
	private CommonButton okButton;

	public void Show(string name, Action onOkAction)
	{
		nameText.SetClipTextWithLimitWidth(name, 200f);

		var point = nameText.transform.localPosition;
		// Places the message just after the clipped name: name x plus the text width times the
		// name's x scale.
		msgText.transform.localPosition = new Vector3(point.x + nameText.CalculateWidth(0, nameText.text.Length, 0) * nameText.transform.localScale.x, point.y, point.z);
		msgText.text = StringConfig.GetString("NoticeChallenge");
		okButton.touchableObject.SetClickEvent(() => {
			onOkAction();
			Hide();
		});

		Show();
	}
}
