/*
 * Lets a caller bind any action to the edit button's click.
 */
using System;
using UnityEngine;

public class ClubLeaderController : MonoBehaviour
{
	[SerializeField] private Sprite _editButton;

	public void SetEditEvent (Action a)
	{
		_editButton.touchableObject.SetClickEvent(a);
	}
}
