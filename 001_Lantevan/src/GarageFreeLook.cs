/*
 * Runs an endless camera tour of the garage while the CameraTravel page is open. It listens to
 * page-change and assembly-selected events from the garage controllers. Entering CameraTravel
 * starts FreeLookAnimation. Leaving that page or selecting an assembly calls StopAnimation, which
 * halts both iTween motion and the coroutines. The tour is six fixed 4-second shots, each snapped
 * to a start pose and eased to an end pose by _TransformCamera.
 */
using UnityEngine;
using System.Collections;

public class GarageFreeLook : MonoBehaviour {
	
	void Awake(){
		// Event handlers are added here and removed in OnDestroy, so a destroyed camera is not
		// called by the static delegates.
		GarageController.delegateOnAssemblySelected += OnAssemblySelected;
		GaragePageController.delegateOnPageChange += OnPageChanged;
	}
	
	void OnDestroy(){
		GarageController.delegateOnAssemblySelected -= OnAssemblySelected;
		GaragePageController.delegateOnPageChange -= OnPageChanged;
	}

	void OnAssemblySelected( Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly _ )
    {
		StopAnimation();
	}
	
	void OnPageChanged( GaragePageController.PageType oldPage, GaragePageController.PageType newPage ){
		if( newPage == GaragePageController.PageType.CameraTravel ){
			StartCoroutine( FreeLookAnimation() );
		}
		if( oldPage == GaragePageController.PageType.CameraTravel ){
			StopAnimation();
		}
	}
	
	public void StopAnimation(){
		// Both are needed: stopping the coroutines ends the tour loop, and iTween.Stop cancels any
		// tween still moving or rotating the camera.
		iTween.Stop( gameObject );
		StopAllCoroutines();
	}
	
	/// <summary>
	/// Snaps the camera to a start pose, then tweens position and rotation to the end pose over
	/// time seconds; yields until that time has passed so the tour steps run in order.
	/// </summary>
	IEnumerator _TransformCamera( Vector3 startPosition, Vector3 startAngles, Vector3 endPosition, Vector3 endAngles, float time ) {
		transform.position = startPosition;
		transform.rotation = Quaternion.Euler( startAngles );
		
		iTween.MoveTo( gameObject, endPosition, time );
		// Sends a second MoveTo to the same end position, this one with linear easing.
		iTween.MoveTo( gameObject, iTween.Hash(
			"position", endPosition,
			"time",		time,
			"easetype", iTween.EaseType.linear
		) );
		iTween.RotateTo( gameObject, endAngles, time ); 
		yield return new WaitForSeconds( time );
	}
	
	IEnumerator FreeLookAnimation(){
		BlackFade.FadeColor = new Color( 0, 0, 0, 0 );
		// Sets a transparent black fade colour before the first fade, then waits one second before
		// the first shot.
		BlackFade.FadeIn( 1.0f, 0 );
		
		yield return new WaitForSeconds( 1.0f );
		
		// The loop has no exit. It only ends through StopAnimation or when the object is
		// destroyed.
		while( true ){
			BlackFade.FadeOut( 1.0f, 0 );
			BlackFade.FadeIn( 1.0f, 3 );
			
			camera.fov = 45;
			yield return StartCoroutine( _TransformCamera(
				new Vector3( 0, 1.05f, 3.98f ),
				new Vector3( 6.42f, 180, 0 ),
				new Vector3( 0, 1, 4.0f ),
				new Vector3( 6.42f, 180f, 0 ),
				4
			) );
			
			BlackFade.FadeOut( 1.0f, 0 );
			
			camera.fov = 45;
			BlackFade.FadeIn( 1.0f, 3 );
			yield return StartCoroutine( _TransformCamera(
				new Vector3( -2.15f, 1.2f, 4.0f ),
				new Vector3( 15.8f, 130, 22 ),
				new Vector3( -2.15f, 1.2f, 2.45f ),
				new Vector3( 15.8f, 130, 22 ),
				4
			) );
			
			BlackFade.FadeOut( 1.0f, 0 );
			BlackFade.FadeIn( 1.0f, 3 );
			
			camera.fov = 45;
			
			yield return StartCoroutine( _TransformCamera(
				new Vector3( -0.47f, 1.16f, -3.5f ),
				new Vector3( 9.2f, 1.11f, 0.4f ),
				new Vector3( 0.19f, 1.16f, -3.5f ),
				new Vector3( 9.2f, 1.11f, 0.4f ),
				4
			  ) );
			
			BlackFade.FadeOut( 1.0f, 0 );
			BlackFade.FadeIn( 1.0f, 3 );
			
			camera.fov = 45;
			
			yield return StartCoroutine( _TransformCamera(
				new Vector3( 0.02f, 3, 2.5f ),
				new Vector3( 71, 180, 0 ),
				new Vector3( 0.02f, 3, -0.5f ),
				new Vector3( 71, 180, 0 ),
				4
			  ) );
			
			BlackFade.FadeOut( 1.0f, 0 );
			BlackFade.FadeIn( 1.0f, 3 );
			
			camera.fov = 45;
			
			yield return StartCoroutine( _TransformCamera(
				new Vector3( 1.2f, 0.7f, 3f ),
				new Vector3( 5, 207, 0 ),
				new Vector3( 1.3f, 0.7f, 3.0f ),
				new Vector3( 5, 207f, 0 ),
				4
			  ) );
			
			BlackFade.FadeOut( 1.0f, 0 );
			BlackFade.FadeIn( 1.0f, 3 );
			
			// The last shot uses a 55-degree field of view, while the other shots use 45.
			camera.fov = 55;
			
			yield return StartCoroutine( _TransformCamera(
				new Vector3( 3.1f, 0.2f, 2.6f ),
				new Vector3( -1f, -118f, 355 ),
				new Vector3( 3.3f, 0.2f, 2.6f ),
				new Vector3( -1, -118, 355 ),
				4
			  ) );
		}
	}
}
