/*
 * Draws one leaderboard row. On Awake it creates its glory, avatar and flag views as children. Its
 * write-only properties turn a rank, a trend, times and club data into sprite choices, text,
 * colours and text scale. A list owner sets these properties for each entry, and the fixed
 * vectorSize gives every row the same 854 by 65 size.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class RankingPlayerItem : UIContainerItem
{
    /// <summary>
    /// Prefab for the glory view made in Awake; _glory holds the instance.
    /// </summary>
    public GameObject _gloryPrefab;
    /// <summary>
    /// Textures for ranks 1, 2 and 3, chosen by the rank setter.
    /// </summary>
    public TextureRegion top1;
    public TextureRegion top2;
    public TextureRegion top3;
    
    /// <summary>
    /// Up and down textures chosen by the trend setter.
    /// </summary>
    public TextureRegion upTri;
    public TextureRegion downTri;
    
    public TextureRegion topClub1;

    [SerializeField]
    private GameObject _avatarPrefab;
	private AvatarView _avatar;

    [SerializeField]
    private NativeTextSprite _topSprite;
    [SerializeField]
    private Sprite _triSprite; 
    [SerializeField]
    private Sprite _arrowSprite; 
    [SerializeField]
    private NativeTextSprite _changeSprite; 
    [SerializeField]
    private Sprite _rankTopSprite;
    [SerializeField]
    private NativeTextSprite _topTextSprite; 
    [SerializeField]
    private NativeTextSprite _placeSprite; 
    [SerializeField]
    private ClubLogoView _clubIcon; 
    [SerializeField]
    private NativeTextSprite _clubNameSprite; 

    private GloryView _glory;
    [SerializeField]
    private GameObject _flagPrefab;
    private FlagView _flag;

    [SerializeField]
    private NativeTextSprite _recordSprite;
    [SerializeField]
    private NativeTextSprite _timeSprite;

    [SerializeField]
    private Sprite _arrow;
	void Awake ()
    {	
        // Each child view is parented to this row and given a fixed local position and scale.
        _glory = (Instantiate(_gloryPrefab) as GameObject).GetComponent<GloryView>();
        _glory.transform.parent = transform;
        _glory.transform.localPosition = new Vector3(350,0,-1);
        _glory.transform.localScale = new Vector3(1.5f,1.5f,1);

        // DontRequireReceiver lets children without a ChangeShaderTo method ignore the message
        // instead of logging an error.
        _glory.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);

        _avatar = (Instantiate(_avatarPrefab) as GameObject).GetComponent<AvatarView>();
        _avatar.transform.parent = transform;
        _avatar.transform.localScale = new Vector3(0.45f,0.45f,1);
        _avatar.transform.localPosition = new Vector3(-240,0,-3);
        _avatar.IsVip = true;
        _avatar.showDialog = true;

        _flag = (Instantiate(_flagPrefab) as GameObject).GetComponent<FlagView>();
        _flag.transform.parent = transform;
        _flag.transform.localScale = new Vector3(1,1,1);
        _flag.transform.localPosition = new Vector3(60, 0, -1);
        _flag.SetClip(true);
		// Starts unhighlighted, so the glory view shows and the arrow is hidden.
		isHighLight = false;
    }

    /// <summary>
    /// The arrow and the glory view take turns: true shows only the arrow, false only the glory
    /// view.
    /// </summary>
    public bool isHighLight
    {
        set
        {
            _arrow.gameObject.SetActive(value);
            _glory.gameObject.SetActive(!value);
        }
    }

    public GloryView gloryView
    {
        get{return _glory;}
    }

    public int totalPlay
    {
        set{_placeSprite.text = value.ToString();}
    }

    public string userName
    {
        set{_topSprite.text = value;}
    }

    public FlagView flagView
    {
        get{return _flag;}
    }

    /// <summary>
    /// Values above 1000 show "-"; otherwise the value shows with three decimals and "s". For
    /// example, 12.3456 shows "12.346s", and exactly 1000 still shows "1000.000s".
    /// </summary>
    public float totalTime
    {
        set
        {
            if(value>1000)
            {
                _recordSprite.text = "-";
            }
            else
            {
                _recordSprite.text = value.ToString("F3")+"s";
            }
        }
    }

    /// <summary>
    /// Colours the record text that totalTime writes.
    /// </summary>
    public UnityEngine.Color timeColor
    {
        set
        {
            _recordSprite.textMesh.Color = value;
        }
    }

    /// <summary>
    /// Same format as totalTime, written to the time text.
    /// </summary>
    public float totalDingshiTime
    {
        set
        {
            if(value > 1000)
            {
                _timeSprite.text = "-";
            }
            else
            {
                _timeSprite.text = value.ToString ("F3")+"s";
            }
        }
    }

    /// <summary>
    /// Colours the text that totalDingshiTime writes.
    /// </summary>
    public UnityEngine.Color placeColor
    {
        set
        {
            _timeSprite.textMesh.Color = value;
        }
    }

    /// <summary>
    /// Positive values show the up texture with a green number, and negative ones the down texture
    /// with a red absolute value. Zero hides both and shows the arrow sprite instead.
    /// </summary>
    public int trend
    {
        set
        {
            if(value>0)
            {
                _triSprite.gameObject.SetActive(true);
                _changeSprite.gameObject.SetActive(true);
                _arrowSprite.gameObject.SetActive(false);

                _triSprite.SetImageRegion(upTri);
                _changeSprite.textMesh.Color = Color.green;
                _changeSprite.text = value.ToString();
            }
            else if(value<0)
            {
                _triSprite.gameObject.SetActive(true);
                _changeSprite.gameObject.SetActive(true);
                _arrowSprite.gameObject.SetActive(false);

                _triSprite.SetImageRegion(downTri);
                _changeSprite.textMesh.Color = Color.red;
                _changeSprite.text = (-value).ToString();
            }
            else
            {
                _triSprite.gameObject.SetActive(false);
                _changeSprite.gameObject.SetActive(false);
                _arrowSprite.gameObject.SetActive(true);
            }

            // Text scale steps down as the number grows. Integer division makes 99999 give 9999
            // and scale 0.75, while 100000 gives 10000 and scale 0.6. Any negative trend gives a
            // negative realValue and always takes the 0.75 branch.
            int realValue = value/10;

            if(realValue < 10000)
            {
                _changeSprite.transform.localScale = new Vector3(0.75f,0.75f,1);
                _changeSprite.transform.localPosition = new Vector3 (0,-7.5f,0);
            }
            else if(realValue < 100000)
            {
                _changeSprite.transform.localScale = new Vector3(0.6f,0.6f,1);
                _changeSprite.transform.localPosition = new Vector3 (0,-8.5f,0);
            }
            else if(realValue < 1000000)
            {
                _changeSprite.transform.localScale = new Vector3(0.5f,0.5f,1);
                _changeSprite.transform.localPosition = new Vector3 (0,-9.17f,0);
            }
            else
            {
                _changeSprite.transform.localScale = new Vector3(0.4f,0.4f,1);
                _changeSprite.transform.localPosition = new Vector3 (0,-9.83f,0);
            }
        }
    }

    public AvatarView avatarView
    {
        get{return _avatar;}
    }

    /// <summary>
    /// Shows or hides the club logo and name together; SetClubInfo fills them in.
    /// </summary>
    public bool isClub
    {
        set
        {
            _clubIcon.gameObject.SetActive(value);
            _clubNameSprite.gameObject.SetActive(value);
        }
    }

	public void SetClubInfo(int iconId, string name)
    {
        _clubIcon.LogoID = iconId;
        _clubNameSprite.text = name;
    }

    /// <summary>
    /// Ranks 1 to 3 show a medal texture and hide the number. Other ranks clear the texture and
    /// show the number, scaled like trend, so rank 150 gives 15 and scale 0.85.
    /// </summary>
    public int rank
    {
        set
        {
            if(value == 1)
            {
                _rankTopSprite.SetImageRegion(top1);
                _topTextSprite.gameObject.SetActive(false);
            }
            else if(value == 2)
            {
                _rankTopSprite.SetImageRegion(top2);
                _topTextSprite.gameObject.SetActive(false);
            }
            else if(value == 3)
            {
                _rankTopSprite.SetImageRegion(top3);
                _topTextSprite.gameObject.SetActive(false);
            }
            else
            {
                _rankTopSprite.SetImageRegionToNull();
                _topTextSprite.gameObject.SetActive(true);

                int realValue = value/10;
                
                if(realValue < 10000)
                {
                    _topTextSprite.transform.localScale = new Vector3(0.85f,0.85f,1);
                    _topTextSprite.transform.localPosition = new Vector3 (-1,12.5f,-1);
                }
                else if(realValue < 100000)
                {
                    _topTextSprite.transform.localScale = new Vector3(0.7f,0.7f,1);
                    _topTextSprite.transform.localPosition = new Vector3 (-1,10.5f,-1);
                }
                else if(realValue < 1000000)
                {
                    _topTextSprite.transform.localScale = new Vector3(0.6f,0.6f,1);
                    _topTextSprite.transform.localPosition = new Vector3 (-1,9.17f,-1);
                }
                else
                {
                    _topTextSprite.transform.localScale = new Vector3(0.5f,0.5f,1);
                    _topTextSprite.transform.localPosition = new Vector3 (-1,7.83f,-1);
                }
            }


            // The text is written for every rank, including the top three, whose text object is
            // hidden.
            _topTextSprite.text = value.ToString();
        }
    }
	/// <summary>
	/// Every row reports the same size, whatever its content.
	/// </summary>
	public override Vector2 vectorSize
	{
		get
		{
			return new Vector2(854f, 65f);
		}
	}
}
