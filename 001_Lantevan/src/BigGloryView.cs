using UnityEngine;

/// <summary>
/// Large glory badge of the glory-up dialog: the badge of the new glory level with its stars, and
/// the level number.
/// </summary>
public class BigGloryView : BaseMonoBehaviour
{
	[SerializeField]
	private GloryView m_gloryView;
	[SerializeField]
	private NativeTextSprite m_levelText;

	public int glory
	{
		set
		{
			m_gloryView.gloryID = value;
			m_levelText.text = value.ToString();
		}
	}
}
