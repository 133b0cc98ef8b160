/*
 * Drives one side of a versus results panel: racer name, car, finish time, trap speed and the 0-60
 * and 0-100 times, plus four badge sprites. Awake binds child objects by name and builds an avatar
 * view under avatarPos. Callers then pick a look with SingleInitForMine, SingleInitForOpponent or
 * isWinner, and set the stat properties. AniInit hides the stats, and AniMoveResults reveals them
 * in a timed sequence. The raceTime setter stores finishTime for the rolling-number animation, and
 * isOpponent decides whether that roll runs at all.
 */
using System.Collections;
using UnityEngine;

public class VSPanelRacerView : MonoBehaviour
{
    #region Properties

    public TPanelView tPanel;

    public TextureRegion unknownCar;

    private Sprite carImageSprite;

    [SerializeField]
    private GameObject tAvatarViewPrefab;
    
    private AvatarView tAvatarView;
    
    [SerializeField]
    private GameObject avatarPos;

    private NativeTextSprite textRacerName;
    private NativeTextSprite textCarBrand;
    private NativeTextSprite textCarType;

    private NativeTextSprite textFinishTime;
    /// <summary>
    /// Written by the raceTime setter and used as the end value of the finish-time roll; it stays 0
    /// until raceTime is set.
    /// </summary>
    private float finishTime;
    /// <summary>
    /// Set to true only by SingleInitForOpponent, and cleared by SingleInitForMine and isWinner;
    /// while true, _AniMoveResults skips the time roll so the "----  s" placeholder stays.
    /// </summary>
    private bool isOpponent = false;

    private NativeTextSprite textFinishSpeed;
    private NativeTextSprite textTimeTo60;
    private NativeTextSprite textTimeTo100;

    [SerializeField]
    private Sprite trisImage;
    [SerializeField]
    private Sprite fourthImage;
    [SerializeField]
    private Sprite fullImage;
    [SerializeField]
    private Sprite beatImage;

    /// <summary>
    /// duration is the stagger and slide time of each stat row and the badge fade; moveDuration is
    /// the length of the finish-time roll.
    /// </summary>
    private float duration = 0.2f;
    private float moveDuration = 0.6f;
    // The racer's speed and ring positions from the race result; the panel has no label for them.
    public int speedRankLabel;
    public int ringRankLabel;

    #endregion

    #region Methods

    void Awake()
    {
        // Child names must match exactly; if a child is missing, Find returns null and
        // GetComponent throws a NullReferenceException here.
        carImageSprite = transform.Find("CarImage").GetComponent<Sprite>();
        textRacerName = transform.Find("TextRacerName").GetComponent<NativeTextSprite>();
        textCarBrand = transform.Find("TextCarBrand").GetComponent<NativeTextSprite>();
        textCarType = transform.Find("TextCarType").GetComponent<NativeTextSprite>();
        textFinishTime = transform.Find("TextFinishTime").GetComponent<NativeTextSprite>();
        textFinishSpeed = transform.Find("TextFinishSpeed").GetComponent<NativeTextSprite>();
        textTimeTo60 = transform.Find("TextTimeTo60").GetComponent<NativeTextSprite>();
        textTimeTo100 = transform.Find("TextTimeTo100").GetComponent<NativeTextSprite>();

        // Passing false through the badge setters hides every assigned badge at start; unassigned
        // ones are skipped.
        isTrisRank = false;
        isFourthRank = false;
        isFullRank = false;
        isBeatRecords = false;

        // Local scale and position are written after parenting, so they are measured relative to
        // avatarPos.
        tAvatarView = (Instantiate(tAvatarViewPrefab) as GameObject).GetComponent<AvatarView>();
        tAvatarView.transform.parent = avatarPos.transform;
        tAvatarView.transform.localScale = new Vector3(0.42f, 0.42f, 1);
        tAvatarView.transform.localPosition = new Vector3(-70f, 106.3f, -3f);
        tAvatarView.hasFrame = false;
        tAvatarView.ShaderMask = true;
    }

    public TextureRegion carImage
    {
        set
        {
            carImageSprite.SetImageRegion(value);
        }
    }

    public AvatarView avatarView
    {
        get
        {
            return tAvatarView;
        }
    }
    
    public string nickname
    {
        set
        {
            // Names wider than 200 units are clipped rather than overflowing the panel.
            textRacerName.SetClipTextWithLimitWidth(value, 200f);
        }
    }

    public string carBrand
    {
        set
        {
            textCarBrand.text = value;
        }
    }

    public string carType
    {
        set
        {
            textCarType.text = value;
        }
    }

    public float raceTime
    {
        set
        {
            // Zero means no recorded time; for example 9.8765 shows as "9.877  s", with F3
            // rounding. finishTime is stored even when zero, so a later roll from 0 to 0 shows the
            // placeholder.
            if (value != 0)
            {
                textFinishTime.text = value.ToString("F3") + "  s";
            }
            else
            {
                textFinishTime.text = "----  s";
            }
            finishTime = value;
        }
    }

    public float trapSpeed
    {
        set
        {
            if (value != 0)
            {
                // F0 rounds to a whole number, so 142.6 shows as "143".
                textFinishSpeed.text = value.ToString("F0");
            }
            else
            {
                textFinishSpeed.text = "----";
            }
        }
    }

    public float zeroToSixty
    {
        set
        {
            if (value != 0)
            {
                textTimeTo60.text = value.ToString("F3");
            }
            else
            {
                textTimeTo60.text = "----";
            }
        }
    }

    public float zeroToOneHundred
    {
        set
        {
            if (value != 0)
            {
                textTimeTo100.text = value.ToString("F3");
            }
            else
            {
                textTimeTo100.text = "----";
            }
        }
    }

    /// <summary>
    /// Write-only toggles for the badge sprites; the null check lets panels without badges reuse
    /// this view.
    /// </summary>
    public bool isTrisRank
    {
        set
        {
            if (trisImage != null)
            {
                trisImage.gameObject.SetActive(value);
            }
        }
    }

    public bool isFourthRank
    {
        set
        {
            if (fourthImage != null)
            {
                fourthImage.gameObject.SetActive(value);
            }
        }
    }

    public bool isFullRank
    {
        set
        {
            if (fullImage != null)
            {
                fullImage.gameObject.SetActive(value);
            }
        }
    }

    public bool isBeatRecords
    {
        set
        {
            if (beatImage != null)
            {
                beatImage.gameObject.SetActive(value);
            }
        }
    }

    /// <summary>
    /// Only the finish-time text changes colour; the other stat texts keep their colour.
    /// </summary>
    private void SetTextColor(Color color)
    {
        textFinishTime.textMesh.Color = color;
    }

    public void SingleInitForMine()
    {
        SetTextColor(Color.white);

        tPanel.gameObject.SetActive(true);

        isOpponent = false;
    }

    /// <summary>
    /// Blanks every field with placeholders, clears the avatar, greys the time and hides tPanel for
    /// an empty opponent slot.
    /// </summary>
    public void SingleInitForOpponent()
    {
        carImageSprite.SetImageRegion(unknownCar);
        tAvatarView.SetToNull();
        textRacerName.text = "----";
        textCarBrand.text = "----";
        textCarType.text = "----";
        textFinishTime.text = "----  s";
        textFinishSpeed.text = "----";
        textTimeTo60.text = "----";
        textTimeTo100.text = "----";

        SetTextColor(Color.grey);

        tPanel.gameObject.SetActive(false);

        isOpponent = true;
    }

    /// <summary>
    /// Shows tPanel and clears isOpponent for the winner and the loser alike; only the time colour,
    /// white or grey, tells them apart.
    /// </summary>
    public bool isWinner
    {
        set
        {
            tPanel.gameObject.SetActive(true);

            isOpponent = false;

            if (value)
            {
                SetTextColor(Color.white);
            }
            else
            {
                SetTextColor(Color.grey);
            }
        }
    }
    #endregion

    #region Animation
    /// <summary>
    /// Hides the four stat texts and zeroes the badge alphas, so _AniMoveResults can reveal and
    /// fade them in; the alphas are zeroed only when trisImage is assigned.
    /// </summary>
    public void AniInit()
    {
        textFinishTime.gameObject.SetActive(false);
        textFinishSpeed.gameObject.SetActive(false);
        textTimeTo60.gameObject.SetActive(false);
        textTimeTo100.gameObject.SetActive(false);

        if (trisImage != null)
        {
            trisImage.meshWrapper.alpha = 0;
            fourthImage.meshWrapper.alpha = 0;
            fullImage.meshWrapper.alpha = 0;
            beatImage.meshWrapper.alpha = 0;
        }
    }

    public void AniMoveResults(bool isMine)
    {
        StartCoroutine(_AniMoveResults(isMine));
    }

    private System.Collections.IEnumerator _AniMoveResults(bool isMine)
    {
        // This is the local x the stat rows slide in from, -115 for the player's side and 48 for
        // the opponent's. MoveFrom snaps the object there and animates it back to its current
        // position.
        float start;
        if (isMine)
        {
            start = -115;
        }
        else
        {
            start = 48;
        }

        textFinishTime.gameObject.SetActive(true);
        if (!isOpponent)
        {
            // iTween calls OnAniRollFinishTimeUpdate by name on this object, counting linearly
            // from 0 to finishTime over 0.6 s. For a 10 s finish, the label reads "5.000  s" at
            // 0.3 s. This roll is not awaited, so it runs alongside the slides.
            iTween.ValueTo(gameObject, iTween.Hash(
                "from", 0,
                "to", finishTime,
                "time", moveDuration,
                "easetype", iTween.EaseType.linear,
                "onupdate", "OnAniRollFinishTimeUpdate"));
            AudioController.Play("numberChange");
        }

        textFinishSpeed.gameObject.SetActive(true);
        iTween.MoveFrom(textFinishSpeed.gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(start, textFinishSpeed.transform.localPosition.y, -1f),
            "time", duration,
            "EaseType", iTween.EaseType.easeOutExpo));
        // The waits stagger the rows: speed starts at 0 s, 0-60 at 0.2 s and 0-100 at 0.4 s, and
        // the badge fade starts at 0.6 s and lasts 0.2 s.
        yield return new WaitForSeconds(duration);

        textTimeTo60.gameObject.SetActive(true);
        iTween.MoveFrom(textTimeTo60.gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(start, textTimeTo60.transform.localPosition.y, -1f),
            "time", duration,
            "EaseType", iTween.EaseType.easeOutExpo));
        yield return new WaitForSeconds(duration);

        textTimeTo100.gameObject.SetActive(true);
        iTween.MoveFrom(textTimeTo100.gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(start, textTimeTo100.transform.localPosition.y, -1f),
            "time", duration,
            "EaseType", iTween.EaseType.easeOutExpo));
        yield return new WaitForSeconds(duration);

        if (trisImage != null)
        {
            iTween.ValueTo(gameObject, iTween.Hash(
                "from", 0.0f,
                "to", 1.0f,
                "time", duration,
                "EaseType", iTween.EaseType.linear,
                "onupdate", "OnAniNewRecords"));
        }
    }

    /// <summary>
    /// At the first update the value is 0, so the label briefly shows the placeholder before the
    /// numbers start counting.
    /// </summary>
    private void OnAniRollFinishTimeUpdate(float value)
    {
        if (value != 0)
        {
            textFinishTime.text = value.ToString("F3") + "  s";
        }
        else
        {
            textFinishTime.text = "----  s";
        }
    }

    /// <summary>
    /// All four badges share one alpha, so they fade together.
    /// </summary>
    private void OnAniNewRecords(float value)
    {
        trisImage.meshWrapper.alpha = value;
        fourthImage.meshWrapper.alpha = value;
        fullImage.meshWrapper.alpha = value;
        beatImage.meshWrapper.alpha = value;
    }
    #endregion
}
