/*
 * One 200 by 200 logo-picker entry whose sprite image follows its LogoID.
 */
using UnityEngine;

public class ClubLogoPickerItemView : UIContainerItem
{
	private int _iLogoID;
	
	public int LogoID
	{
		get
		{
			return _iLogoID;
		}
		set
		{
			_iLogoID = value;
			// ID 3, for example, loads the region named "clubLogo_3".
			gameObject.GetComponent<Sprite>().SetImageRegion(ClubAssetManager.LoadLogo("clubLogo_" + value));
		}
	}
	
	public override Vector2 vectorSize
	{
		get
		{
			return new Vector2(200, 200);
		}
	}
}
