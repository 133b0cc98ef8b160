/*
 * Renders thumbnails into RenderTextures through one shared static camera.
 * CreateDefaultShootCamera or BindShotCamera must register that camera before CarShot,
 * ShotCarInBooth or ShotCarInRacing will draw. Each of those methods sets projection, pose, aspect
 * and culling mask, renders once into the given texture, and deactivates the camera. Settings a
 * method does not set, such as clear flags in CarShot and ShotCarInBooth, keep whatever the
 * previous call left on the shared camera.
 */
using UnityEngine;


public class RenderUtil {

	static Camera ThumbCamera;
	
	public static void RenderText (RenderTexture tex, string str) {

		GameObject gTextMesh = GameObject.Instantiate(UIPrefabManager.Load("Commons/3DText", false)) as GameObject;
		// Moves the text onto layer 12, the only layer the culling mask of 4096 (1 << 12) lets the
		// camera draw.
		OperatorUtil.SetLayer(gTextMesh.transform, 12);
		gTextMesh.renderer.sharedMaterial.color = Color.black;

		ThumbCamera.orthographic = true;
		ThumbCamera.orthographicSize = 2.0f;
		ThumbCamera.transform.position = new Vector3(0f, 0f, 1f);
		// At z = 1 and turned 180 degrees about Y, the camera looks back along -z toward the
		// origin.
		ThumbCamera.transform.localRotation = Quaternion.Euler(0f, -180f , 0f);
		ThumbCamera.cullingMask = 4096;

		ThumbCamera.targetTexture = tex;
		gTextMesh.GetComponent<TextMesh>().text = str;
		
		ThumbCamera.clearFlags = CameraClearFlags.Color;
		// The background's alpha is 0, so only the black glyphs are opaque in the texture.
		ThumbCamera.backgroundColor = new Color(1, 1, 1, 0);
		ThumbCamera.Render();
		// Unbinds the texture so later rendering by this camera cannot draw into it.
		ThumbCamera.targetTexture = null;
		
		GameObject.DestroyImmediate(gTextMesh);
		ThumbCamera.gameObject.SetActive(false);
	}
	
	public static void ShotCarInRacing (RenderTexture tex, int layer, Transform carModelTran){
		if (ThumbCamera == null) {
			Debug.LogError("You shound create camera first");
			return;
		}

		ThumbCamera.orthographic = false;
		ThumbCamera.gameObject.SetActive(true);

		// Parenting makes the position below relative to the car. The previous parent is
		// restored once the camera is placed, keeping its world pose for this shot.
		Transform previousParent = ThumbCamera.transform.parent;
		ThumbCamera.transform.parent = carModelTran;
		
		ThumbCamera.transform.localPosition = new Vector3(-1.9f, 1.122093f, 1.67f);
		ThumbCamera.transform.localRotation = Quaternion.Euler(7.26f, -213.7621f, -1.59f);
		ThumbCamera.transform.parent = previousParent;
		
		ThumbCamera.clearFlags = CameraClearFlags.Color;
		ThumbCamera.backgroundColor = new Color(0, 0, 0, 0);
		
		// The aspect is fixed here and not taken from the texture's size.
		ThumbCamera.aspect = 1.25f;
		ThumbCamera.fieldOfView = 40;
		
		ThumbCamera.cullingMask = layer;
		
		ThumbCamera.targetTexture = tex;
		ThumbCamera.Render();
		
		ThumbCamera.gameObject.SetActive(false);
	}
	
	public static void CreateDefaultShootCamera() {
		// Only one camera can be registered, and a second call logs an error and keeps the first.
		if(ThumbCamera != null)
		{
			Debug.LogError("Camera has been create");
			return;
		}
		
		GameObject cameraGo = new GameObject("ScreenShotCamera");
		Camera cameraCom = cameraGo.AddComponent<Camera>();
		cameraCom.gameObject.SetActive(false);
		
		ThumbCamera = cameraCom;
	}
	
	public static void BindShotCamera(Camera cameraCom) {
		if(ThumbCamera != null)
		{
			Debug.LogError("Camera has been create");
			return;
		}
		
		ThumbCamera = cameraCom;
		// A bound camera is deactivated so that it renders only through the explicit Render calls.
		ThumbCamera.gameObject.SetActive(false);
	}
	
	public static void CarShot(RenderTexture tex, int layer) {
		
		if (ThumbCamera == null) {
			Debug.LogError("You shound create camera first");
			return;
		}
	
		ThumbCamera.orthographic = false;
		ThumbCamera.gameObject.SetActive(true);

		// With no temporary parenting, this pose is relative to the camera's current parent, or to
		// world space if it has none.
		ThumbCamera.transform.localPosition = new Vector3(-3.369912f, 1.452093f, 2.804192f);
		ThumbCamera.transform.localRotation = Quaternion.Euler(13.9313f, 123.8621f, 0.2308432f);

		ThumbCamera.aspect = 1.7791667f;
		ThumbCamera.fieldOfView = 40;
		
		ThumbCamera.cullingMask = layer;
		
		ThumbCamera.targetTexture = tex;
		ThumbCamera.Render();
		
		ThumbCamera.gameObject.SetActive(false);
	}

	public static void ShotCarInBooth(RenderTexture tex, int layer) {
		
		if (ThumbCamera == null) {
			Debug.LogError("You shound create camera first");
			return;
		}
				
		ThumbCamera.orthographic = false;
		ThumbCamera.gameObject.SetActive(true);
		
		ThumbCamera.transform.localPosition = new Vector3(-0.59f, 2.7f, 4.33f);
		ThumbCamera.transform.localRotation = Quaternion.Euler(30f , 172f, 0f);
		
		ThumbCamera.aspect = 1.7791667f;
		ThumbCamera.fieldOfView = 50;
		
		ThumbCamera.cullingMask = layer;
		
		ThumbCamera.targetTexture = tex;
		ThumbCamera.Render();
		
		ThumbCamera.gameObject.SetActive(false);
	}

}
