/*
 * Draws one 800 by 70 row of the daily ranking list. Awake clones the glory, avatar and flag
 * prefabs as children at fixed local positions. Write-only properties push rank, rank change, name
 * and result text into the row's labels and sprites. The cloned views are handed out through
 * getters so the caller can fill them.
 */
using UnityEngine;

public class DailyRankItemView : UIContainerItem {
    // Image Section
    [SerializeField]
    private Sprite m_rankSprite;

	public TextureRegion m_gold;
	public TextureRegion m_silver;
	public TextureRegion m_steel;
	public TextureRegion m_default;

	public TextureRegion m_down;
	public TextureRegion m_up;

	[SerializeField]
	private NativeTextSprite m_rank;

	[SerializeField]
	private Sprite m_floatUD;

	[SerializeField]
	private Sprite m_floatNA;

	[SerializeField]
	private NativeTextSprite m_floatNum;

	[SerializeField]
	private GameObject m_avatar;
	private AvatarView _mAvatar;

	[SerializeField]
	private NativeTextSprite m_userName;

	[SerializeField]
	private NativeTextSprite m_txtDistance;

	[SerializeField]
	private NativeTextSprite m_txtPlaces;

	[SerializeField]
	private NativeTextSprite m_txtSeconds;

	[SerializeField]
	private GameObject m_flag;
	private FlagView m_flagView;

	public GameObject gloryView;
	private GloryView m_gView;

	[SerializeField]
	private BrandLogoView m_brandLogo;

	// The row's car star and class and the player's level; the row draws none of them.
	public int carStar;
	public int carClass;
	public int playerLevel;

	/// <summary>
	/// Each prefab is instantiated fresh for every row and parented under it, so each row owns its
	/// own clones.
	/// </summary>
	void Awake () {
		// Glory
		m_gView = (UnityEngine.Object.Instantiate(gloryView) as GameObject).GetComponent<GloryView>();
        m_gView.transform.parent = transform;
        m_gView.transform.localPosition = new Vector3(-93, -14, -1);

		// Avatar
		_mAvatar = (UnityEngine.Object.Instantiate(m_avatar) as GameObject).GetComponent<AvatarView>();
        _mAvatar.transform.parent = transform;
        _mAvatar.transform.localScale = new Vector3(0.42f, 0.42f, 1);
        _mAvatar.transform.localPosition = new Vector3(-145, 0.5f, -2);
		_mAvatar.whetherShowNumber = true;
		_mAvatar.whetherShowLv = true;

		// National Flag
		m_flagView = (UnityEngine.Object.Instantiate(m_flag) as GameObject).GetComponent<FlagView>();
        m_flagView.transform.parent = transform;
        m_flagView.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        m_flagView.transform.localPosition = new Vector3(-53, -14, -1);
		m_flagView.autoSelectedCountry = true;
	}

	// Set apart number
	public int m_apartNum {
		set {
			m_rank.text = (value + 1) + string.Empty;

			if (value == 0) {
				m_rankSprite.SetImageRegion(m_gold);
				m_rank.gameObject.SetActive(false);
			} else if (value == 1) {
				m_rankSprite.SetImageRegion(m_silver);
				m_rank.gameObject.SetActive(false);
			} else if (value == 2) {
				m_rankSprite.SetImageRegion(m_steel);
				m_rank.gameObject.SetActive(false);
			} else {
				m_rankSprite.SetImageRegionToNull();
				m_rank.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Positive shows the up image in green and negative the down image in red, while zero shows
	/// the neutral sprite and keeps the earlier text colour. The label always holds the magnitude,
	/// so -3 reads 3.
	/// </summary>
	public int m_upMinusDown {
		set {
			if (value > 0) {
				m_floatUD.gameObject.SetActive(true);
				m_floatNA.gameObject.SetActive(false);

				m_floatUD.SetImageRegion(m_up);
				m_floatNum.textMesh.Color = Color.green;
			} else if (value < 0) {
				m_floatUD.gameObject.SetActive(true);
				m_floatNA.gameObject.SetActive(false);

				m_floatUD.SetImageRegion(m_down);
				m_floatNum.textMesh.Color = Color.red;
			} else {
				m_floatUD.gameObject.SetActive(false);
				m_floatNA.gameObject.SetActive(true);
			}
			m_floatNum.text = Mathf.Abs(value) + string.Empty;
		}
	}

	public FlagView m_flagGet {
		get {
			return m_flagView;
		}
	}

	public AvatarView m_avatarGet {
		get {
			return _mAvatar;
		}
	}

	public string m_playerName {
		set {
			m_userName.text = value + string.Empty;
		}
	}

	public GloryView m_gameGloryView {
		get {
			return m_gView;
		}
	}

	public string m_generateDistance {
		set {
			m_txtDistance.text = value + string.Empty;
		}
	}

	public string m_generatePlaces {
		set {
			m_txtPlaces.text = value + string.Empty;
		}
	}

	public float m_useGlorySeconds {
		set {
			// Always three decimals, so 12.5 shows as 12.500.
			m_txtSeconds.text = value.ToString("F3");
		}
	}

	public BrandLogoView brandLogo {
		get {
			return m_brandLogo;
		}
	}

	/// <summary>
	/// DestroyImmediate removes the row at once rather than at the end of the frame.
	/// </summary>
	public void DestroySelf() {
		DestroyImmediate(gameObject);
	}
	
	public override Vector2 vectorSize {
		get {
			return new Vector2(800, 70);
		}
	}

}
