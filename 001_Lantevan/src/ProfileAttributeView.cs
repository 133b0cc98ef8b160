/*
 * Shows one profile row made of an icon sprite and a text label. Owners set the icon region, the
 * text (plain or clipped to a width) and the icon position.
 */
using UnityEngine;

public class ProfileAttributeView : MonoBehaviour
{
	[SerializeField]
	private Sprite iconSprite;

	[SerializeField]
	private NativeTextSprite contentText;

	public ProfileAttributeView()
	{
	}

	public TextureRegion icon
	{
		set
		{
			iconSprite.SetImageRegion(value);
		}
	}

	public string content
	{
		set
		{
			contentText.text = value;
		}
	}

	public void SetContentWithWidth(string str, float width)
	{
		contentText.SetClipTextWithLimitWidth(str, width);
	}

	public void SetIconPos(float x, float y)
	{
		((BaseMonoBehaviour)iconSprite).transform.localPosition = new Vector3(x, y, -1f);
	}
}
