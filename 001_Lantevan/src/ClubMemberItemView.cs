/*
 * A single club member row with an avatar, name, level, glory badge and country flag. Awake
 * creates the avatar and flag children at fixed offsets, while the glory badge is created on first
 * access. The panel fills the row through the setters and finds it again later by clubMemberID.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class ClubMemberItemView : UIContainerItem
{
	[SerializeField]
	private GameObject prefabAvatar;
	private AvatarView avatar;
	[SerializeField]
	private NativeTextSprite gameName;
	[SerializeField]
	private NativeTextSprite level;
	public GameObject prefabGlory;
	private GloryView glory;
	[SerializeField]
	private GameObject prefabFlag;
	private FlagView flagView;

	void Awake()
	{
		// The avatar and flag prefabs are instantiated per row, parented to the row and placed at
		// fixed local offsets.
		avatar = (Instantiate(prefabAvatar) as GameObject).GetComponent<AvatarView>();
		avatar.transform.parent = transform;
		avatar.transform.localScale = new Vector3(0.48f, 0.48f, 1f);
		avatar.transform.localPosition = new Vector3(-83f, 1f, -2f);
		avatar.ShaderMask = true;
		avatar.bAddShaderOuter = true;

		flagView = (Instantiate(prefabFlag) as GameObject).GetComponent<FlagView>();
		flagView.transform.parent = transform;
		flagView.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
		flagView.transform.localPosition = new Vector3(65f, -13f, -1f);
		flagView.multiSumCircle = true;
	}

	public AvatarView GetAvatar
	{
		get { return avatar; }
	}

	/// <summary>
	/// Despite its name, this setter writes the player name, clipped to a width of 200.
	/// </summary>
	public string score
	{
		set { gameName.SetClipTextWithLimitWidth(value, 200f); }
	}

	public int Level
	{
		set { level.text = "LV " + value; }
	}

	public GloryView GetGloryView
	{
		get
		{
			if (glory == null)
			{
				// Created lazily on first access, then reused; its shader is switched to match the
				// list.
				glory = (Instantiate(prefabGlory) as GameObject).GetComponent<GloryView>();
				glory.transform.parent = transform;
				glory.transform.localPosition = new Vector3(20f, -13f, -1f);
				glory.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
				glory.BroadcastMessage("ChangeShaderTo", "Lantevan2D/TransColorZGreater", SendMessageOptions.DontRequireReceiver);
			}
			return glory;
		}
	}

	public FlagView FlagView
	{
		get { return flagView; }
	}

	public override Vector2 vectorSize
	{
		// Fixed 250 by 73 size that the list container uses for every row.
		get { return new Vector2(250f, 73f); }
	}

	public int clubMemberID
	{
		get;
		set;
	}
}
