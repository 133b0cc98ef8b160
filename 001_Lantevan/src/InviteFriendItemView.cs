/*
 * Shows a localized invite label capped at 200 units wide, and on click plays the button sound and
 * opens the Facebook friend invite.
 */
using UnityEngine;


public class InviteFriendItemView : MonoBehaviour 
{
	#region GUI

	[SerializeField]
	private CommonButton _inviteButton;

	[SerializeField]
	private NativeTextSprite _inviteText;

	private static System.Action _inserInbiteButton;


	#endregion

	#region Public

	void Awake()
	{
		_inviteText.SetTextWithLimitWidth (StringConfig.GetString ("FriendAddFacebookFriends"), 200f);
	}
	void Start()
	{

		_inviteButton.touchableObject.SetClickEvent(delegate() {
			AudioController.PlayButtonClick();
			FacebookController.InviteFriend();

		});
	}
	private void NotifyTouchUp(TouchWrapper touch)
	{
		// Passes a touch release on to the invite button's touchable object.
		_inviteButton.touchableObject.NotifyUp(touch);
	}
	#endregion
}
