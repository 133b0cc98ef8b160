using UnityEngine;

/// <summary>
/// Download progress bar: the fill grows from the left with progress, and the label shows the
/// whole percent.
/// </summary>
public class DownloadBar : MonoBehaviour
{
	[SerializeField]
	private Transform m_fill;
	[SerializeField]
	private NativeTextSprite m_percent;
	[SerializeField]
	private NativeTextSprite m_size;

	private float m_progress;

	/// <summary>
	/// From 0 to 1; values outside are clamped.
	/// </summary>
	public float progress
	{
		get
		{
			return m_progress;
		}
		set
		{
			m_progress = Mathf.Clamp01(value);
			Vector3 scale = m_fill.localScale;
			m_fill.localScale = new Vector3(m_progress, scale.y, scale.z);
			m_percent.text = (int)(m_progress * 100) + "%";
		}
	}

	/// <summary>
	/// Megabytes arrived out of the whole download, for example "12.5/40MB".
	/// </summary>
	public void SetLoadingSize(float loadedMb, int totalMb)
	{
		m_size.text = loadedMb.ToString("0.0") + "/" + totalMb + "MB";
	}
}
