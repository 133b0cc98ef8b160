/*
 * Caches the attached UIContainer on Awake; no other behaviour is defined here.
 */
using UnityEngine;

[RequireComponent(typeof(UIContainer))]
public class UIWheelList : BaseMonoBehaviour {

    private UIContainer mUIContainer;

    // Use this for initialization
    void Awake()
    {
        mUIContainer = GetComponent<UIContainer>();
    }
}
