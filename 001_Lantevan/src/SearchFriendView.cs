/*
 * Popup for sending a friend request by numeric user id. Clicking the popup's own touch area hides
 * it, while the search button grows to 1.2 scale while pressed and, on click, parses the typed
 * text. A number other than the player's own id sends RequestAddFriend; the player's own id or
 * text that is not a number shows a one-button warning instead. Start deactivates the object so it
 * begins hidden, and Show places it at z -110 and displays the player's own id.
 */
using UnityEngine;

public class SearchFriendView : BaseMonoBehaviour
{
	public TouchableObject searchTouch;
	public UITextInput inputTextField;
	[SerializeField]
	private NativeTextSprite userIdText;

	private void Awake()
	{
		base.touchableObject.SetDownEvent(() => true);
		base.touchableObject.SetClickEvent(delegate()
		{
			Hide();
		});
		searchTouch.SetDownEvent(delegate()
		{
			searchTouch.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
		});
		searchTouch.SetClickEvent(delegate()
		{
			int result;
			// TryParse fails on empty text, non-digits or values outside int range, so "12a" takes
			// the invalid-id branch.
			if (int.TryParse(inputTextField.mText, out result))
			{
				if (result != UserProfile.userID)
				{
					SocialController.RequestAddFriend(result);
				}
				else
				{
					WarningDialog requestConfirmDialog = DialogManager.LoadDialog<WarningDialog>();
					WarningDialogSetting warningDialogSetting = new WarningDialogSetting();
					warningDialogSetting.warningStr = StringConfig.GetString("DialogAddYourself");
					warningDialogSetting.showOneOption = true;
					requestConfirmDialog.Setup(warningDialogSetting);
					requestConfirmDialog.Show();
				}
			}
			else
			{
				WarningDialog requestConfirmDialog2 = DialogManager.LoadDialog<WarningDialog>();
				WarningDialogSetting warningDialogSetting2 = new WarningDialogSetting();
				warningDialogSetting2.warningStr = StringConfig.GetString("DialogUserIDInvalid");
				warningDialogSetting2.showOneOption = true;
				requestConfirmDialog2.Setup(warningDialogSetting2);
				requestConfirmDialog2.Show();
			}
		});
		searchTouch.SetUpEvent(delegate()
		{
			searchTouch.transform.localScale = Vector3.one;
		});
		inputTextField.delegateOnTextFilte += OnTextFilter;
		inputTextField.mDefaultText = StringConfig.GetString("FriendInputID");
	}

	private void OnDestroy()
	{
		inputTextField.delegateOnTextFilte -= OnTextFilter;
	}

	private void Start()
	{
		base.gameObject.SetActive(false);
	}

	public void Show()
	{
		base.transform.localPosition = new Vector3(0f, 0f, -110f);
		base.gameObject.SetActive(true);
		// Concatenating with an empty string turns the numeric id into text for the sprite.
		userIdText.text = UserProfile.userID + string.Empty;
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Input filter for the text field: the text passes through FilterString, then is cut to
	/// maxPlayerNickNameLength; with a limit of 8, a 10-character result keeps its first 8.
	/// </summary>
	private string OnTextFilter(string text)
	{
		string text2 = StringFilterUtil.FilterString(text);
		if (text2.Length > GameConstant.maxPlayerNickNameLength)
		{
			text2 = text2.Substring(0, GameConstant.maxPlayerNickNameLength);
		}
		return text2;
	}
}
