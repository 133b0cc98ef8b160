/*
 * Shows a 3-2-1 countdown. Each number pops in and out over one second with a sound, and then the
 * object hides itself. StartCount sets the scale to zero before starting the coroutine so the
 * first pop grows from nothing.
 */
using UnityEngine;
using System.Collections;

public class RacingStartCountView : BaseMonoBehaviour 
{
	public TextureRegion imageOne;
	public TextureRegion imageTwo;
	public TextureRegion imageTree;
	public TextureRegion imageGo;
	
	public void Reset()
	{
		gameObject.SetActive(false);
	}
	
	public void StartCount()
	{
		gameObject.SetActive(true);
		transform.localScale = new Vector3(0f, 0f, 1f);
		StartCoroutine(RoutineCount());
	}

	void ScaleSelf()
	{
	   // It grows to full size in 0.5 s, and a second tween delayed by 0.5 s shrinks it back, so
	   // each pop fills the 1 s wait in RoutineCount.
	   iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "islocal", true));
	   iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 1f), "time", 0.5f, "islocal", true, "delay", 0.5f));
	}

	IEnumerator RoutineCount()
	{
		sprite.SetImageRegion(imageTree);
		ScaleSelf();
		AudioController.Play("startCount");
		yield return new WaitForSeconds(1f);
		sprite.SetImageRegion(imageTwo);
		ScaleSelf();
		AudioController.Play("startCount");
		yield return new WaitForSeconds(1f);
		sprite.SetImageRegion(imageOne);
		ScaleSelf();
		AudioController.Play("startCount");
		yield return new WaitForSeconds(1f);

		gameObject.SetActive(false);
	}
	
}
