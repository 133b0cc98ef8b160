/*
 * Moves the scroll bar's point along a fixed vertical track to follow the list's scroll progress,
 * subscribing in Awake and unsubscribing in OnDestroy.
 */
using UnityEngine;

public class ScrollBarView : MonoBehaviour
{
    public UIPortraitListDefaultController itemList;

    private Sprite scrollBarPoint;

    private float Up = 135;
    private float Down = -130;

    void Awake()
    {
        itemList.delegateOnProgressChange += OnProgressChanged;
        scrollBarPoint = transform.Find("ScrollBarPoint").GetComponent<Sprite>();
    }

    void OnDestroy()
    {
        itemList.delegateOnProgressChange -= OnProgressChanged;
    }

    void OnProgressChanged(float x)
    {
        // Progress 0 gives y 135, 1 gives -130, and 0.5 gives 2.5.
        float y = Up - (Up - Down) * x;
        scrollBarPoint.transform.localPosition = new Vector3(0, y, -1);
    }

    public void Reset()
    {
        scrollBarPoint.transform.localPosition = new Vector3(0, 135, -1);
    }
}
