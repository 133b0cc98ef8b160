/*
 * Singleton orthographic camera that fits a designed resolution to the screen and refits whenever
 * the resolution changes; after Update, it also pumps TouchManager events once per frame.
 */
using UnityEngine;

[RequireComponent (typeof (Camera))]
public class Camera2D : SingletonMonoBehaviour<Camera2D>
{
	public enum FitType
	{
		Crop,
		Scale
	}
	
	public FitType fitType = FitType.Scale;
	public int designedHeight;
	public int designedWidth;
	private Vector2 _lastResolution;
	
	void Awake ()
	{
		// This runs before the singleton check so that components on this object can prepare
		// first; no receiver is required.
		SendMessage ("BeforeCamera2DAwake", SendMessageOptions.DontRequireReceiver);
		CheckSingleton ();
		fitType = FitType.Crop;
		DoFit ();
	}
	
	public Vector3 FitPosition (Vector3 src)
	{
		if (fitType == FitType.Scale) {
			return src;
		}
		// Ratio of the designed aspect to the screen aspect; at 1024x768 with 854x480 it is about
		// 1.779 / 1.333 = 1.334, so y 10 becomes about 13.34.
		float rate = designedHeight * 1F / designedWidth / (Screen.width * 1F / Screen.height);
		if (rate > 1) {
			src.y = src.y * rate;
		} else {
			src.y = src.y * rate;
		}
		return src;
	}
	
	public void DoFit ()
	{
		if (fitType == FitType.Crop) {
			// Crop keeps camera.aspect equal to the screen's; at 1024x768 the first branch gives
			// height 854*768/1024 = 640.5, orthographicSize 320.25 and aspect 854/640.5 = 1.333,
			// while at 2000x1000 the second branch gives width 960 and aspect 2.
			if (((Screen.width * 1F) / Screen.height) < ((float)designedHeight) / designedWidth) {
				float realDesignedHeight = designedHeight * Screen.height * 1F / Screen.width;
				camera.orthographicSize = realDesignedHeight / 2;
				camera.aspect = designedHeight / realDesignedHeight;
			} else {
				float realDesignedWidth = designedWidth * Screen.width * 1F / Screen.height;
				camera.orthographicSize = designedWidth / 2;
				camera.aspect = realDesignedWidth / designedWidth;
			}
		} else {
			// Scale ignores the screen size and fixes the aspect to the designed ratio.
			camera.orthographicSize = designedWidth / 2;
			camera.aspect = ((float)designedHeight) / designedWidth;
		}
	}
	
	protected override void Reset ()
	{
		base.Reset ();
		designedHeight = 854;
		designedWidth = 480;
		DoFit ();
		camera.isOrthoGraphic = true;
		name = "Camera2D";
		_lastResolution = new Vector2 (Screen.width, Screen.height);
	}
	
	void LateUpdate ()
	{
		Vector2 resolution = new Vector2 (Screen.width, Screen.height);
		if (_lastResolution != resolution) {
			_lastResolution = resolution;
			DoFit ();
		}
		TouchManager.DispatchEvent ();
	}
	
	void OnApplicationQuit ()
	{
		TouchManager.Quit ();
	}
}
