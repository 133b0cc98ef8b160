/*
 * Slides an ad entry button between a parked position off the left edge (x -553) and a visible one
 * (x -372). Tapping the button slides it away and opens the ad. The button stays hidden while
 * there are unread messages or no ad is ready. That is the opposite condition to the chat entry,
 * which uses the same two positions.
 */
using UnityEngine;
using Lantevan;


public class EntryAdView : MonoBehaviour
{
	[SerializeField]
	private TipPointView tipPoint;

    private void Awake()
    {
        var p = Camera2D.Instance.FitPosition(new Vector3(-553, 20, -1));

        transform.position = p;

        GetComponent<TouchableObject>().SetDownEvent(() => true);

        GetComponent<TouchableObject>().SetClickEvent(() => { Hide(); ADController.Show(); });

        if (UnreadMessageController.HasUnreadMessage || !ADController.isNationalAndInterstitialReady)
        {
            gameObject.SetActive(false);
        }        
    }

    public void Show()
    {
        if (UnreadMessageController.HasUnreadMessage)
            return;

        if (!ADController.isNationalAndInterstitialReady)
            return;

        gameObject.SetActive(true);
        Vector3 p = Camera2D.Instance.FitPosition(new Vector3(-372, 20, -1));

        iTween.MoveTo(gameObject, iTween.Hash(
            "position", p,
            "time", 0.5f,
            "islocal", true));

        tipPoint.tipNumber = 1;
    }

    public void Hide()
    {
        Vector3 p = Camera2D.Instance.FitPosition(new Vector3(-553, 20, -1));

        // With no oncompletetarget, iTween calls OnHideComplete by name on this object, so
        // renaming that method stops the deactivation.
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
