/*
 * Shows one avatar sprite with an optional frame and a loading spinner. It loads the image only
 * while the avatar is on screen and clears it when it leaves. SetAvatarID stores the IDs and loads
 * at once if the avatar is already visible; otherwise OnBecameVisible loads it later. Each load
 * callback reapplies the depth-test shader when ShaderMask is on. It then broadcasts the greyscale
 * shader when isGreyScale is set.
 */
using UnityEngine;


[RequireComponent(typeof(Sprite))]
public class AvatarView : BaseMonoBehaviour
{	
	public GameObject avatarFrame;
	
	public GameObject loadingCirclePrefab;

	public bool isGreyScale = false;

	public bool hasFrame = true;

	// Settings callers give the avatar; none changes how it draws.
	public bool IsVip;
	public bool IsScaleable;
	public bool IsRotateable;
	public bool isTouchable;
	public bool IsAvatarActionAble;
	public bool isHead;
	public bool isLobbyHead;
	public bool isPlayer;
	public bool isBattle;
	public bool isEffect;
	public bool bAddShaderOuter;
	public bool showDialog;
	public bool whetherShowNumber;
	public bool whetherShowLv;
	public bool IsShowInfo;
	public bool IsShowShadow;
	public string picturl;
	public string playerName;
	
	private int currentAvatarID = 0;
	
	private int currentUserID = 0;
	
	private string currentUserName;
	
	private AvatarFrameView avatarFrameView;
	
	private LoadingCircle loadingCircleView;
	
	private bool shaderMask = false;
	
	private int currentFrame = 0;
	
	/// <summary>
	/// The frame prefab is created only when hasFrame is set. Setting frame = 0 places it. The
	/// spinner is always created, at z -1, in front of the avatar.
	/// </summary>
	void Awake()
	{
		if(hasFrame)
		{
			avatarFrameView = ((GameObject)Instantiate(avatarFrame)).GetComponent<AvatarFrameView>();
			avatarFrameView.transform.parent = transform;
			avatarFrameView.transform.localScale = new Vector3(1, 1, 1);
			
			this.frame = 0;
		}

		loadingCircleView = ((GameObject)Instantiate(loadingCirclePrefab)).GetComponent<LoadingCircle>();
		loadingCircleView.transform.parent = transform;
		loadingCircleView.transform.localPosition = new Vector3(0, 0, -1);
		loadingCircleView.transform.localScale = new Vector3(1, 1, 1);
	}

	/// <summary>
	/// Turning the mask on switches the sprite, the frame and the spinner immediately. Turning it
	/// off only clears the flag, so later loads stop reapplying the shader.
	/// </summary>
	public bool ShaderMask{
		get{
			return shaderMask;
		}
		set
		{
			if (value)
			{
				if (avatarFrameView != null)
				{
					avatarFrameView.shaderMask = value;
				}
				this.sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
				loadingCircleView.isShadeZGreater = true;
			}
			shaderMask = value;
		}
	}
	
	public void SetAvatarID(int avatarID, int userId, string userName)
	{
		// The cast keeps only the low 8 bits as a signed value. For example, 255 becomes -1, which
		// LoadAvatar treats as a user-ID load, and 300 becomes 44.
		currentAvatarID = (sbyte)avatarID;
		
		currentUserID = userId;
		
		currentUserName = userName;
		
		if (this.renderer.isVisible)
		{
			LoadAvatar();
		}
	}
	
	public int frame
	{
		get{
			return currentFrame;
		}
		set{
			currentFrame = value;
			
			if (avatarFrameView != null)
			{
				avatarFrameView.frame = value;
				// Level 0 puts the frame at the avatar's centre. Any other level raises it 6
				// units.
				if (value == 0)
				{
					avatarFrameView.transform.localPosition = new Vector3(0, 0, -1);
				}
				else
				{
					avatarFrameView.transform.localPosition = new Vector3(0, 0+6, -1);
				}
			}
		}
	}
	
	public void ShowLoadingCircle()
	{
		loadingCircleView.Show();
	}
	
	public void HideLoadingCircle()
	{
		loadingCircleView.Hide();
	}
	
	private void LoadAvatar()
	{
		loadingCircleView.Show();
		// The value -1 loads the user's own picture by user ID and name. Any other ID loads a
		// built-in default avatar.
		if (currentAvatarID == -1)
		{
			AvatarImagesManager.LoadByUserID(currentUserID, currentUserName, (texture)=>{
				
				// The callback can run after the load was started, so the spinner and sprite are
				// checked before use.
				if (loadingCircleView != null)
				{
					loadingCircleView.Hide();
				}
				if (texture == null)
				{
					return;	
				}
				if (sprite == null) {
					return;	
				}
				sprite.SetImageRegion(texture);
				if (shaderMask)
				{
					this.sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
					if (avatarFrameView != null)
					{
						avatarFrameView.shaderMask = true;
					}
				}
				
				if (isGreyScale)
				{
					// The broadcast reaches this object and its children, including the frame.
					// Because it comes after the mask step, greyscale is the last shader set.
					BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
				}
			});
		}
		else
		{
			AvatarImagesManager.LoadDefaultAvatarAsync(currentAvatarID, 
													   (textureRegion) =>
			{
				loadingCircleView.Hide();
				
				if (sprite == null) {
					return;
				}
				sprite.SetImageRegion(textureRegion);
				if (shaderMask)
				{
					this.sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
					if (avatarFrameView != null)
					{
						avatarFrameView.shaderMask = true;
					}
				}
				if (isGreyScale)
				{
					BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
				}
			});
		}
	}
	
	private void UnloadAvatar()
	{
		this.sprite.SetImageRegionToNull();
	}

	/// <summary>
	/// Visibility drives loading: the image is fetched when the avatar appears and cleared when it
	/// goes off screen.
	/// </summary>
	void OnBecameVisible()
	{
		LoadAvatar();
	}
	
	void OnBecameInvisible()
	{
		UnloadAvatar();
	}
	
	public void SetAvatarID(int avatarID)
	{
		// Uses the current profile's user ID, and passes customAvatarVersion as the user-name
		// argument.
		SetAvatarID(avatarID, UserProfile.userID, UserProfile.customAvatarVersion);
	}
	
	public void SetToNull()
	{
		// Resetting to 0 means the next visibility-triggered load fetches default avatar 0.
		currentAvatarID = 0;

		this.sprite.SetImageRegionToNull();
	}
	
	public int avatarID{
		get{ return currentAvatarID; }
	}
	
	public int userId{
		get { return currentUserID; }
		set { currentUserID = value; }
	}
	
	public string userName{
		get { return currentUserName; }
	}


}
