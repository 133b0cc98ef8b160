/*
 * Shows one player's side of a challenge. Awake caches the level, name and "not accepted" labels
 * and the car description bar. Setters write text straight into those labels. The "not accepted"
 * state and the car details are mutually exclusive, so one always hides the other.
 */
using System;

using UnityEngine;

public class ChallangeUserBox : MonoBehaviour
{
    private NativeTextSprite level;
    private NativeTextSprite opponentName;
    private NativeTextSprite notAccepted;
    private GameObject desBar;

    /* Unity Specific Codes */
    void Awake()
    {
        level = transform.Find("Lv").GetComponent<NativeTextSprite>();
        opponentName = transform.Find("Name").GetComponent<NativeTextSprite>();
        notAccepted = transform.Find("NotAccepted").GetComponent<NativeTextSprite>();
        desBar = transform.Find("DesBar").gameObject;
    }

    /* API methods */
    public int Level
    {
        set
        {
            // For example, a value of 12 displays as "Lv12".
            level.text = "Lv" + value;
        }
    }

    public string OpponentName
    {
        set
        {
            opponentName.text = value;
        }
    }

    public bool IsNotAccepted
    {
        get
        {
            return notAccepted.gameObject.activeSelf;
        }
        set
        {
            // The two children are toggled in opposite directions, so exactly one of them is
            // active after any set.
            notAccepted.gameObject.SetActive(value);
            desBar.gameObject.SetActive(!value);
        }
    }

    public string CarModel
    {
        set
        {
            // The car fields are looked up under DesBar on every set. A missing child name throws,
            // because Find returns null.
            desBar.transform.Find("Brand").GetComponent<NativeTextSprite>().text = value;
        }
    }

    public string CarType
    {
        set
        {
            desBar.transform.Find("Type").GetComponent<NativeTextSprite>().text = value;
        }
    }

    public int CarScore
    {
        set
        {
            desBar.transform.Find("Score").GetComponent<NativeTextSprite>().text = value.ToString();
        }
    }
}
