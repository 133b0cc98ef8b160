/*
 * Shows and hides the ProfileEditorView on the same object as garage pages change. It subscribes
 * in Awake and unsubscribes in OnDestroy. It hides the view when leaving ProfileEditor, then shows
 * it when entering that page.
 */
using UnityEngine;

public class ProfileEditorBinding : MonoBehaviour
{
	private ProfileEditorView profileEditorView;

	public ProfileEditorBinding()
	{
	}

	private void Awake()
	{
		profileEditorView = GetComponent<ProfileEditorView>();
		GaragePageController.delegateOnPageChange += OnPageChanged;
	}

	private void OnDestroy()
	{
		GaragePageController.delegateOnPageChange -= OnPageChanged;
	}

	private void OnPageChanged(GaragePageController.PageType fromPage, GaragePageController.PageType toPage)
	{
		if (fromPage == GaragePageController.PageType.ProfileEditor)
		{
			profileEditorView.Hide();
		}
		if (toPage == GaragePageController.PageType.ProfileEditor)
		{
			profileEditorView.Show();
		}
	}
}
