/*
 * Shows one request row in a list. Awake builds the glory, avatar and flag widgets from prefabs,
 * parents them at fixed local offsets, and wires press feedback on the accept and refuse sprites.
 * The owner then fills the row through write-only setters, registers the accept and refuse click
 * handlers, and passes the index to Initilize, which itemIndex reads back. The setters and
 * accessors for the built widgets need Awake to have run first, because those fields stay null
 * until then.
 */
using System;
using UnityEngine;

public class RequestItemView : UIContainerItem
{
    /// <summary>
    /// Returns whatever Initilize stored, and 0 until it is called.
    /// </summary>
    public int itemIndex => NetworkPlayer;

    // Held for the row; the request item has no widget for them.
    public int Position;
    public bool IsUnknow;
    public int CarID;
    public bool IsCarMax;
    public int OnlineStatus;
    
    [SerializeField]
    private PlayerNameView title;

    [SerializeField]
    private NativeTextSprite level;

    [SerializeField]
    private GameObject avatar_src;

    private AvatarView avatar;
    [SerializeField]
    private Sprite acceptSprite;

    [SerializeField]
    private Sprite refuseSprite;

    private bool isPress;

    private int NetworkPlayer;

    public GameObject gloryPrefab;

    private GloryView gloryView;

    [SerializeField]
    private GameObject nationalFlagRootGo;

    [SerializeField]
    private ClubLogoView clubLogo;

    [SerializeField]
    private NativeTextSprite clubName;

    [SerializeField]
    private GameObject flag_src;

    private FlagView nationalFlag;

    void Awake()
    {
        gloryView = ((GameObject)Instantiate(gloryPrefab)).GetComponent<GloryView>();
        gloryView.transform.parent = transform;
        gloryView.transform.localPosition = new Vector3(-257, 19.5f, -1);

        // Pressing enlarges the sprite to 1.1 times its size and sets isPress, and releasing
        // undoes both; the two buttons share this one flag.
        acceptSprite.touchableObject.SetDownEvent(() =>
        {
            acceptSprite.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
            isPress = true;
        });
        acceptSprite.touchableObject.SetUpEvent(() =>
        {
            acceptSprite.transform.localScale = Vector3.one;
            isPress = false;
        });
        
        refuseSprite.touchableObject.SetDownEvent(() =>
        {
            refuseSprite.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
            isPress = true;
        });
        refuseSprite.touchableObject.SetUpEvent(() =>
        {
            refuseSprite.transform.localScale = Vector3.one;
            isPress = false;
        });

				// Shrunk to 0.48 of the prefab scale and marked as a lobby head with the effect
				// enabled.
				avatar = ((GameObject)Instantiate(avatar_src)).GetComponent<AvatarView>();
        avatar.transform.parent = transform;
        avatar.transform.localScale = new Vector3(0.48f, 0.48f, 1f);
        avatar.transform.localPosition = new Vector3(-322.5f, 5.5f, -2);
        avatar.isLobbyHead = true;
        avatar.isEffect = true;

        nationalFlag = ((GameObject)Instantiate(flag_src)).GetComponent<FlagView>();
        nationalFlag.transform.parent = transform;
        nationalFlag.transform.localScale = new Vector3(1, 1, 1);
        nationalFlag.transform.localPosition = new Vector3(10, 3.5f, -1);
        nationalFlag.multiSumCircle = true;
    }

    /// <summary>
    /// Forwards a release to both buttons only while one is pressed, so their up handlers restore
    /// the scale and clear isPress.
    /// </summary>
    public void NotifyTouchUp(TouchWrapper click)
    {
        if (isPress)
        {
            acceptSprite.touchableObject.NotifyUp(click);
            refuseSprite.touchableObject.NotifyUp(click);
        }     
    }

    public void Initilize(int a)
    {
        NetworkPlayer = a;
    }

		public FlagView flag
		{ get { return nationalFlag; } }

		public PlayerNameView nameView
		{ get { return title; } }

		public int levelStr
		{
			// A value of 12 shows "LV 12".
			set	{ level.text = "LV " + value; }
		}

		public AvatarView avatarView
		{ get {return avatar; } }



		public void SetAcceptEvent(System.Action a)
		{
			acceptSprite.touchableObject.SetClickEvent(a);
		}

		public void SetRefuseEvent(System.Action a)
		{
			refuseSprite.touchableObject.SetClickEvent(a);
		}

		public int glory
		{
			set	{ gloryView.gloryID = value;	}
		}

		public bool nationalFlagRootGoActive
		{ set {	nationalFlagRootGo.SetActive(value); } }

		public int TheLogo
		{
			set
			{
				clubLogo.LogoID = value;
				// Applies this shader every time a logo ID is set.
				clubLogo.sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			}
		}

		public string TheClubName
		{ set {	clubName.text = value; } }


    public void DestroySelf()
    {
        DestroyImmediate(gameObject);
    }

    /// <summary>
    /// Every row reports the same 800 by 75 size, whatever it contains.
    /// </summary>
    public override Vector2 vectorSize{ get { return new Vector2 (800, 75); } }

}
