/*
 * Renders one challenge entry: the two player boxes, a "time ago" label, and up to three action
 * buttons. Awake looks up its parts by child name. Callers set visibility through the *_visible
 * properties and then call LayoutButtons, which places only the buttons that are currently active.
 * Touch releases are passed in through NotifyTouchUp and relayed to every button.
 */
using System;

using UnityEngine;

public class ChallangeItemView : MonoBehaviour
{
    private ChallangeUserBox meBox;
    private ChallangeUserBox opponentBox;
    private ButtonWithLabel AcceptButton;
    private ButtonWithLabel ReplayButton;
    private ButtonWithLabel RevengeButton;

    /* Unity Specific Codes */
    void Awake()
    {
        // Each named child must exist. Transform.Find returns null for a missing name, and the
        // GetComponent call on it then throws.
        meBox = transform.Find("MyBox").GetComponent<ChallangeUserBox>();
        opponentBox = transform.Find("OpponentBox").GetComponent<ChallangeUserBox>();
        AcceptButton = transform.Find("AcceptButton").GetComponent<ButtonWithLabel>();
        ReplayButton = transform.Find("ReplayButton").GetComponent<ButtonWithLabel>();
        RevengeButton = transform.Find("RevengeButton").GetComponent<ButtonWithLabel>();
    }

    /// <summary>
    /// All three buttons get the release, whether they are visible or not.
    /// </summary>
    public void NotifyTouchUp(TouchWrapper tw)
    {
        AcceptButton.touchableObject.NotifyUp(tw);
        ReplayButton.touchableObject.NotifyUp(tw);
        RevengeButton.touchableObject.NotifyUp(tw);
    }

    /* API methods */
    public NativeTextSprite timePassedSprite;

    public TimeSpan TimePassed
    {
        set
        {
            // Seconds are dropped and days are not capped, for example 1 day 2 h 5 m 40 s shows as
            // "1d  2h  5m  ago".
            timePassedSprite.text = string.Format("{0}d  {1}h  {2}m  ago", value.Days, value.Hours, value.Minutes);
        }
    }

    public ChallangeUserBox MeBox
    {
        get
        {
            return meBox;
        }
    }

    public ChallangeUserBox OpponentBox
    {
        get
        {
            return opponentBox;
        }
    }

    public bool ReplayButton_visible
    {
        get
        {
            return ReplayButton.gameObject.activeSelf;
        }
        set
        {
            ReplayButton.gameObject.SetActive(value);
        }
    }

    public bool AcceptButton_visible
    {
        get
        {
            return AcceptButton.gameObject.activeSelf;
        }
        set
        {
            AcceptButton.gameObject.SetActive(value);
        }
    }

    public bool RevengeButton_visible
    {
        get
        {
            return RevengeButton.gameObject.activeSelf;
        }
        set
        {
            RevengeButton.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Accept and a lone Replay share the slot (2, -4). When both Replay and Revenge are visible,
    /// they are stacked at (8, 16) and (-11, -39). A lone Revenge keeps whatever position it
    /// already has.
    /// </summary>
    public void LayoutButtons()
    {
        if (AcceptButton_visible)
        {
            AcceptButton.transform.localPosition = new Vector3(2, -4, -1);
        }
        
        if (ReplayButton_visible && RevengeButton_visible)
        {
            ReplayButton.transform.localPosition = new Vector3(8, 16, -1);
            RevengeButton.transform.localPosition = new Vector3(-11, -39, -1);
        }
        else if (ReplayButton_visible && !RevengeButton_visible)
        {
            ReplayButton.transform.localPosition = new Vector3(2, -4, -1);
        }
    }
}
