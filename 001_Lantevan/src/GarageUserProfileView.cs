/*
 * A player header, an avatar plus a name, that slides sideways between off-screen x=-600 and an
 * on-screen spot picked by IsCar, with each target passed through Camera2D.Instance.FitPosition.
 * Awake builds the avatar and applies the default layout, and Start then parks the header
 * off-screen and deactivates it. ShowFriend switches to the car layout and slides in, while
 * ShowUser only sets the layout and leaves Show to its caller. A finished Show tells
 * GarageController.AniDoneForTutorial(0), and a finished Hide deactivates the object.
 */
using UnityEngine;

public class GarageUserProfileView : MonoBehaviour
{
    [SerializeField]
    private GameObject prefabAvatarView;
    private AvatarView imageHead;

    [SerializeField]
    private PlayerNameView textUserName;

    private bool _isCar = false;
    /// <summary>
    /// On-screen x target for Show and the y used by every move; both are set together by IsCar.
    /// </summary>
    private float _nextShowBottomHight;

    private float _bottomHigth;

    public bool IsCar
    {
        set
        {
            _isCar = value;
            // True gives x -330 and y 120, false gives x -317.5 and y 106.
            if (value)
            {
                _nextShowBottomHight = -330;
                _bottomHigth = 120;
            }
            else
            {
                _nextShowBottomHight = -317.5f;
                _bottomHigth = 106;
            }
        }
        get
        {
            return _isCar;
        }
    }

    void Awake()
    {
        // Created once per view; Avatar returns this same instance.
        imageHead = (Instantiate(prefabAvatarView) as GameObject).GetComponent<AvatarView>();
        imageHead.transform.parent = this.transform;
        imageHead.transform.localScale = new Vector3(0.47f, 0.455f, 1);
        imageHead.transform.localPosition = new Vector3(-60.5f,6.5f,-1);
        imageHead.hasFrame = false;
        imageHead.isGreyScale = false;
        // Sets _bottomHigth before Start reads it for the off-screen position.
        IsCar = false;
    }

    void Start()
    {
        // Uses the layout in effect when Start runs, 106 by default, so the header waits
        // off-screen at that height.
        Vector3 position = Camera2D.Instance.FitPosition(new Vector3(-600, _bottomHigth, -1));
        this.transform.localPosition = position;
        this.gameObject.SetActive(false);
    }

    public AvatarView Avatar
    {
        get
        {
            return imageHead;
        }
    }

    public PlayerNameView PlayerNameViewer
    {
        get
        {
            return textUserName;
        }
    }

    /// <summary>
    /// The player's own header, laid out beside the entry panels.
    /// </summary>
    public void ShowUser()
    {
        // Only changes the layout and doesn't move the header.
        IsCar = false;
    }

    /// <summary>
    /// A visited player's header sits above the friend car's panel and slides in at once.
    /// </summary>
    public void ShowFriend()
    {
        IsCar = true;
        Show();
    }

    public void Show()
    {
        // Activated before tweening, since Start or OnHideDone may have turned the object off.
        gameObject.SetActive(true);
        Vector3 position = Camera2D.Instance.FitPosition(new Vector3(_nextShowBottomHight, _bottomHigth, -1));
        // The completion callback is sent to this object, which runs OnShowComplete.
        iTween.MoveTo(gameObject, iTween.Hash(
    "islocal", true,
    "position", position,
    "time", 0.5f,
    "oncompletetarget", gameObject, "oncomplete", "OnShowComplete"
                ));
    }
    void OnShowComplete()
    {
        GarageController.AniDoneForTutorial(0);
    }
    public void Hide()
    {
        // Slides out at the current _bottomHigth, so it leaves at the height it came in at unless
        // IsCar changed in between.
        Vector3 position = Camera2D.Instance.FitPosition(new Vector3(-600, _bottomHigth, -1));

        iTween.MoveTo(gameObject, iTween.Hash(
    "islocal", true,
    "position", position,
    "time", 0.5f,
    "oncomplete", "OnHideDone"
                ));
    }

    void OnHideDone()
    {
        this.gameObject.SetActive(false);
    }
}
