/*
 * Scales the RectMesh to 0.9 while pressed and back to 1 on release, and forwards each press and
 * release to optional callbacks. Disappear fades the sprite from opaque to clear over one second,
 * then deactivates the object.
 */
using UnityEngine;
using System;

public class BootStrapView : BaseMonoBehaviour {

    public Action delegateOnDown;
    public Action delegateOnUp;

    void Awake() {
        RectMesh rect = GetComponent<RectMesh>();
        // The RectMesh is looked up once here and captured by both handlers, so they need no
        // lookup per touch.
        this.touchableObject.SetDownEvent(delegate() {
            rect.scale = new Vector2(0.9f, 0.9f);
            if (delegateOnDown != null)
                delegateOnDown();
        });

        this.touchableObject.SetUpEvent(delegate() {

            rect.scale = new Vector2(1f, 1f);
            if (delegateOnUp != null)
                delegateOnUp();
        });
    }

    public void Disappear() {
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 1, "easetype", iTween.EaseType.linear, "onupdate", "OnDisappearUpdate", "oncomplete", "OnDisappearComplete"));
    }

    void OnDisappearUpdate(float t) {
        this.sprite.meshWrapper.alpha = t;
    }

    void OnDisappearComplete() {
        this.gameObject.SetActive(false);
    }
}
