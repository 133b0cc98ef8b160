/*
 * One chat message item. Awake builds a glory badge and an avatar from prefabs under rangeBg, and
 * isBlue picks the bubble image. Content sets the text, stretches the bubble vertically to fit,
 * then moves rangeBg and the text relative to the bubble's new height. vectorSize reports that
 * height for the container's layout.
 */
using UnityEngine;

public class CommonChatMessageItemView : UIContainerItem
{
    [SerializeField]
    private TextureRegion leftBg;
    [SerializeField]
    private TextureRegion rightBg;
    [SerializeField]
    private Sprite bgTexture;
    [SerializeField]
    private NativeTextSprite username;
    [SerializeField]
    private NativeTextSprite content;
    [SerializeField]
    private Transform rangeBg;

    [SerializeField]
    private GameObject avatarPrefab;

    private AvatarView avatar;

    public GameObject gloryPrefab;

    GloryView _glory;
    public GloryView Glory
    {
        get
        {
            return _glory;
        }
    }

    private long _chatID;
    public long ChatID
    {
        get
        {
            return _chatID;
        }
        set
        {
            _chatID = value;
        }
    }

    void Awake()
    {
        // Both children are parented to rangeBg, so they move with it when Content repositions
        // that transform.
        _glory = ((GameObject)Instantiate(gloryPrefab)).GetComponent<GloryView>();
        _glory.transform.parent = rangeBg;
        _glory.transform.localPosition = new Vector3(-188, -8.5f, -1);
        _glory.transform.localScale = new Vector3(0.8f, 0.8f, 1);


        avatar = ((GameObject)Instantiate(avatarPrefab)).GetComponent<AvatarView>();
        avatar.transform.parent = rangeBg;
        avatar.transform.localScale = new Vector3(0.38f, 0.38f, 1);
        avatar.transform.localPosition = new Vector3(-230, -8.5f, -1);
        avatar.isHead = true;
        avatar.isPlayer = true;
        avatar.gameObject.AddComponent<TouchableObject>();
        avatar.touchableObject.SetDownEvent(() =>
        {
            Debug.LogError("Down");
        });
    }

    public bool isBlue
    {
        set
        {
            if (value)
            {
                bgTexture.SetImageRegion(leftBg);
                content.textMesh.Color = new Color(190f / 255f, 198f / 255f, 203f / 255f);
            }
            else
            {
                bgTexture.SetImageRegion(rightBg);
                content.textMesh.Color = new Color(190f / 255f, 198f / 255f, 203f / 255f);
            }
        }
    }

    public string Username
    {
        set
        {
            // The name is set through SetTextWithLimitWidth with a 150-unit limit.
            username.SetTextWithLimitWidth(value, 150f);
        }
    }

    public AvatarView Avatar
    {
        get
        {
            return avatar;
        }
    }

    public string Content
    {
        set
        {
            content.text = value;
            content.SetTextWithLimitWidth(value, 500f);
            // The bubble keeps a 0.79 base scale up to 80 units of text height; above that it
            // grows by the extra height over 101. For text 120 high, the scale is 0.79 * 141 /
            // 101, about 1.10.
            float scaleY = 0.79f;
            if (content.textMesh.size.y > 80f)
            {
                scaleY = 0.79f * (101f + content.textMesh.size.y - 80f) / 101f;
            }

            bgTexture.transform.localScale = new Vector3(1f, scaleY, 1f);

            // Reads the bubble height after scaling, so the header and text sit relative to the
            // stretched bubble.
            float y = bgTexture.rectangle.worldRect.height;
            rangeBg.transform.localPosition = new Vector3(0, y / 2 - 20, -1);
            content.transform.localPosition = new Vector3(-145, y / 2 - 10, -1);
        }
    }

    public override Vector2 vectorSize
    {
        get
        {
            // Width is fixed at 560 and height follows the bubble, so Content must be set before
            // the size is read.
            return new Vector2(560, bgTexture.rectangle.worldRect.height);
        }
    }

}
