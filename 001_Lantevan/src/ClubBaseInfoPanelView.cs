/*
 * Shows one club's summary in a Unity panel. Write-only properties push values straight into
 * serialized text sprites, the logo and two controllers, so callers fill the panel by assignment.
 * The isLeader setter switches between the leader and member controllers. The ranking and score
 * setters both toggle the same ranking text and marker, so whichever is assigned last decides
 * their visibility. UIBackgroundFit stretches the background once to fill the camera height left
 * over after occupySizeY.
 */
using UnityEngine;

public class ClubBaseInfoPanelView : MonoBehaviour {
    [SerializeField]
    ClubLogoView clubLogo;
    [SerializeField]
    NativeTextSprite ClubName;
    [SerializeField]
    NativeTextSprite clubLeaderName;
    [SerializeField]
    NativeTextSprite clubMemberCnt;
    [SerializeField]
    NativeTextSprite clubScore;
    [SerializeField]
    NativeTextSprite clubMemberCntText;

    [SerializeField]
    Sprite rankingSprite;
    [SerializeField]
    NativeTextSprite rankingText;
    [SerializeField]
    TextureRegion rankingUpTexture;
    [SerializeField]
    TextureRegion rankingDownTexture;

    [SerializeField]
    NativeTextSprite clubDescText;

    [SerializeField]
    ClubLeaderController clubLeaderController;
    [SerializeField]
    ClubMemberController clubMemberController;

    [SerializeField]
    Sprite backgroundSprite;

    /// <summary>
    /// Height in world units that UIBackgroundFit subtracts from the view before stretching the
    /// background.
    /// </summary>
    public float occupySizeY;
    // The club's level, id, rank and nation, kept for the panel's callers.
    [System.NonSerialized] public int ClubLv;
    [System.NonSerialized] public string clubID;
    [System.NonSerialized] public int rank;
    [System.NonSerialized] public int nationID;
    bool backgroundSpriteInit = false;
    float UIFitYScale = 1f;

    /// <summary>
    /// Exactly one of the two controllers ends up active: true shows the leader controls, false the
    /// member controls.
    /// </summary>
    public bool isLeader { set {
            clubLeaderController.gameObject.SetActive(value);
            clubMemberController.gameObject.SetActive(!value);
        }
    }

    public int clubLogoResourceNo { set { clubLogo.LogoID = value; } }
    public string clubName { set { ClubName.text = value; } }
    public string clubLeaderUserName { set { clubLeaderName.text = value; } }
    /// <summary>
    /// Writes into the clubMemberCnt sprite, clipped at a width of 150.
    /// </summary>
    public string clubClubUserName { set { clubMemberCnt.SetClipTextWithLimitWidth(value,150f); } }
    /// <summary>
    /// Positive values show a green up marker and negative values a red down marker with the
    /// magnitude, so -3 displays "3" in red.
    /// </summary>
    public int clubRankingIndex {
        set {
            if (value > 0) {
                rankingText.text = value.ToString();
                rankingText.textMesh.Color = Color.green;
                rankingSprite.SetImageRegion(rankingUpTexture);
                rankingSprite.meshWrapper.Color = Color.green;
            } else if (value < 0) {
                rankingText.text = (-value).ToString();
                rankingText.textMesh.Color = Color.red;
                rankingSprite.SetImageRegion(rankingDownTexture);
                rankingSprite.meshWrapper.Color = Color.red;
            } else {
                rankingText.gameObject.SetActive(false);
                rankingSprite.gameObject.SetActive(false);
            }

            // Runs after every branch, so it decides final visibility; zero and values of 100000
            // or more hide both text and marker.
            rankingText.gameObject.SetActive(value != 0 && value < 100000);
            rankingSprite.gameObject.SetActive(value != 0 && value < 100000);
        }
    }

    public int clubScoreBest {
        set {
            clubScore.text = value.ToString();
            // Shares the ranking text and marker visibility, so a score of 100000 or more hides
            // them even after a visible ranking was set.
            rankingText.gameObject.SetActive(value < 100000);
            rankingSprite.gameObject.SetActive(value < 100000);
        }
    }

    public void setClubMember(int clubMemberCnt, int clubMaxMemberCnt) {
        // For example, 12 and 30 display "12/30".
        clubMemberCntText.text = clubMemberCnt + "/" + clubMaxMemberCnt;
    }

    public string clubDesc { set { clubDescText.SetTextWithLimitWidth(value, 350f); } }

    public void SetClubLeaderEditEvent(System.Action clubLeaderEditEvent)
    {
        clubLeaderController.SetEditEvent(clubLeaderEditEvent);
    }

    public void Show() {
        gameObject.SetActive(true);
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    public void UIBackgroundFit()
    {
        // The flag makes the fit happen only once; later calls leave the scale unchanged even if
        // the camera size changes.
        if (backgroundSpriteInit == false)
        {
            backgroundSpriteInit = true;
            // Full view height is twice orthographicSize: a size of 5 and occupySizeY of 2 leave 8
            // units, so a background 4 tall gets a Y factor of 2.
            UIFitYScale = (Camera2D.Instance.camera.orthographicSize*2 - occupySizeY) / backgroundSprite.rectangle.size.y;
            var scale = backgroundSprite.transform.localScale;
            backgroundSprite.transform.localScale = new Vector3(scale.x, scale.y * UIFitYScale, scale.z);
        }
    }
}
