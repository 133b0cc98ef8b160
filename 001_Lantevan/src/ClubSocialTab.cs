using UnityEngine;

/// <summary>
/// Swaps the tab's image and sets its label white when selected or gray when not.
/// </summary>
public class ClubSocialTab : BaseMonoBehaviour
{	
	[SerializeField]
	private TextureRegion selectedImg;
	
	[SerializeField]
	private TextureRegion unselectedImg;
	
	[SerializeField]
	private NativeTextSprite tabNameText;
	
	public void Selected()
	{
		this.sprite.SetImageRegion(selectedImg);
		tabNameText.textMesh.Color = Color.white;
	}
	
	public void Unselected()
	{
		this.sprite.SetImageRegion(unselectedImg);
		tabNameText.textMesh.Color = Color.gray;
	}
}
