using UnityEngine;

public class TutorialNitroSetting
{
	/// <summary>
	/// Only x and y are used. The depth is always fixed at -170 by TutorialNitro.Setup.
	/// </summary>
	public Vector2 position;
}
