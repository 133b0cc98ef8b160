/*
 * A claim notification with a message, a chosen icon and a claim button that runs the caller's
 * action and then hides the view.
 */
using UnityEngine;
using System;

public class NotiClaimView : BaseNotificationView
{
	[SerializeField]
	private NativeTextSprite labMsg;

	[SerializeField]
	private TouchableObject btnClaim;

	[SerializeField]
	private TextureRegion[] iconRegions;

	[SerializeField]
	private Sprite icon;

	public void Show(string msg, Action onOkAction, int iconIndex = 0)
	{
		labMsg.SetClipTextWithLimitWidth(msg, 550f);

		btnClaim.SetClickEvent(() => {
			onOkAction();
			Hide();
		});

		// iconIndex must be a valid index into iconRegions.
		icon.SetImageRegion(iconRegions[iconIndex]);
		Show();
	}
}
