/*
 * Switches the page-indicator sprite between its light and dark regions when pageLight is set;
 * there is no getter.
 */
using UnityEngine;

public class PagePoint : BaseMonoBehaviour
{
	public TextureRegion regionPageDark;
	public TextureRegion regionPageLight;

	public bool pageLight
	{
		set
		{
			sprite.SetImageRegion (value ? regionPageLight : regionPageDark);
		}
	}
}
