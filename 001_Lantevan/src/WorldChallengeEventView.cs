/*
 * Shows one challenge event as a tappable icon with an avatar, a badge count and a pulsing light
 * circle. Awake builds the light circle and hooks touch handlers. These grow the icon while it is
 * pressed and flag the sibling challenge panel so it holds still, and a map drag cancels the
 * press. The owner fills text and counts through setters and calls Show to pop the icon in. It
 * registers a click action with SetSelectEvent, which then slides the parent so this event moves
 * toward the middle. The isSelect setter greys and locks the view.
 */
using UnityEngine;
using System.Collections;
using Lantevan.Jallabex.Protocol.Race;

public class WorldChallengeEventView : BaseMonoBehaviour 
{
	public GameObject PrefabLightCircle;

	[SerializeField]
	private GameObject prefabAvatarView;

	[SerializeField]
	private GameObject bgForAvatar;

	private AvatarView avatarView;

	[SerializeField]
	private Sprite sprite_Icon;

	public TextureRegion IconWorld;

	public TextureRegion IconFriend;

	[SerializeField]
	private Sprite icon_Bg;

	[SerializeField]
	private NativeTextSprite text_Num;

	[SerializeField]
	private Sprite icon_NoticeCache;

	[SerializeField]
	private NativeTextSprite text_Name;

	private WorldEventLightCircleView lightCircleView;

	private bool isDown = false;

	[SerializeField]
	private GameObject mask;

	[SerializeField]
	private NativeTextSprite text_PlayedInfo;

	[SerializeField]
	private NativeTextSprite text_EventName;

	[SerializeField]
	private TouchableObject bgTouch;

	private int num_Share = 0;
	private int num_Newbie = 0;

	private bool selected;

	//局部变量： 坐标偏移量
	private float fixX = -427f ;
	private float fixY = -240f ;

	void Awake()
	{
		// Converts the design-space clamp offset through Camera2D once and overwrites fixX and
		// fixY, so OnSelect's bounds use the fitted values.
		Vector3 pos = new Vector3(fixX,fixY,0f);
		pos = Camera2D.Instance.FitPosition(pos);
		fixX = pos.x;
		fixY = pos.y;
		
		// The light circle is a child placed just below the icon; later Show and Hide calls on it
		// drive the glow.
		lightCircleView = (Instantiate(PrefabLightCircle) as GameObject).GetComponent<WorldEventLightCircleView>();
		lightCircleView.transform.parent = transform;
		lightCircleView.transform.localPosition = new Vector3(-7.5f, -20f, 1f);

		WorldMapTouch.delegateOnMoveStart += OnMoveStart;
		
		transform.localScale = new Vector3(0.7f,0.7f,1f);

		// While pressed, the icon grows to 0.84 (1.2 times the resting 0.7). The panel is flagged
		// only if it is currently active, and the flag makes its show and hide slides skip during
		// the press.
		bgTouch.SetDownEvent (() => { 

			isDown = true; 
			transform.localScale = new Vector3(0.84f,0.84f,1f);
			DetectIsFromEvent(); 
			return false;
		});
		
		// Release restores the resting scale and clears the panel flag.
		bgTouch.SetUpEvent (() => { 
			isDown = false; 
			transform.localScale = new Vector3(0.7f,0.7f,1f);
			SetIsFromEventBack();
		});

		// Runs the isSelect setter once at start, which also creates the avatar view, hides the
		// mask and enables touch.
		isSelect = false;
	}

	void OnDestroy()
	{
		// Removes the handler added in Awake so the drag event no longer calls into this destroyed
		// view.
		WorldMapTouch.delegateOnMoveStart -= OnMoveStart;
	}

	void OnMoveStart(TouchWrapper touch)
	{
		// A drag that starts during a press cancels it: the panel flag is cleared, the map
		// selection is dropped and bgTouch receives an up for this touch.
		if (isDown)
		{
			SetIsFromEventBack();
			WorldMapController.UnSelectEvent();
			bgTouch.NotifyUp(touch);
		}
	}

	public AvatarView _AvatarView
	{
		get
		{
			// Created on first access under bgForAvatar, then reused.
			if (avatarView == null)
			{
				avatarView = (Instantiate(prefabAvatarView) as GameObject).GetComponent<AvatarView>();
				avatarView.transform.parent = bgForAvatar.transform;
				avatarView.transform.localScale = new Vector3(0.27f,0.27f,1f);
				avatarView.transform.localPosition = new Vector3(112.5f,15f,-1f);
				avatarView.isBattle = false;
				avatarView.IsAvatarActionAble = true;
			}
			
			return avatarView;
		}
	}

    public int Num_Share
    {
        set
        {
			num_Share = value;
			// The badge background stays visible while either count is positive.
			icon_Bg.gameObject.SetActive(num_Share > 0 || num_Newbie > 0);
			if (value > 0)
            {
                text_Num.gameObject.SetActive(true);
                icon_NoticeCache.gameObject.SetActive(false);
            }
            else
            {
                text_Num.gameObject.SetActive(false);
            }
            // Counts above 9 display as "9+", e.g. 12 gives "9+" and 5 gives "5".
            text_Num.text =  value > 9 ? "9+" : value.ToString();
        }
    }

	public int Num_Newbie
	{
		set
		{
			num_Newbie = value;
			icon_Bg.gameObject.SetActive(num_Share > 0 || num_Newbie > 0);
			// The notice icon appears only when there are newbie entries and no share count. Only
			// this setter turns it on, so dropping Num_Share to 0 afterwards leaves it hidden
			// until Num_Newbie is set again.
			if (value > 0)
			{
				if (num_Share > 0)
				{
					icon_NoticeCache.gameObject.SetActive(false);
				}
				else
				{
					icon_NoticeCache.gameObject.SetActive(true);
				}
			}
			else
			{
				icon_NoticeCache.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 是否是Icon 图
	/// </summary>
	public bool IsWorldAndFriend
	{
		set
		{
            if (value)
            {
                sprite_Icon.SetImageRegion(IconWorld);
            }
            else
            {
                sprite_Icon.SetImageRegion(IconFriend);
            }
		}
	}

	public string EventDescription
	{
		set
		{
			text_Name.text = value;
		}
	}

	public string EventTimesInfo
	{
		set
		{
			text_PlayedInfo.text = value;
		}
	}

	public void SetSelectEvent(System.Action a)
	{
		System.Action action = a;

		// Replaces any earlier click handler. The caller's action runs first. StopAllCoroutines
		// then cancels a pending ShowLightCircle so its timed Hide does not cut off the glow that
		// OnSelect starts.
		bgTouch.SetClickEvent(() =>
            {
				action();

				StopAllCoroutines();
				OnSelect();

			});
	}

	//隐藏光圈
	public void HideLightCricle()
	{
		lightCircleView.Hide();
	}

	private void OnSelect()
	{
		lightCircleView.Show();

			float x = 0f;
			float y = 0f;
			// x and y are parent offsets that move this icon toward the parent's origin, scaled by
			// the parent's scale. Each is then clamped by half the background's world size less
			// the fitted offset, e.g. width 1200 and fixX -427 bound x to [-173, 173].
			x = -transform.localPosition.x * transform.parent.localScale.x;
			y = 41.5f - 10f * transform.parent.localScale.y - transform.localPosition.y * transform.parent.localScale.y;
			Rectangle bg = transform.parent.GetComponent<Rectangle>();
			Rect rect = bg.worldRect;

			if (x > rect.width / 2f - -fixX)
			{
				x = rect.width / 2f - -fixX;
			}

			if (x < -fixX - rect.width / 2f)
			{
				x = -fixX - rect.width / 2f;
			}

			if (y > rect.height / 2f - -fixY)
			{
				y = rect.height / 2f - -fixY;
			}

			if (y < -fixY - rect.height / 2f)
			{
				y = -fixY - rect.height / 2f;
			}


			// The parent slides to the clamped offset over 0.5 s, keeping its z.
			iTween.MoveTo(transform.parent.gameObject,iTween.Hash("islocal",true,"position",new Vector3(x,y,transform.parent.localPosition.z),"time",0.5F));
	

		// Selecting hides the badge background.
		icon_Bg.gameObject.SetActive(false);
	}

	private void DetectIsFromEvent()
	{
		// Expects the panel at this path under the grandparent; a missing object throws here.
		WorldChallengePanelView panel = transform.parent.parent.Find("BottomRegionFit/ChallengePanel").GetComponent<WorldChallengePanelView>();
		if (panel.gameObject.activeSelf == true)
		{
			panel.IsOnEvent = true;
		}
		else
		{
			panel.IsOnEvent = false;
		}
	}

	private void SetIsFromEventBack()
	{
		WorldChallengePanelView panel = transform.parent.parent.Find("BottomRegionFit/ChallengePanel").GetComponent<WorldChallengePanelView>();
		panel.IsOnEvent = false;
	}

	//======================以上稳定==============================

	/// <summary>
	/// 显示
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="delay">Delay.</param>
	public void Show(Vector3 pos,float delay)
	{
		//设置位置
		transform.localPosition = pos ;
		
		// Starts from zero scale and springs to the resting 0.7 over 1.5 s after the given delay.
		transform.localScale = new Vector3(0f,0f,1f);
		iTween.ScaleTo(gameObject,iTween.Hash("delay",delay ,"scale",new Vector3(0.7f,0.7f,1f),"islocal",true,"time",1.5f,"easetype",iTween.EaseType.easeOutElastic));

		// Selected events skip the attention pulse, and so do events with no share or newbie
		// count.
		if (!isSelect)
		{
			if (num_Share > 0 || num_Newbie > 0)
			{
				StartCoroutine(ShowLightCircle(delay));
			}
		}
	}

	/// <summary>
	/// 显示灯光
	/// </summary>
	/// <param name="delay">Delay.</param>
	private IEnumerator ShowLightCircle(float delay)
	{
		// Pure-planet mode makes the circles red. With delay 1, rings start spawning at 1.5 s and
		// stop spawning at 3.5 s, while rings already out finish their own growth.
		lightCircleView.IsPurePlanet = true;
		yield return new WaitForSeconds(delay+0.5f);
		lightCircleView.Show();
		yield return new WaitForSeconds(2f);
		lightCircleView.Hide();
	}

	/// <summary>
	/// 是否主动选择任务
	/// </summary>
	public bool isSelect
	{
		get
		{
			return selected;
		}

		set
		{
			selected = value;
            // The mask covers the view and touch is off while selected.
            mask.SetActive(value);

			//避免乱点
			bgTouch.IsTouchEnable = !value;

			if (value)
			{
				_AvatarView.isGreyScale = true;
				// This object and its children that handle ChangeShaderTo switch to the grey-scale
				// shader; objects without the handler raise no error.
				BroadcastMessage("ChangeShaderTo","DragRacing/GreyScale",SendMessageOptions.DontRequireReceiver);

				text_EventName.textMesh.Color = Color.white;
				text_PlayedInfo.textMesh.Color = Color.white;
			}
			else
			{
				_AvatarView.isGreyScale = false;
				BroadcastMessage("ChangeShaderTo","Lantevan2D/UnlitTransparentVertexColor",SendMessageOptions.DontRequireReceiver);

				text_EventName.textMesh.Color = Color.white;
				text_PlayedInfo.textMesh.Color = Color.white;
			}
		}
	}

	public int NumLevel
	{
		set
		{
			// e.g. 5 shows "LEVEL 5". EventName writes the same text, so whichever is set last is
			// shown.
			text_EventName.text = "LEVEL " + value;
		}
	}

	public string EventName
	{
		set
		{
			text_EventName.text = value;
		}
	}
}
