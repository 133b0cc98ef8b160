/*
 * Shows or hides the attached social view as the garage page changes. It unsubscribes on destroy
 * so the static event no longer calls this object.
 */
using UnityEngine;

public class SocialViewBinding : MonoBehaviour
{
    private SocialView _view;

    private void Awake()
    {
        this._view = base.GetComponent<SocialView>();
        GaragePageController.delegateOnPageChange += this.OnPageChanged;
    }

    private void OnDestroy()
    {
        GaragePageController.delegateOnPageChange -= this.OnPageChanged;
    }

    /// <summary>
    /// Leaving the Social page hides the view and entering it shows it, with the hide checked
    /// first.
    /// </summary>
    private void OnPageChanged(GaragePageController.PageType type, GaragePageController.PageType params1)
    {
        if (type == GaragePageController.PageType.Social)
        {
            this._view.Hide();
        }

        if (params1 == GaragePageController.PageType.Social)
        {
            this._view.Show();
        }
    }
}
