/*
 * Holds a Vector2 value and an exit callback, left zero and null by default.
 */
using System;
using UnityEngine;

public class TutorialBootStrapSetting
{
	public Vector2 m_strapType;

	public Action m_onExitTutorial;

	public TutorialBootStrapSetting()
	{
	}
}
