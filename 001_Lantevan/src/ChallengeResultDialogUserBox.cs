/*
 * Fills one player's row on the race result screen. Awake builds the avatar from a prefab and
 * places it under the avatar anchor. The write-only properties then push the name, plate text,
 * time and win state into the text sprites and into the avatar's shader.
 */
using UnityEngine;

/// <summary>
/// 比赛结果页面，显示用户信息的结果栏
/// </summary>
public class ChallengeResultDialogUserBox : MonoBehaviour
{
	[SerializeField]
	private GameObject _avatarPrefab; //头像预制
	private AvatarView _avatar; //用户头像
	[SerializeField]
	private GameObject _avatarPos; //头像位置

	[SerializeField]
	private NativeTextSprite _txtUserName; //用户名
	[SerializeField]
	private BrandLogoView _brandLogo; //车标
	[SerializeField]
	private NativeTextSprite _txtVINNo; //车牌号
	[SerializeField]
	private NativeTextSprite _txtTime; //耗时

	#region enity members ==========================
	private void Awake()
	{
		// The avatar exists only after Awake, so the avatar getter and isWinner depend on Awake
		// having run first.
		_avatar = (Instantiate(_avatarPrefab) as GameObject).GetComponent<AvatarView>();
        _avatar.transform.parent = _avatarPos.transform;
        _avatar.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
        _avatar.transform.localPosition = new Vector3(-178, 0, -1);
        _avatar.isGreyScale = false;
        _avatar.ShaderMask = true;
	}
	#endregion define enity members

	#region get set member
	public AvatarView avatar
	{
		get { return _avatar; }
	}

	public string userName
	{
		set { _txtUserName.SetClipTextWithLimitWidth(value, 125); }
	}

	public BrandLogoView brandLogo
	{
		get { return _brandLogo; }
	}

	public string strVINNo
	{
		set { _txtVINNo.text = value; }
	}

	public float ResultTime
	{
		// Three decimals plus a unit, so 12.3456 is shown as 12.346 s.
		set { _txtTime.text = (value).ToString("F3") + " s"; }
	}

	public bool isWinner
	{
		set
		{
			if (value)
			{
				_avatar.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                _avatar.isGreyScale = false;
			}
			else
			{
				_avatar.sprite.ChangeShaderTo("DragRacing/GreyScale");
                _avatar.isGreyScale = true;
			}
		}
	}
	#endregion get set
}
