using UnityEngine;

/// <summary>
/// Red badge with the number of pending items; it hides itself when there are none.
/// </summary>
public class TipPointView : BaseMonoBehaviour
{
	[SerializeField]
	private NativeTextSprite m_number;

	private int m_tipNumber;

	public int tipNumber
	{
		get
		{
			return m_tipNumber;
		}
		set
		{
			m_tipNumber = value;
			m_number.text = value.ToString();
			gameObject.SetActive(value > 0);
		}
	}
}
