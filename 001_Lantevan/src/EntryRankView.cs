/*
 * A ranking entry panel at y -18, with the same slide as the mission panel. Tapping it plays a
 * sound, selects the friend ranking tab and opens the club rank page. Show activates it and slides
 * it from x 500 to x 360. Hide slides it back and deactivates it when the move ends.
 */
using UnityEngine;

public class EntryRankView : BaseMonoBehaviour
{
    [SerializeField]
    TipPointView tipPointView;
    [SerializeField]
    NativeTextSprite txtTitle;

    void Awake()
    {
        touchableObject.SetDownEvent(() => true);
        touchableObject.SetClickEvent(() => 
            {
                AudioController.Play("close");
                // The tab is stored as the integer value of the Category enum and is set before
                // the page switch.
                RankingController.currentTab = (int)RankingController.Category.FriendWhoCheckedMeMost;
                GaragePageController.ToPage(GaragePageController.PageType.ClubRank, false, null);
            });
        // Placed at the hidden x 500 position so that Show animates inward from there.
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(500, -18, -1));
        transform.localPosition = pos;
        txtTitle.text = StringConfig.GetString("LabelRanking");
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(360, -18, -1));
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", pos, "time", 0.5f));
    }

    public void Hide()
    {
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(500, -18, -1));
        // The oncomplete target is found by method name, so OnHideDone must keep that exact name.
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", pos, "time", 0.5f, "oncomplete", "OnHideDone"));
    }

    void OnHideDone()
    {
        gameObject.SetActive(false);
    }
}
