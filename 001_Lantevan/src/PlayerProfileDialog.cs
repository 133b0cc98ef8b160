/*
 * Builds and fills a player profile panel: Awake creates the attribute rows, glory item, VIP
 * counter, avatar, flag and seven record rows from prefabs, places them, and wires the help
 * buttons. Callers then push data in through setters and Set methods. The record setters colour
 * each value against the local player's own stats unless garageIndex equals UserProfile.userID, so
 * garageIndex must be set before them. OnShow runs a scale-in tween and fades the background mask
 * to 0.7 alpha. When the scale tween finishes, OnShowDone recomputes the list's touch clip bounds
 * and reports to GarageController.
 */
using System;
using UnityEngine;

public class PlayerProfileDialog : IDialog
{
	public GameObject profileAttributePrefab;

	/// <summary>
	/// Awake reads indices 0 through 5, so this array needs at least six entries.
	/// </summary>
	public TextureRegion[] recordTitleIconTextureRegion;

	public GameObject profileRecorderPrefab;

	public GameObject profileGlory;

	public GameObject shortTimeCount;

	private ProfileAttributeView winRatioVie;

	private ProfileAttributeView name;

	private ProfileAttributeView win;

	private ProfileAttributeView winStreak;

	private ProfileAttributeView friends;

	private ProfileAttributeView cars;

	[SerializeField]
	private GameObject avatarPrefab;

	private AvatarView avatarViewInstance;

	[SerializeField]
	private GameObject containerNode;

	[SerializeField]
	private RGBARectangle bgMask;

	[SerializeField]
	private TouchableObject avatar;

	[SerializeField]
	private Sprite shotSprite;

	[SerializeField]
	private CommonButton closeBut;

	private ProfileRecorder quaterMile;

	private ProfileRecorder halfMile;

	private ProfileRecorder timeTo60;

	private ProfileRecorder timeTo100;

	private ProfileRecorder winRatio;

	private ProfileRecorder totalRaceRan;

	private ProfileRecorder championWin;

	private GloryView gloryItem;

	private ShortTimeCountView counter;

	[SerializeField]
	private BrandLogoView brandLogoView;

	[SerializeField]
	private NativeTextSprite carInfo;

	[SerializeField]
	private ClubLogoView clubLogoView;

	[SerializeField]
	private NativeTextSprite clubInfo;

	[SerializeField]
	private NativeTextSprite gloryItemName;

	[SerializeField]
	private GameObject vipViewPrefab;

	private VipView vipView;

	[SerializeField]
	private TouchableObject helpButton;

	[SerializeField]
	private CommonButton visitButton;

	[SerializeField]
	private UIPortraitListDefaultController listController;

	[SerializeField]
	private ScrollBarView scrollBarView;

	[SerializeField]
	private GameObject flagViewPrefab;

	private FlagView flagView;

	[SerializeField]
	private NativeTextSprite countryCodeName;

	[SerializeField]
	private TouchableObject vipHelpButton;

	/// <summary>
	/// Backing value for garageIndex; every record setter compares it with UserProfile.userID.
	/// </summary>
	private int garageIndexValue;

	// Told to the dialog by its callers; it has no view for them.
	public int blackMarketLevel;

	public bool isKing;

	public PlayerProfileDialog()
	{
	}

	private void Awake()
	{
		IsRegisterToBackController = false;
		winRatioVie = CreateAttribute(recordTitleIconTextureRegion[0], string.Empty);
		win = CreateAttribute(recordTitleIconTextureRegion[5], string.Empty);
		name = CreateAttribute(recordTitleIconTextureRegion[1], string.Empty);
		winStreak = CreateAttribute(recordTitleIconTextureRegion[2], string.Empty);
		friends = CreateAttribute(recordTitleIconTextureRegion[3], string.Empty);
		cars = CreateAttribute(recordTitleIconTextureRegion[4], string.Empty);
		gloryItem = CreateGloryItem();
		counter = CreateTimeCounter();
		// The rows stack downward from y 114 in steps of 37.5, so winRatioVie sits at 114, win at
		// 76.5 and name at 39. The glory item and club logo use an extra offset from their slot:
		// glory lands at 1.5 - 15 = -13.5 and the club logo at -148.5 - 10 = -158.5.
		float num = 114f;
		float num2 = 37.5f;
		winRatioVie.transform.localPosition = new Vector3(-60f, num, -1f);
		num -= num2;
		win.transform.localPosition = new Vector3(-60f, num, -1f);
		num -= num2;
		name.transform.localPosition = new Vector3(-60f, num, -1f);
		num -= num2;
		gloryItem.transform.localPosition = new Vector3(-95f, num - 15f, -1f);
		// gloryItemName is reparented under the glory item, so its position and scale below are
		// relative to that item.
		gloryItemName.transform.parent = gloryItem.transform;
		gloryItemName.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
		gloryItemName.transform.localPosition = new Vector3(35f, 13f, 0f);
		num -= num2;
		winStreak.transform.localPosition = new Vector3(-60f, num, -1f);
		winStreak.SetIconPos(-29f, -14f);
		num -= num2;
		friends.transform.localPosition = new Vector3(-60f, num, -1f);
		friends.SetIconPos(-32f, -14f);
		num -= num2;
		cars.transform.localPosition = new Vector3(-60f, num, -1f);
		num -= num2;
		clubLogoView.transform.localPosition = new Vector3(-95f, num - 10f, -1f);
		num -= num2;
		// Each recorder is added to the list container as it is created, so these calls set the
		// order of the rows in the list.
		quaterMile = CreateRecorder(StringConfig.GetString("1/4Mile"));
		halfMile = CreateRecorder(StringConfig.GetString("1/2Mile"));
		timeTo60 = CreateRecorder(StringConfig.GetString("Timeto60"));
		timeTo100 = CreateRecorder(StringConfig.GetString("Timeto100"));
		winRatio = CreateRecorder(StringConfig.GetString("WinRatio"));
		totalRaceRan = CreateRecorder(StringConfig.GetString("TotalRacesRan"));
		championWin = CreateRecorder(StringConfig.GetString("ChampionWin"));
		((BaseMonoBehaviour)bgMask).touchableObject.SetDownEvent(() => true);
		// Touches on the help button are tested against a 36 by 36 square centred on its origin,
		// not its sprite bounds.
		helpButton.touchableBoundsIsCustomed = true;
		helpButton.touchableBoundsRect = new Rect(-18f, -18f, 36f, 36f);
		helpButton.SetDownEvent(delegate()
		{
			// Any running elastic tween is stopped first; otherwise it would keep scaling and
			// overwrite the pressed 0.3 scale.
			iTween.Stop(helpButton.gameObject);
			((BaseMonoBehaviour)helpButton).transform.localScale = new Vector3(0.3f, 0.3f, 1f);
		});
		helpButton.SetUpEvent(delegate()
		{
			// On release the button springs from the pressed scale back to 0.6 over one second.
			iTween.ScaleTo(helpButton.gameObject, iTween.Hash("scale", new Vector3(0.6f, 0.6f, 1f), "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		});
		helpButton.SetClickEvent(delegate()
		{
			HelpCenter.LoadProfile();
		});
		// The avatar goes under containerNode rather than this transform, so it moves with that
		// node.
		avatarViewInstance = ((GameObject)UnityEngine.Object.Instantiate(avatarPrefab)).GetComponent<AvatarView>();
		avatarViewInstance.transform.parent = containerNode.transform;
		avatarViewInstance.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
		avatarViewInstance.transform.localPosition = new Vector3(-260f, 40f, -2f);
		avatarViewInstance.hasFrame = false;
		avatarViewInstance.ShaderMask = true;
		flagView = ((GameObject)UnityEngine.Object.Instantiate(flagViewPrefab)).GetComponent<FlagView>();
		flagView.transform.parent = base.transform;
		flagView.transform.localScale = new Vector3(0.85f, 0.85f, 1f);
		flagView.transform.localPosition = new Vector3(-310f, -60f, -2f);
		vipHelpButton.SetDownEvent(delegate()
		{
			((BaseMonoBehaviour)vipHelpButton).transform.localScale = new Vector3(1.1f, 1.1f, 1f);
		});
		vipHelpButton.SetUpEvent(delegate()
		{
			((BaseMonoBehaviour)vipHelpButton).transform.localScale = Vector3.one;
		});
		vipHelpButton.SetClickEvent(delegate()
		{
			HelpCenter.LoadVIP();
		});
	}

	public void SetClubInfo(int clubId, string clubName)
	{
		clubLogoView.LogoID = clubId;
		// Long club names are clipped to 175 units of width.
		clubInfo.SetClipTextWithLimitWidth(clubName, 175f);
	}

	public bool hasClub
	{
		set
		{
			// The logo and the name are always switched on or off together.
			clubLogoView.gameObject.SetActive(value);
			clubInfo.gameObject.SetActive(value);
		}
	}

	public void SetGloryInfo(int gloryIndex, int cash)
	{
		gloryItem.gloryID = gloryIndex;
		gloryItemName.text = cash.ToString();
	}

	public BrandLogoView brandLogo
	{
		get
		{
			return brandLogoView;
		}
	}

	public string carName
	{
		set
		{
			carInfo.text = value.ToString();
		}
	}

	public VipView vip
	{
		get
		{
			// The VIP view is created on first access and reused afterwards, parented to this
			// dialog.
			if (vipView == null)
			{
				vipView = ((GameObject)UnityEngine.Object.Instantiate(vipViewPrefab)).GetComponent<VipView>();
				vipView.transform.parent = base.transform;
				vipView.transform.localScale = new Vector3(1f, 1f, 1f);
				vipView.transform.localPosition = new Vector3(-310f, -105f, -0.5f);
			}
			return vipView;
		}
	}

	public void StartVipTimeCount(TimeSpan span)
	{
		// The completion callback is empty, so nothing happens here when the count ends.
		counter.StartTimeCount(span, delegate
		{
		});
	}

	private GloryView CreateGloryItem()
	{
		GloryView component = ((GameObject)UnityEngine.Object.Instantiate(profileGlory)).GetComponent<GloryView>();
		component.transform.parent = base.transform;
		return component;
	}

	private ShortTimeCountView CreateTimeCounter()
	{
		ShortTimeCountView component = ((GameObject)UnityEngine.Object.Instantiate(shortTimeCount)).GetComponent<ShortTimeCountView>();
		component.transform.parent = base.transform;
		component.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
		component.transform.localPosition = new Vector3(-230f, -107f, -1f);
		return component;
	}

	private ProfileAttributeView CreateAttribute(TextureRegion region, string content)
	{
		ProfileAttributeView component = ((GameObject)UnityEngine.Object.Instantiate(profileAttributePrefab)).GetComponent<ProfileAttributeView>();
		component.icon = region;
		component.content = content;
		component.transform.parent = base.transform;
		return component;
	}

	private ProfileRecorder CreateRecorder(string name)
	{
		ProfileRecorder component = ((GameObject)UnityEngine.Object.Instantiate(profileRecorderPrefab)).GetComponent<ProfileRecorder>();
		component.Name = name;
		component.transform.parent = listController.transform;
		component.transform.localPosition = new Vector3(0f, 0f, 9f);
		listController.mContainer.AddItem(component);
		return component;
	}

	public void SetCloseEvent(Action closeEvent)
	{
		closeBut.touchableObject.SetClickEvent(closeEvent);
	}

	public bool visitButtonEnabled
	{
		set
		{
			visitButton.gameObject.SetActive(value);
		}
	}

	public bool isGarage
	{
		set
		{
			// shotSprite is also switched by avatarShotEnabled; whichever setter runs last decides
			// whether it shows.
			avatar.IsTouchEnable = value;
			shotSprite.gameObject.SetActive(value);
			// In garage mode the list is 30 units taller (230 against 200) and shifted down 15.5,
			// and the scroll bar is scaled and moved to match. Layout and Reset must run after the
			// resize so items and bar follow the new size.
			if (value)
			{
				listController.mContainer.rectangle.size = new Vector2(250f, 230f);
				listController.transform.localPosition = new Vector3(259f, -31.5f, -10f);
				scrollBarView.transform.localScale = new Vector3(1f, 0.7f, 1f);
				scrollBarView.transform.localPosition = new Vector3(380f, -31.5f, -1f);
			}
			else
			{
				listController.mContainer.rectangle.size = new Vector2(250f, 200f);
				listController.transform.localPosition = new Vector3(259f, -16f, -10f);
				scrollBarView.transform.localScale = new Vector3(1f, 0.6f, 1f);
				scrollBarView.transform.localPosition = new Vector3(380f, -16f, -1f);
			}
			listController.mUIPortraitList.Layout();
			scrollBarView.Reset();
		}
	}

	public bool avatarShotEnabled
	{
		set
		{
			shotSprite.gameObject.SetActive(value);
		}
	}

	public void SetAvatarClickEvent(Action act)
	{
		avatar.SetClickEvent(act);
	}

	public AvatarView avatarView
	{
		get
		{
			return avatarViewInstance;
		}
	}

	public string profilePath
	{
		set
		{
			winRatioVie.SetContentWithWidth(value, 175f);
		}
	}

	public int level
	{
		set
		{
			name.content = value.ToString();
		}
	}

	public int rankIndex
	{
		set
		{
			winStreak.content = value.ToString();
		}
	}

	public float halfTime
	{
		set
		{
			// Values above 1000 are shown as "-", so 1000.5 shows "-" and 12.34 shows "12.34s".
			if (value > 1000f)
			{
				halfMile.recordValue = "-";
			}
			else
			{
				halfMile.recordValue = value + "s";
			}
			// The viewed player's own profile always gets a fixed colour. Any other profile is
			// compared with the local player's stats.
			if (garageIndex == UserProfile.userID)
			{
				halfMile.valueColor = new Color(0.99607843f, 0.9137255f, 0.20784314f);
			}
			else if (value < UserProfile.instance.bestHalfMileTime / 1000f)
			{
				halfMile.valueColor = Color.green;
			}
			else
			{
				halfMile.valueColor = Color.red;
			}
		}
	}

	public float quarterTime
	{
		set
		{
			if (value > 1000f)
			{
				quaterMile.recordValue = "-";
			}
			else
			{
				quaterMile.recordValue = value + "s";
			}
			if (garageIndex == UserProfile.userID)
			{
				quaterMile.valueColor = new Color(0.99607843f, 0.9137255f, 0.20784314f);
			}
			else if (value < UserProfile.instance.bestQuarterMileTime / 1000f)
			{
				quaterMile.valueColor = Color.green;
			}
			else
			{
				quaterMile.valueColor = Color.red;
			}
		}
	}

	public float to60Time
	{
		set
		{
			if (value > 1000f)
			{
				timeTo60.recordValue = "-";
			}
			else
			{
				timeTo60.recordValue = value + "s";
			}
			if (garageIndex == UserProfile.userID)
			{
				timeTo60.valueColor = new Color(0.99607843f, 0.9137255f, 0.20784314f);
			}
			else if (value < UserProfile.instance.bestTimeTo60 / 1000f)
			{
				timeTo60.valueColor = Color.green;
			}
			else
			{
				timeTo60.valueColor = Color.red;
			}
		}
	}

	public float to100Time
	{
		set
		{
			if (value > 1000f)
			{
				timeTo100.recordValue = "-";
			}
			else
			{
				timeTo100.recordValue = value + "s";
			}
			if (garageIndex == UserProfile.userID)
			{
				timeTo100.valueColor = new Color(0.99607843f, 0.9137255f, 0.20784314f);
			}
			else if (value < UserProfile.instance.bestTimeTo100 / 1000f)
			{
				timeTo100.valueColor = Color.green;
			}
			else
			{
				timeTo100.valueColor = Color.red;
			}
		}
	}

	public float winRate
	{
		set
		{
			// The cast truncates toward zero, so 0.678 shows as "67%".
			winRatio.recordValue = (int)(value * 100f) + "%";
			if (garageIndex == UserProfile.userID)
			{
				winRatio.valueColor = new Color(0.99607843f, 0.9137255f, 0.20784314f);
			}
			else if (value > UserProfile.winRate)
			{
				winRatio.valueColor = Color.green;
			}
			else
			{
				winRatio.valueColor = Color.red;
			}
		}
	}

	public int totalRaceRatio
	{
		set
		{
			// Adding string.Empty turns the count into its decimal text. The colour rule matches
			// winRate, against the local totalRaceRan.
			totalRaceRan.recordValue = value + string.Empty;
			if (garageIndex == UserProfile.userID)
			{
				totalRaceRan.valueColor = new Color(0.99607843f, 0.9137255f, 0.20784314f);
			}
			else if (value > UserProfile.instance.totalRaceRan)
			{
				totalRaceRan.valueColor = Color.green;
			}
			else
			{
				totalRaceRan.valueColor = Color.red;
			}
		}
	}

	public int championRatio
	{
		set
		{
			// This uses the same display and colour rule as totalRaceRatio, against championRan.
			championWin.recordValue = value + string.Empty;
			if (garageIndex == UserProfile.userID)
			{
				championWin.valueColor = new Color(0.99607843f, 0.9137255f, 0.20784314f);
			}
			else if (value > UserProfile.instance.championRan)
			{
				championWin.valueColor = Color.green;
			}
			else
			{
				championWin.valueColor = Color.red;
			}
		}
	}

	public void SetFriendsInfo(int count, int max)
	{
		// With count 12 and max 50, this shows "12 / 50".
		friends.content = count + " / " + max;
	}

	public void SetCarsInfo(int count, int max)
	{
		cars.content = count + " / " + max;
	}

	public void SetHelpEvent(Action evt)
	{
		helpButton.SetClickEvent(evt);
	}

	protected override void OnShow()
	{
		base.gameObject.SetActive(true);
		// The dialog is placed at local (0, -30), then starts at zero scale with a fully
		// transparent mask, so both tweens animate from nothing.
		Vector3 vector = Camera2D.Instance.FitPosition(new Vector3(0f, -30f, 0f));
		Utils.SetLocalPosition(base.gameObject, new Vector2(0f, -30f));
		// This stops any earlier show tween so it cannot fight the new one.
		iTween.Stop(base.gameObject);
		base.transform.localScale = new Vector3(0f, 0f, 1f);
		bgMask.meshWrapper.Color = new Color(0f, 0f, 0f, 0f);
		// iTween calls OnShowDone by name once the scale reaches 1, so renaming that method breaks
		// the callback silently.
		iTween.ScaleTo(base.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "OnShowDone"));
		// The mask alpha goes from 0 to 0.7 over the same 0.2 s. It is delivered by name to
		// OnMaskUpdate.
		iTween.ValueTo(base.gameObject, iTween.Hash("from", 0, "to", 0.7f, "time", 0.2f, "onupdate", "OnMaskUpdate"));
	}

	private void OnMaskUpdate(float value)
	{
		bgMask.meshWrapper.Color = new Color(0f, 0f, 0f, value);
	}

	protected override void OnHide()
	{
		// Running tweens are stopped before the object is deactivated.
		iTween.Stop(base.gameObject);
		base.gameObject.SetActive(false);
	}

	public void SetVisitEvent(Action evt)
	{
		visitButton.touchableObject.SetClickEvent(evt);
	}

	private void OnShowDone()
	{
		// This runs after the dialog has reached full scale, so the list's clip bounds are
		// computed at their final size.
		listController.mContainer.UpdateChildrensTouchClipBounds();
		GarageController.AniDoneForTutorial(1);
	}

	public int garageIndex
	{
		get
		{
			return garageIndexValue;
		}
		set
		{
			// Besides storing the value, this shows it in the win row.
			garageIndexValue = value;
			win.content = value.ToString();
		}
	}

	public string country
	{
		set
		{
			// A null country becomes "unknown". The label shows the upper-cased text, while the
			// flag gets the original casing.
			if (value == null)
			{
				value = "unknown";
			}
			countryCodeName.text = value.ToUpper();
			flagView.FlagName = value;
		}
	}

	public bool vipAvailable
	{
		set
		{
			// The VIP help button and the counter are always shown one at a time: the counter when
			// VIP is available, the help button otherwise.
			vipHelpButton.gameObject.SetActive(!value);
			counter.gameObject.SetActive(value);
		}
	}
}
