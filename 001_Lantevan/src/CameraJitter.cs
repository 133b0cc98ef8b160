using UnityEngine;

/// <summary>
/// Idle shake of the race camera while the engines wait at the line: a small random offset around
/// the camera's rest position each frame.
/// </summary>
public class CameraJitter : MonoBehaviour
{
	[SerializeField]
	private float m_amplitude = 0.01f;

	private bool m_jittering;
	private Vector3 m_restPosition;

	public void StartJitter()
	{
		if (m_jittering)
		{
			return;
		}
		m_restPosition = transform.localPosition;
		m_jittering = true;
	}

	public void StopJitter()
	{
		if (!m_jittering)
		{
			return;
		}
		m_jittering = false;
		transform.localPosition = m_restPosition;
	}

	/// <summary>
	/// Stops without moving the camera back, for a camera its owner has just placed anew.
	/// </summary>
	public void Reset()
	{
		m_jittering = false;
	}

	void LateUpdate()
	{
		if (m_jittering)
		{
			transform.localPosition = m_restPosition + Random.insideUnitSphere * m_amplitude;
		}
	}
}
