/*
 * Bottom panel with details of a selected random event: car avatar, event name, tier, brand,
 * reward and history text, plus a race button whose click action the caller supplies. It starts
 * parked at local y -160 and inactive. Show activates it and tweens it up to y 73, and Hide tweens
 * it back and deactivates it once the tween completes. While WorldRandomEventView has set
 * IsFromRandomEvent during a marker press, Show and Hide both do nothing.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.Race;

public class WorldRandomPanelView : BaseMonoBehaviour
{
	[SerializeField]
    private GameObject avatarPref;
    AvatarView avatar;
    [SerializeField]
    private GameObject randomCarRoot;

	[SerializeField]
	private NativeTextSprite randomEventName;

	[SerializeField]
	private RectMesh rectMesh;

	[SerializeField]
	private NativeTextSprite levelText;

	[SerializeField]
	private NativeTextSprite numberText;

	[SerializeField]
	private BrandLogoView brandLogo;

	[SerializeField]
	private NativeTextSprite brandText;

	[SerializeField]
	private TextureRegion diamondsIcon;
	
	[SerializeField]
	private TextureRegion goldsIcon;
	
	[SerializeField]
	private TextureRegion glorysIcon;

    [SerializeField]
    private Sprite rewardIconSprite;

	[SerializeField]
	private NativeTextSprite rewardNumberText;
	
	[SerializeField]
	private CommonButton button;

	[SerializeField]
	private NativeTextSprite historyText;

	private bool isFromRandomEvent = false;

    void Awake()
    {

		this.touchableObject.SetDownEvent(() =>
			{
            	return true;
			});
    }

    /// <summary>
    /// Parks the panel off-screen and hidden on first start, so Show always tweens in from the same
    /// place.
    /// </summary>
    void Start()
    {
        this.transform.localPosition = new Vector3(0, -160, -1);
        this.gameObject.SetActive(false);
    }

    #region Public Interface

    /// <summary>
    /// Creates the avatar on first access under randomCarRoot, with a shadow and no info, and
    /// reuses it afterwards.
    /// </summary>
    public AvatarView Avatar
    {
        get
        {
            if (avatar == null)
            {
				avatar = (Instantiate(this.avatarPref) as GameObject).GetComponent<AvatarView>();
                avatar.transform.parent = this.randomCarRoot.transform;
				avatar.transform.localScale = new Vector3(1, 1, 1);
				avatar.transform.localPosition = new Vector3(-345f, 1.5f, -2f);
				avatar.IsShowInfo = false;
				avatar.IsShowShadow = true;
            }
            return avatar;
        }
    }

	public string EventName
	{
		set
		{
			randomEventName.SetClipTextWithLimitWidth (value, 110f);
		}
	}

	/// <summary>
	/// Background colour is TIER_COLOR[value - 1], so tier 1 uses the first entry; the current
	/// alpha is kept.
	/// </summary>
	public int LevelText
	{
		set
		{
			levelText.text = "T" + value;
			float tempAlpha = this.rectMesh.Color.a;
			Color tempColor = GameConstant.TIER_COLOR[value - 1];
			this.rectMesh.Color = new Color(tempColor.r, tempColor.g, tempColor.b, tempAlpha);
		}
	}

	public int NumberText
	{
		set
		{
			this.numberText.text = value.ToString();
		}
	}

	public BrandLogoView BrandLogo
	{
		get
		{
			return brandLogo;
		}
	}

	public string BrandText
	{
		set
		{
			this.brandText.text = value;
		}
	}

	public AwardType RewardIcon
    {
        set
        {
			TextureRegion rewardRegion = null;
			Color downColor = Color.white;
			Color upColor = Color.white;
			switch(value)
			{
                case AwardType.Dollor:
				rewardRegion = diamondsIcon;
				downColor = GameConstant.DOLLOR_COLOR[0];
                    upColor = GameConstant.DOLLOR_COLOR[1];
				break;
                case AwardType.Gold:
				rewardRegion = goldsIcon;
				downColor = GameConstant.GOLD_COLOR[0];
                    upColor = GameConstant.GOLD_COLOR[1];
				break;
                case AwardType.Glory:
				rewardRegion = glorysIcon;
				downColor = GameConstant.GLORY_COLOR[0];
                    upColor = GameConstant.GLORY_COLOR[1];
				break;
				default:
				break;
			}
            rewardIconSprite.SetImageRegion(rewardRegion);
			rewardNumberText.textMesh.useGradient = true;
			rewardNumberText.textMesh.topColor = downColor;
			rewardNumberText.textMesh.botColor = upColor;
			rewardNumberText.textMesh.ApplyGradient();
        }
    }

    public int RewardNumber
    {
        set
        {
            rewardNumberText.text = value.ToString();
        }
    }
	
	public void SetRaceEvent(Action raceEvent)
	{
		button.touchableObject.SetClickEvent (raceEvent);
	}

    public void Show()
    {
		if(!isFromRandomEvent)
		{
			this.gameObject.SetActive(true);

			iTween.MoveTo(this.gameObject, iTween.Hash("islocal", true, "position", new Vector3(0, 73, -1), "time", 0.5f)); 
        }
	}

    public void Hide()
    {
		if (!isFromRandomEvent)
		{
			// OnHideComplete is called on this object when the tween ends, so the panel is
			// deactivated only after it has slid out.
			iTween.MoveTo(this.gameObject, iTween.Hash("islocal", true, "position", new Vector3(0, -160, -1), "time", 0.5f, "oncomplete", "OnHideComplete", "oncompletetarget", this.gameObject));
        }
    }

    void OnHideComplete()
    {
        this.gameObject.SetActive(false);
    }

	public bool IsFromRandomEvent {
		set {
			isFromRandomEvent = value;
		}
	}

	public string HistoryText {		
		set {
			this.historyText.text = value;
		}
	}

	#endregion
}
