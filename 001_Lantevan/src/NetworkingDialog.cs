/*
 * Busy indicator that spins a sprite while shown and turns off back navigation. It is kept out of
 * the back controller, and hiding turns back navigation on again only once the tutorial has ended.
 */
using UnityEngine;
using System.Collections;

public class NetworkingDialog : IDialog 
{
	[SerializeField]
	Sprite rotate_sprite;
	[SerializeField]
	RGBARectangle touch_rect;

	void Awake()
	{
		touch_rect.touchableObject.SetDownEvent(() => true);
		touch_rect.meshWrapper.alpha = 0.7f;
		IsRegisterToBackController = false;
	}

	protected override void OnShow ()
	{
		gameObject.SetActive( true );
		StartCoroutine( RoutineLoopRotate() );
		BackController.isEnable = false;
	}

	IEnumerator RoutineLoopRotate()
	{
		while ( true )
		{
			// Turns 180 degrees per second scaled by frame time, which is half a turn each second.
			rotate_sprite.transform.Rotate ( new Vector3(0f, 0f, 180f * Time.deltaTime) );
			yield return 0;
		}
	}
	
	protected override void OnHide ()
	{
		iTween.Stop ( rotate_sprite.gameObject );
		if ( TutorialController.Step == TutorialController.TutorialStep.End )
			BackController.isEnable = true;
	}
}
