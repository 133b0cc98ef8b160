/*
 * Slides a chat entry button in from the left while there are unread messages and shows their
 * count on the tip point. Tapping the button plays the close sound and opens the chat page. It
 * uses the same off-screen and on-screen positions as the ad entry.
 */
using UnityEngine;
using Lantevan;


public class EntryChatView : MonoBehaviour
{
	[SerializeField]
	private TipPointView tipPoint;
	
	/// <summary>
	/// Both handlers are static and created once, so every instance registers the same delegate
	/// objects.
	/// </summary>
	private static System.Func<bool> downEvent;
	
	private static System.Action clickEvent;

    private void Awake()
    {
        var p = Camera2D.Instance.FitPosition(new Vector3(-553, 20, -1));

        transform.localPosition = p;

        GetComponent<TouchableObject>().SetDownEvent(downEvent ?? (downEvent = () => true));

        GetComponent<TouchableObject>().SetClickEvent(clickEvent ?? (clickEvent = () => { AudioController.Play("close"); GaragePageController.ToPage(GaragePageController.PageType.Chat, false, null); }));

        if (!UnreadMessageController.HasUnreadMessage)
            gameObject.SetActive(false);
    }

    public void Show()
    {
        // With no unread messages, Show leaves the button as it is, which includes staying
        // inactive after Awake.
        if (!UnreadMessageController.HasUnreadMessage)
            return;

        gameObject.SetActive(true);
        var p = Camera2D.Instance.FitPosition(new Vector3(-372, 20, -1));

        iTween.MoveTo(gameObject, iTween.Hash(
            "position", p,
            "time", 0.5f,
            "islocal", true));

		tipPoint.tipNumber = UnreadMessageController.UnreadMessageCount;
    }

    public void Hide()
    {
        Vector3 p = Camera2D.Instance.FitPosition(new Vector3(-553, 20, -1));

        iTween.MoveTo(gameObject, iTween.Hash(
            "position", p,
            "time", 0.5f,
            "islocal", true,
            "oncomplete", "OnHideComplete"));
    }

    private void OnHideComplete()
    {
        gameObject.SetActive(false);
    }
}
