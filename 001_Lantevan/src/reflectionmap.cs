/*
 * Renders three flat reflection views every frame into front, left and right RenderTextures and
 * gives them, with the object's bounds size, to its shared material. Start derives two
 * field-of-view angles from the bounds. UpdateMap creates a hidden camera and the textures when
 * they are missing, then renders each view with the near plane at the half-extent along that
 * view's axis. OnDisable destroys the camera component and the textures.
 */
using UnityEngine;

public class reflectionmap : MonoBehaviour 
{
	public RenderTexture LeftTex;
	public RenderTexture RightTex;
	public RenderTexture FrontTex;
	public GameObject go;
	Camera cameraComponent;
	float FOV_sides;
	float FOV_picFace; 
	public int mapSize = 128;
	void Start ()
	{ 
		// The angle is twice atan(ez / ex), converted to degrees; for extents x = 1 and z = 1 this
		// gives 2 × 45 = 90.
		FOV_sides =  Mathf.Atan(renderer.bounds.extents.z/renderer.bounds.extents.x) * 2.0f * 180.0f /3.1415926f;
		FOV_picFace =  Mathf.Atan(renderer.bounds.extents.x/renderer.bounds.extents.z) * 2.0f * 180.0f /3.1415926f;
		renderer.sharedMaterial.SetFloat("_X",renderer.bounds.size.x);
		renderer.sharedMaterial.SetFloat("_Y",renderer.bounds.size.y);
		renderer.sharedMaterial.SetFloat("_Z",renderer.bounds.size.z);	
		UpdateMap();
	}
	
	void LateUpdate () 
	{
		UpdateMap ();
	}
	
	void UpdateMap () 
	{
		if (!cameraComponent) 
		{
			go = new GameObject("ReflectMapCamera",typeof(Camera));
			// Hidden, unsaved objects are not cleaned up by scene changes, which is why OnDisable
			// destroys what is created here.
			go.hideFlags = HideFlags.HideAndDontSave;
			cameraComponent = go.camera;
			cameraComponent.transform.parent = transform; 
			cameraComponent.transform.position = new Vector3(transform.position.x,renderer.bounds.extents.y,transform.position.z);
			cameraComponent.farClipPlane = 100f;
			cameraComponent.enabled=false;
		}
		
		// If any one texture is missing, all three are recreated and rebound to the material.
		if(!LeftTex||!RightTex||!FrontTex) 
		{
			LeftTex=new RenderTexture(mapSize,mapSize,16);
			LeftTex.isPowerOfTwo = true;
			LeftTex.isCubemap=false;
			LeftTex.hideFlags = HideFlags.HideAndDontSave;
			renderer.sharedMaterial.SetTexture("_LeftTex",LeftTex);
			
			RightTex=new RenderTexture(mapSize,mapSize,16);
			RightTex.isPowerOfTwo = true;
			RightTex.isCubemap=false;
			RightTex.hideFlags = HideFlags.HideAndDontSave;
			renderer.sharedMaterial.SetTexture("_RightTex",RightTex);
			
			FrontTex=new RenderTexture(mapSize,mapSize,16);
			FrontTex.isPowerOfTwo = true;
			FrontTex.isCubemap=false;
			FrontTex.hideFlags = HideFlags.HideAndDontSave;
			renderer.sharedMaterial.SetTexture("_FrontTex",FrontTex);
		}
		
		cameraComponent.fieldOfView=FOV_picFace;
		// The front view matches the object's width to height; bounds 2 wide and 1 high give an
		// aspect of 2.
		cameraComponent.aspect = renderer.bounds.size.x/renderer.bounds.size.y ;
		cameraComponent.nearClipPlane = renderer.bounds.extents.z;
		cameraComponent.targetTexture = FrontTex;
		cameraComponent.transform.localRotation = Quaternion.AngleAxis(0f,Vector3.up);
		cameraComponent.Render();

		cameraComponent.fieldOfView=FOV_sides;
		cameraComponent.aspect = renderer.bounds.size.z/renderer.bounds.size.y;
		cameraComponent.nearClipPlane = renderer.bounds.extents.x;
		cameraComponent.targetTexture = LeftTex;
		// The left and right views share the side angle, aspect and near plane set above and
		// differ only in the 90-degree turn about local up.
		cameraComponent.transform.localRotation = Quaternion.AngleAxis(-90f,Vector3.up);
		cameraComponent.Render();
		
		cameraComponent.targetTexture = RightTex;
		cameraComponent.transform.localRotation = Quaternion.AngleAxis(90f,Vector3.up);
		cameraComponent.Render();
	}
	
	void OnDisable(){
        DestroyImmediate(cameraComponent);
        DestroyImmediate(LeftTex);
        DestroyImmediate(RightTex);
        DestroyImmediate(FrontTex);
	}
}
