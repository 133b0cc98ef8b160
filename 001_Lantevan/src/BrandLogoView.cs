using UnityEngine;

/// <summary>
/// Car maker's logo, loaded from the logo bundle by the brand's name.
/// </summary>
[RequireComponent(typeof(Sprite))]
public class BrandLogoView : BaseMonoBehaviour
{
	private string m_brandName;

	public string brandName
	{
		get
		{
			return m_brandName;
		}
		set
		{
			m_brandName = value;
			if (string.IsNullOrEmpty(value))
			{
				sprite.SetImageRegionToNull();
				return;
			}
			sprite.SetImageRegion(LogoAssetManager.LoadImage(value));
		}
	}
}
