/*
 * One row of the guild ranking list. Awake finds the row's child sprites and text by path and
 * blanks the background. Setters for rank, rank change, name, members, trophies and nation logo
 * each update their display. Touch down and up are tracked so the panel can release a pressed row
 * when the list starts scrolling. Selection raises an event and highlights the row only if it is
 * the player's own guild.
 */
using UnityEngine;

public class GuildRankingItemView : UIContainerItem
{	
	/// <summary>
	/// Fields without SerializeField are filled in Awake from fixed child paths, so renaming prefab
	/// children breaks them.
	/// </summary>
	private TouchableObject			guildRankTouchableObject;
	
	private Sprite					guildRankBackground;
	
	private Sprite					guildRankMedal;
	
	[SerializeField]
	private NativeTextSprite		guildRank;

	[SerializeField]
	private Sprite					guildLogo;
	
	private NativeTextSprite		guildRankChange;
	
	private Sprite					guildRankRise;
	private Sprite					guildRankEqual;
	
	private Sprite					guildPortrait;
	
	private NativeTextSprite		guildName;

	private NativeTextSprite		guildMember;
	
	private int						guildMemberCurrent;
	
	private int						guildMemberMax;
	
	private NativeTextSprite		guildRankCup;

	public TextureRegion			bgDisplay;
	public TextureRegion			medalGold;
	public TextureRegion			medalSilver;
	public TextureRegion			medalBronze;
	public TextureRegion			iconFramePlayer;
	public TextureRegion			arrowUp;
	public TextureRegion			arrowDown;

	private int						currentRank;

	private int						rankChange;
	
	private TextureRegion			currentNatLogo;
	
	private string					currentGuildName;
	
	private int						currentRankCup;
	
	/// <summary>
	/// Stays -1 until ClubID is set, so an unset row cannot match the player's guild.
	/// </summary>
	private int						currentGuildID = -1;
	
	private bool					currentIsSelected = false;
	
	/// <summary>
	/// Backs the public event. Only Selected invokes it.
	/// </summary>
	private System.Action<GuildRankingItemView>				onItemSelected;
	
	public event System.Action<GuildRankingItemView> delegateOnItemSelected
	{
		add { onItemSelected += value; }
		remove { onItemSelected -= value; }
	}
	
	private bool					isTouching = false;
	
	// Awake
	void Awake()
	{
		guildRankTouchableObject = GetComponent<TouchableObject>();
		
		guildRankBackground = GetComponent<Sprite>();
		guildRankMedal = transform.Find("Ranking").GetComponent<Sprite>();
		
		guildRankRise = transform.Find("Arrow").GetComponent<Sprite>();
		guildRankEqual = transform.Find("Equal").GetComponent<Sprite>();
		guildRankChange = transform.Find("Arrow/Value").GetComponent<NativeTextSprite>();
		
		guildPortrait = transform.Find("GuildIcon").GetComponent<Sprite>();
		
		guildName = transform.Find("GuildName").GetComponent<NativeTextSprite>();
		guildMember = transform.Find("Member/Value").GetComponent<NativeTextSprite>();
		
		guildRankCup = transform.Find("RankCup/Value").GetComponent<NativeTextSprite>();

		// The background starts blank at 737x61. Only the player's own guild later gets a visible
		// background.
		guildRankBackground.SetImageRegionToNull ();
		guildRankBackground.rectangle.size = new Vector2(737,61);
		
		guildRankTouchableObject.SetDownEvent(() => {
			isTouching = true;
		});
		
		guildRankTouchableObject.SetUpEvent(() => {
			isTouching = false;
		});
	}
	
	public void SetClickEvent(System.Action clickEvent)
	{
		// The caller's action runs first, then the row selects itself.
		guildRankTouchableObject.SetClickEvent(()=>{
			if(clickEvent!=null)
				clickEvent();
			Selected();
		});
	}
	
	/// <summary>
	/// Raises the event for the panel, whose handler calls SelectedAgain on this row. Both paths
	/// apply the highlight only when the player has joined a club and the IDs match.
	/// </summary>
	public void Selected()
	{
		currentIsSelected = true;
		
		if (onItemSelected != null)
			onItemSelected(this);

		if(ClubController.IsJoinedClub && ClubID == ClubController.ClubInfo.UserGuildData.GuildID) {
			this.guildRankBackground.SetImageRegion(bgDisplay);
			this.guildRankBackground.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			this.guildRankBackground.rectangle.size = new Vector2(737,61);
		}

	}
	
	/// <summary>
	/// Same as Selected but without raising the event, so the panel can mark a row without
	/// re-entering its own handler.
	/// </summary>
	public void SelectedAgain()
	{
		currentIsSelected = true;
		if(ClubController.IsJoinedClub && ClubID == ClubController.ClubInfo.UserGuildData.GuildID) {
			this.guildRankBackground.SetImageRegion(bgDisplay);
			this.guildRankBackground.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			this.guildRankBackground.rectangle.size = new Vector2(737,61);
		}
	}
	
	public void UnSelected()
	{
		// Only the flag is cleared; the background is left as it is.
		if(currentIsSelected)
			currentIsSelected = false;
	}
	
	public void NotifyTouchUp(TouchWrapper touch)
	{
		// Forwards the release only if the press started on this row.
		if (isTouching)
			guildRankTouchableObject.NotifyUp(touch);
	}
	
	public int nationID
	{
		set{
			// A negative ID clears the logo; otherwise the logo named "clubLogo_" plus the ID is
			// loaded, for example "clubLogo_5". The shader is set in both cases.
			if (value < 0)
				guildLogo.SetImageRegionToNull();
			else
				guildLogo.SetImageRegion(ClubAssetManager.LoadLogo("clubLogo_" + value));
			guildLogo.ChangeShaderTo("Lantevan2D/TransColorZGreater");
		}
	}
	
	public int rank
	{
		get{
			return currentRank;
		}
		set{
			currentRank = value;
			guildRank.text = value + "";
	
			// Ranks 1 to 3 show a medal and hide the number.
			if (value == 1)
			{
				guildRankMedal.SetImageRegion(medalGold);
				guildRank.gameObject.SetActive(false);
			}
			else if (value == 2)
			{
				guildRankMedal.SetImageRegion(medalSilver);
				guildRank.gameObject.SetActive(false);
			}
			else if(value == 3)
			{
				guildRankMedal.SetImageRegion(medalBronze);
				guildRank.gameObject.SetActive(false);
			}
			else
			{
				guildRankMedal.SetImageRegionToNull();
				guildRank.gameObject.SetActive(true);
				
				// The scale tier comes from value/10. For example, rank 57 gives 5, which is in
				// the 0.85 tier, and rank 150000 gives 15000, which is in the 0.7 tier.
				int digits = value/10;
				if(digits < 10000)
				{
					guildRank.transform.localScale = new Vector3(0.85f, 0.85f, 1); //hard code
					guildRank.transform.localPosition = new Vector3(-1f, 12.5f, -1);
				}
				else if(digits < 100000)
				{
					guildRank.transform.localScale = new Vector3(0.7f, 0.7f, 1);
					guildRank.transform.localPosition = new Vector3(-1f, 10.5f, -1);
				}
				else if(digits < 1000000)
				{
					guildRank.transform.localScale = new Vector3(0.6f, 0.6f, 1);
					guildRank.transform.localPosition = new Vector3(-1f, 9.17f, -1);
				}
				else 
				{
					guildRank.transform.localScale = new Vector3(0.5f, 0.5f, 1);
					guildRank.transform.localPosition = new Vector3(-1f, 7.83f, -1);
				}

			}
		}
	}

	public int changeRank
	{		
		get{
			return rankChange;
		}
		set{
			rankChange = value;
			// A rise shows a green up arrow. A fall shows a red down arrow with the magnitude, so
			// -12 shows "12". Zero shows the equal sign and "0".
			if (value > 0)
			{
				guildRankRise.gameObject.SetActive(true);
				guildRankEqual.gameObject.SetActive(false);
				
				guildRankRise.SetImageRegion(arrowUp);
				guildRankChange.textMesh.Color = Color.green;
				guildRankChange.text = value + "";
			}
			else if(value < 0)
			{
				guildRankRise.gameObject.SetActive(true);
				guildRankEqual.gameObject.SetActive(false);
				
				guildRankRise.SetImageRegion(arrowDown);
				
				guildRankChange.textMesh.Color = Color.red;
				guildRankChange.text = -value + "";

			}
			else
			{
				guildRankRise.gameObject.SetActive(false);
				guildRankEqual.gameObject.SetActive(true);
				
				guildRankChange.text = 0 + "";
			}
			
			// Same tiers as rank. For example, 250000 gives 25000, which takes the 0.6 scale.
			int digits = value/10;
			if(digits < 10000)
			{
				guildRankChange.transform.localScale = new Vector3(.75f, .75f, 1);
				guildRankChange.transform.localPosition = new Vector3(0f, -7.5f, 0);
			}
			else if(digits < 100000)
			{
				guildRankChange.transform.localScale = new Vector3(.6f, .6f, 1);
				guildRankChange.transform.localPosition = new Vector3(0f, -8.5f, 0);
			}
			else if(digits < 1000000)
			{
				guildRankChange.transform.localScale = new Vector3(.5f, .5f, 1);
				guildRankChange.transform.localPosition = new Vector3(0f, -9.17f, 0);
			}
			else 
			{
				guildRankChange.transform.localScale = new Vector3(.4f, .4f, 1);
				guildRankChange.transform.localPosition = new Vector3(0f, -9.83f, 0);
			}
		}
	}
	
	/// <summary>
	/// Stores the region and shows it on the GuildIcon sprite.
	/// </summary>
	public TextureRegion pilotIcon{
		get {
			return currentNatLogo;
		}
		set {
			currentNatLogo = value;
			guildPortrait.SetImageRegion(value);
		}
	}
	
	public string clubName{
		get {
			return currentGuildName;
		}
		set {
			currentGuildName = value;
			guildName.text = value;
		}
	}
	
	public int ClubID {
		get {
			return currentGuildID;
		}
		set {
			currentGuildID = value;
		}
	}
	
	public int memberCurrent{
		get {
			return guildMemberCurrent;
		}
		set {
			guildMemberCurrent = value;
			// Both member setters rebuild the "current/max" text, for example "12/30", so either
			// can be set first.
			LayoutMember();
		}
	}
	
	public int memberMax{
		get {
			return guildMemberMax;
		}
		set {
			guildMemberMax = value;
			LayoutMember();
		}
	}
	
	public int rankCup{
		get {
			return currentRankCup;
		}
		set {
			currentRankCup = value;
			guildRankCup.text = value + "";
		}
	}
	
	private void LayoutMember()
	{
		guildMember.text = guildMemberCurrent + "/" + guildMemberMax;
	}
	
	public void DestroySelf()
	{		
		// Removes the row at once instead of at the end of the frame.
		DestroyImmediate(this.gameObject);
	}

	public override Vector2 vectorSize
	{
		get{
			// The container spaces rows by this fixed 800x61 size, not by the 737-wide background.
			return new Vector2(800, 61);
		}
	}
}
