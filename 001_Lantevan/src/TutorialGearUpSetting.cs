/*
 * Carries the 2D position that TutorialGearUp.Setup places its sprite at.
 */
using UnityEngine;

public class TutorialGearUpSetting
{
	public Vector2 position;
}
