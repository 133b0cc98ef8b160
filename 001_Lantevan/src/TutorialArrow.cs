/*
 * Shows a tutorial arrow that glides between two local points while fading in and out. Setup
 * places and aims it, and Show starts a looping 0.5 second ping-pong tween. Each tween step moves
 * the arrow and sets its alpha, and Hide stops the tween and hides the object.
 */
using UnityEngine;

public class TutorialArrow : MonoBehaviour
{
    #region 初始参数
    Vector3 startPos;
    Vector3 endPos;
    [SerializeField]
    Transform arrow;
    # endregion

    public void Setup(TutorialArrowSetting setting)
    {
        // Depth is fixed at -170 whatever the setting says.
        transform.localPosition = new Vector3(setting.arrowPos.x, setting.arrowPos.y, -170f);
        arrow.localEulerAngles = setting.arrowAngle;
        arrow.localPosition = setting.StartPosition;

        startPos = setting.StartPosition;
        endPos = setting.EndPosition;
        // The arrow stays invisible until Show runs.
        arrow.GetComponent<Sprite>().meshWrapper.alpha = 0;
    }

    public void Show()
    {
        arrow.localPosition = startPos;
        arrow.GetComponent<Sprite>().meshWrapper.alpha = 0;
        gameObject.SetActive(true);
        // Stopping first keeps repeated Show calls from stacking tweens.
        iTween.Stop(gameObject);
        // The tween calls OnAnimUpdate by its string name and runs even when the time scale is 0.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "onupdate", "OnAnimUpdate", "looptype", iTween.LoopType.pingPong, "islocal", true, "time", 0.5f, "ignoretimescale", true));
    }

    void OnAnimUpdate(float percentage)
    {
        // A percentage of 0.5 puts the arrow halfway along its path at alpha 0.5.
        Vector3 destPos = Vector3.Lerp(startPos, endPos, percentage);
        arrow.localPosition = destPos;
        arrow.GetComponent<Sprite>().meshWrapper.alpha = percentage;
    }

    public void Hide()
    {
        iTween.Stop(gameObject);
        gameObject.SetActive(false);
    }
}
