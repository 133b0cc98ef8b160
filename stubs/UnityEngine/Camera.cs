// Stand-in for Unity's Camera: projection settings as state, and the screen/world mapping for orthographic and perspective views.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		float mAspect = -1f;

		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float depth;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public RenderTexture targetTexture;

		/// <summary>Viewport rect, as fractions of the screen (or target texture).</summary>
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera camera in FindObjectsOfType<Camera>())
				{
					if (camera.isActiveAndEnabled && camera.CompareTag("MainCamera"))
					{
						return camera;
					}
				}
				return null;
			}
		}

		public float fov
		{
			get { return fieldOfView; }
			set { fieldOfView = value; }
		}

		public bool isOrthoGraphic
		{
			get { return orthographic; }
			set { orthographic = value; }
		}

		/// <summary>Width over height; follows pixelRect until set.</summary>
		public float aspect
		{
			get
			{
				if (mAspect > 0f)
				{
					return mAspect;
				}
				Rect pixels = pixelRect;
				return pixels.height > 0f ? pixels.width / pixels.height : 1f;
			}
			set { mAspect = value; }
		}

		public void ResetAspect()
		{
			mAspect = -1f;
		}

		public Rect pixelRect
		{
			get
			{
				float w = targetTexture != null ? targetTexture.width : Screen.width;
				float h = targetTexture != null ? targetTexture.height : Screen.height;
				return new Rect(rect.x * w, rect.y * h, rect.width * w, rect.height * h);
			}
		}

		// Half the view's extent at distance z in front of the camera.
		Vector2 HalfExtent(float z)
		{
			float halfHeight = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(halfHeight * aspect, halfHeight);
		}

		/// <summary>Screen pixels (z: distance in front of the camera) to a world point.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect pixels = pixelRect;
			float nx = (position.x - pixels.x) / pixels.width * 2f - 1f;
			float ny = (position.y - pixels.y) / pixels.height * 2f - 1f;
			Vector2 half = HalfExtent(position.z);
			Vector3 local = new Vector3(nx * half.x, ny * half.y, position.z);
			return transform.position + transform.rotation * local;
		}

		/// <summary>A world point to screen pixels, z being its distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 half = HalfExtent(local.z);
			Rect pixels = pixelRect;
			float nx = half.x != 0f ? local.x / half.x : 0f;
			float ny = half.y != 0f ? local.y / half.y : 0f;
			return new Vector3(pixels.x + (nx + 1f) * 0.5f * pixels.width, pixels.y + (ny + 1f) * 0.5f * pixels.height, local.z);
		}

		/// <summary>Drawing is not done here: rendering leaves the target as it is.</summary>
		public void Render()
		{
		}
	}
}
