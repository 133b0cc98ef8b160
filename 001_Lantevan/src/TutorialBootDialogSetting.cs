/*
 * Plain holder for one public callback; the empty constructor leaves it null.
 */
using System;

public class TutorialBootDialogSetting
{
	public Action m_onTutorialAccept;
	
	public TutorialBootDialogSetting()
	{
	}
}
