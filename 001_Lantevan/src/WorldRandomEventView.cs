/*
 * Shows one random event as a marker on the world map: reward icon and count, event name, level
 * and a defeated state. Pressing it enlarges the marker and flags the sibling random panel, so the
 * panel's Show and Hide do nothing while the marker is held. Releasing undoes both, and so does
 * starting a map drag, reported through WorldMapTouch.delegateOnMoveStart. A click runs the
 * caller's handler, lights the circle, and tweens the parent map to bring this marker into view.
 * The tween stays within edge limits built the same way as WorldMapTouch's.
 */
using UnityEngine;
using System;
using Lantevan.JallaBex.Protocol.Common;

public class WorldRandomEventView : BaseMonoBehaviour
{
	private float horizontalBoundary = -427;
	
	private float verticalBoundary = -240;

    public GameObject lightCircle;
    private WorldEventLightCircleView lightCircleView;
    [SerializeField]
    private AvatarView avatar;

    [SerializeField]
    private Sprite rewardIconSprite;

    [SerializeField]
    private TextureRegion diamondsIcon;

    [SerializeField]
    private TextureRegion goldsIcon;

    [SerializeField]
    private TextureRegion glorysIcon;

    [SerializeField]
    private NativeTextSprite rewardNumberText;

    private bool hasRunTouch;

	[SerializeField]
	private GameObject block;

	[SerializeField]
	private NativeTextSprite levelText;

	[SerializeField]
	private NativeTextSprite eventNameText;

	[SerializeField]
	private TouchableObject touchableObject;

    private bool isDefeat;

    void Awake()
    {
		var pos = new Vector3(this.horizontalBoundary, this.verticalBoundary, 0f);
		pos = Camera2D.Instance.FitPosition(pos);
		this.horizontalBoundary = pos.x;
		this.verticalBoundary = pos.y;
        // Creates this view's own light circle from the prefab as a child at a fixed offset.
        lightCircleView = (Instantiate(lightCircle) as GameObject).GetComponent<WorldEventLightCircleView>();
        lightCircleView.transform.parent = this.transform;
		lightCircleView.transform.localPosition = new Vector3(-7.5f, -20f, 1f);
        // OnDestroy removes this handler, so the static event stops calling a destroyed view.
        WorldMapTouch.delegateOnMoveStart += OnMoveStart;
		this.transform.localScale = new Vector3(0.7f, 0.7f, 1f);


		touchableObject.SetDownEvent(() =>
			{
				hasRunTouch = true;
				this.transform.localScale = new Vector3(0.84f, 0.84f, 1f);
				DetectIsFromEvent();
                return false;
			});

		touchableObject.SetUpEvent(() =>
			{
				hasRunTouch = false;
				this.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
				SetIsFromEventBack();
			});

        IsDefeat = false;
    }

    void OnDestroy()
    {
        WorldMapTouch.delegateOnMoveStart -= OnMoveStart;
    }

    /// <summary>
    /// If a map drag starts while this marker is pressed, clears the panel flag, unselects, and
    /// passes the touch to NotifyUp to end the press.
    /// </summary>
    void OnMoveStart(TouchWrapper touchWrapper)
    {
		if (hasRunTouch)
        {
			SetIsFromEventBack();
			WorldMapController.UnSelectEvent();
			touchableObject.NotifyUp(touchWrapper);
        }
    }


	#region Public Interface

    public AvatarView Avatar
    {
        get
        {
            return avatar;
        }
    }

    /// <summary>
    /// The first colour of each pair goes to the gradient top, the second to the bottom. Any other
    /// award type gives a null region and a white gradient.
    /// </summary>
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

	public string EventName
	{
		set
		{
			eventNameText.text = value;
		}
	}

	/// <summary>
	/// Runs the caller's action first, then stops this view's coroutines and moves the map onto the
	/// marker.
	/// </summary>
	public void SetSelectEvent(Action lightEvent)
	{
		touchableObject.SetClickEvent(() =>
			{
				lightEvent();
				this.StopAllCoroutines();
				OnSelect();
			});
    }

    public void HideLightCricle()
    {
        this.lightCircleView.Hide();
    }

	/// <summary>
	/// Target x cancels the marker's scaled offset so it sits at x 0; y places it at 41.5 -
	/// 10·scale. Local (100, 50) at parent scale 0.5 gives x = -50 and y = 41.5 - 5 - 25 = 11.5,
	/// then clamps and tweens over 0.5 s.
	/// </summary>
	void OnSelect()
	{
		this.lightCircleView.Show();
		float x = 0;
		float y = 0;
		x = - this.transform.localPosition.x * this.transform.parent.localScale.x;
		y = 41.5f - 10f * this.transform.parent.localScale.y - this.transform.localPosition.y * this.transform.parent.localScale.y;

		Rectangle rectangle = this.transform.parent.GetComponent<Rectangle>();
		Rect rect = rectangle.worldRect;
		if (x > rect.width / 2 - - horizontalBoundary)
		{
			x = rect.width / 2 - - horizontalBoundary;
		}
		
		if (x < - horizontalBoundary - rect.width / 2)
		{
			x = - horizontalBoundary - rect.width / 2;
		}
		
		if (y > rect.height / 2 - - verticalBoundary)
		{
			y = rect.height / 2 - - verticalBoundary;
		}
		
		if (y < - verticalBoundary - rect.height / 2)
		{
			y = - verticalBoundary - rect.height / 2;
		}

        iTween.MoveTo(this.transform.parent.gameObject, iTween.Hash("islocal", true, "position", new Vector3(x, y, this.transform.parent.localPosition.z), 
            "time", 0.5f));
    }

	/// <summary>
	/// Finds the panel by path from the grandparent on each call; the flag is set only if the panel
	/// is already active.
	/// </summary>
	void DetectIsFromEvent()
	{
		WorldRandomPanelView view = base.transform.parent.parent.Find ("BottomRegionFit/RandomPanel").GetComponent<WorldRandomPanelView> ();
		if (view.gameObject.activeSelf)
		{
			view.IsFromRandomEvent = true;
		} else {
			view.IsFromRandomEvent = false;
		}
	}

	void SetIsFromEventBack()
	{
		WorldRandomPanelView view = base.transform.parent.parent.Find ("BottomRegionFit/RandomPanel").GetComponent<WorldRandomPanelView> ();
		view.IsFromRandomEvent = false;
	}

    /// <summary>
    /// A defeated marker shows the block, hides the reward, ignores touches, and sends
    /// ChangeShaderTo with the greyscale shader to every child that handles it. Clearing it
    /// restores the normal shader; text is white either way.
    /// </summary>
    public bool IsDefeat { 
        get
        {
            return isDefeat;
        }

        set 
        {
            isDefeat = value;
            block.SetActive(value); 
			rewardIconSprite.gameObject.SetActive (!value);
			rewardNumberText.gameObject.SetActive (!value);
			touchableObject.IsTouchEnable = !value;
            if (value)
            {
                BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
                eventNameText.textMesh.Color = Color.white;
                levelText.textMesh.Color = Color.white;
            }

            else{
                BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
                eventNameText.textMesh.Color = Color.white;
                levelText.textMesh.Color = Color.white;
            }
            
        }
    }


    public int LeagueLevel
    {

        set
        {
            this.levelText.text = "LEVEL " + value;
        }

		
    }



	#endregion
}
