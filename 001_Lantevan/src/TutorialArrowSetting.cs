using UnityEngine;

/// <summary>
/// Lets Unity save and edit these fields inside other components.
/// </summary>
[System.Serializable]
public class TutorialArrowSetting
{
	public Vector2 arrowPos;
	public Vector3 arrowAngle;
	public Vector3 cameraPos;
	public Vector3 cameraAngle;
	/// <summary>
	/// The arrow bobs between these two local positions.
	/// </summary>
	public Vector3 StartPosition;
	public Vector3 EndPosition;
}
