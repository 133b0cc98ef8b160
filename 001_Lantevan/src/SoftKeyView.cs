/*
 * Labels a soft key. Awake finds the Icon and Label children, and Initialize, which needs Awake to
 * have run, sets the icon region and label text and returns the view for chaining.
 */
using UnityEngine;

public class SoftKeyView : BaseMonoBehaviour
{
	private Sprite mIcon;
	private NativeTextSprite mLabel;

	private TextureRegion softKeyGrayRegion;
	private TextureRegion softKeyReadyRegion;

	private void Awake()
	{
		mIcon = this.transform.Find("Icon").GetComponent<Sprite>();
		mLabel = this.transform.Find("Label").GetComponent<NativeTextSprite>();
	}

	public SoftKeyView Initialize(TextureRegion texture, string content)
	{
		this.mIcon.SetImageRegion(texture);
		this.mLabel.text = content.ToString();
		return this;
	}

}
