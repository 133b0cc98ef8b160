/*
 * A mission entry panel that tapping opens the task page, with a sound. Show activates it and
 * slides it from x 500 to x 360. The badge shows the completed task count. Hide slides it back and
 * deactivates it when the move ends.
 */
using UnityEngine;

public class EntryMissionView : BaseMonoBehaviour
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
                GaragePageController.ToPage(GaragePageController.PageType.Task, false, null);
            });
        // The panel starts at the same x 500 spot that Hide returns to, so the first Show slides
        // in rather than jumping.
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(500, 92, -1));
        transform.localPosition = pos;
        txtTitle.text = StringConfig.GetString("LabelMission");
    }

    void Start()
    {
        // Start runs after Awake has set the position and title, so the panel begins hidden but
        // already laid out.
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(360, 92, -1));
        iTween.MoveTo(gameObject, iTween.Hash("islocal",true,"position",pos,"time",0.5f));

        var tipNum = TaskController.completedTaskNum;

        // With zero completed tasks the badge is hidden; with 3 it is shown and displays 3.
        tipPointView.gameObject.SetActive(tipNum != 0);
        tipPointView.tipNumber = tipNum;
    }

    public void Hide()
    {
        var pos = SingletonMonoBehaviour<Camera2D>.Instance.FitPosition(new Vector3(500, 92, -1));
        // iTween calls OnHideDone by name on this object when the move finishes, so renaming that
        // method stops the deactivation.
        iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", pos, "time", 0.5f,"oncomplete","OnHideDone"));
    }

    void OnHideDone()
    {
        gameObject.SetActive(false);
    }
}
