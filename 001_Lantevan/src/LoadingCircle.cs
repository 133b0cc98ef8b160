using UnityEngine;
using System.Collections;

/// <summary>
/// Spinner shown while an image or answer loads; it turns only while shown.
/// </summary>
[RequireComponent(typeof(Sprite))]
public class LoadingCircle : BaseMonoBehaviour
{
	[SerializeField]
	private float m_degreesPerSecond = 360f;

	public void Show()
	{
		gameObject.SetActive(true);
		// Deactivating in Hide stops this coroutine, so each Show runs exactly one.
		StopAllCoroutines();
		StartCoroutine(RoutineLoopRotate());
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Inside a clipped list the spinner draws with the z-test shader, as the avatar under it does.
	/// </summary>
	public bool isShadeZGreater
	{
		set
		{
			if (value)
			{
				sprite.ChangeShaderTo("Lantevan2D/TransColorZGreater");
			}
		}
	}

	IEnumerator RoutineLoopRotate()
	{
		while (true)
		{
			transform.Rotate(new Vector3(0, 0, -m_degreesPerSecond * Time.deltaTime));
			yield return 0;
		}
	}
}
