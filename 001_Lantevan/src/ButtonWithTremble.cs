/*
 * Gives a touchable object a press animation: it snaps to half size on touch down and springs back
 * to full size with an elastic ease over one second on release.
 */
using UnityEngine;

public class ButtonWithTremble : BaseMonoBehaviour 
{
	// Use this for initialization
    void Awake()
    {
        touchableObject.touchableBoundsIsCustomed = true;
        // A fixed 60 by 60 touch area centred on the object's origin.
        touchableObject.touchableBoundsRect = new Rect(-30f, -30f, 60f, 60f);
        touchableObject.SetDownEvent(() =>
        {
            OnDown();
        });

        touchableObject.SetUpEvent(() =>
        {
            OnUp();
        });
    }

    private void OnDown()
    {
        // Stopping the tween first cancels a spring-back still running from the previous release.
        iTween.Stop(gameObject);
        this.transform.localScale = new Vector3(0.5f, 0.5f, 1);
    }

    private void OnUp()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 1.0f, "easetype", iTween.EaseType.easeOutElastic));
    }
}
