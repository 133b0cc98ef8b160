/*
 * Position, size and intensity passed to TutorialHighLight.Setup; intensity defaults to 1.
 */
using UnityEngine;

public class TutorialHighLightSetting
{
	public Vector2 position;

	public Vector2 size;

	public float intensity = 1f;
}
