using UnityEngine;

/// <summary>
/// Narrows a label so its text fits a maximum width; a shorter text gets its width back.
/// </summary>
[RequireComponent(typeof(NativeTextSprite))]
public class TextScaleFit : MonoBehaviour
{
	[SerializeField]
	private float m_maxWidth = 100f;

	private float m_unfittedScaleX;
	private float m_fittedScaleX = float.NaN;

	public void Fit()
	{
		NativeTextSprite label = GetComponent<NativeTextSprite>();
		Vector3 scale = transform.localScale;
		// A scale the caller set since the last Fit becomes the width to fit from.
		if (scale.x != m_fittedScaleX)
		{
			m_unfittedScaleX = scale.x;
		}
		float width = label.MeasureWidth(label.text);
		scale.x = m_unfittedScaleX;
		if (width * m_unfittedScaleX > m_maxWidth)
		{
			scale.x = m_maxWidth / width;
		}
		transform.localScale = scale;
		m_fittedScaleX = scale.x;
	}
}
