/*
 * Wires the back button so that tapping it leaves the club through ClubController.ExitClub.
 */
using UnityEngine;

public class ClubMemberController : MonoBehaviour
{
	[SerializeField]
	private Sprite backButton;

	void Awake()
	{
		backButton.touchableObject.SetClickEvent(() =>
		                                         {
			ClubController.ExitClub();
		});
	}
}
