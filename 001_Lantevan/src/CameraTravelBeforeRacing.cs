using UnityEngine;

/// <summary>
/// Camera fly-in before a watched race: once the race has loaded, the camera sweeps from a wide
/// view to the player's car and then sends OnTravelEnd to its own object.
/// </summary>
public class CameraTravelBeforeRacing : MonoBehaviour
{
	[SerializeField]
	private Vector3 m_startOffset = new Vector3(12f, 6f, -20f);
	[SerializeField]
	private Vector3 m_endOffset = new Vector3(0f, 4f, 0f);
	[SerializeField]
	private float m_travelTime = 3f;

	void Awake()
	{
		RacingLoader.delegateOnLoadFinished += OnLoadFinished;
	}

	void OnDestroy()
	{
		RacingLoader.delegateOnLoadFinished -= OnLoadFinished;
	}

	private void OnLoadFinished(RacingLoader.Context context)
	{
		Transform target = context.myCar.transform;
		transform.position = target.position + m_startOffset;
		transform.LookAt(target);
		iTween.Stop(gameObject);
		iTween.MoveTo(gameObject, iTween.Hash("position", target.position + m_endOffset, "time", m_travelTime,
			"looktarget", target, "easetype", iTween.EaseType.easeInOutQuad,
			"oncompletetarget", gameObject, "oncomplete", "OnTravelEnd"));
	}
}
