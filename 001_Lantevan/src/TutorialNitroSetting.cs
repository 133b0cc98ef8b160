using UnityEngine;

/// <summary>
/// Where the nitro hint appears, in 2D screen units; TutorialNitro sets the depth itself.
/// </summary>
[System.Serializable]
public class TutorialNitroSetting
{
	public Vector2 position;
}
