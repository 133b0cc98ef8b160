/*
 * Builds a single quad mesh for a MeshFilter and keeps its vertices, UVs and colours in step with
 * serialized settings. The lazy mesh property creates or adopts the mesh once and replays size,
 * colour and UV from the stored fields; each setter then rewrites only the arrays it affects.
 * mVertices is a 0..1 crop applied to both positions and UVs.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class RectMesh : MonoBehaviour
{
	Mesh mMesh;

	[SerializeField]
	bool mUseGradient;
	[SerializeField]
	GradientDirection mDirection;

	[SerializeField]
	Rect mUV = new Rect (0, 0, 1, 1);

	public bool hasUV;
	[SerializeField]
	Vector2 mSize = new Vector2 (0, 0);

	float mZ;
	[SerializeField]
	bool mSwapUV;
	[SerializeField]
	Rect
		mVertices = new Rect (0, 0, 1, 1);
	[SerializeField]
	Color mColor = Color.white;
	public Color topColor = Color.white;
	public Color botColor = Color.white;
	[SerializeField]
	Vector2 mScale = Vector2.one;



	public Mesh mesh {
		get {
			if (mMesh == null) {
				MeshFilter mf = GetComponent<MeshFilter> ();
				if (mf.sharedMesh == null) {
					mMesh = new Mesh ();
				} else {
					mMesh = mf.sharedMesh;
				}
				// mMesh is assigned before this call, so the nested mesh accesses inside SetSize,
				// Color and SetUV return it instead of re-entering this block.
				SetSize(mSize.x,mSize.y);
				if(mUseGradient){
					ApplyGradient();
				}else{
					Color = mColor;
				}
				if(hasUV){
					SetUV(mUV.x,mUV.y,mUV.width,mUV.height,mSwapUV);
				}
				// Triangles are set after the vertices exist, and follow SetSize's vertex order: 0
				// bottom-left, 1 bottom-right, 2 top-right, 3 top-left.
				mMesh.triangles = new int[]{0,3,1,1,3,2};
				mf.mesh = mMesh;
			}
			return mMesh;
		}
	}


	public Vector2 size{
		get{
			return mSize;
		}
	}

	public Vector2 realSize{
		get{
			return Vector2.Scale(mSize,mScale);
		}
	}

	/// <summary>
	/// The quad is centred on the origin and then cropped by mVertices. Example: size 100x50, scale
	/// 1, crop (0,0,1,1) gives x from -50 to 50 and y from -25 to 25; a crop xMin of 0.5 moves the
	/// left edge to 0.
	/// </summary>
	public void SetSize(float width,float height){
		mSize.Set (width,height);
		width *= mScale.x;
		height *= mScale.y;
		float offsetX = width/2;
		float offsetY = height/2;
		float x = width * mVertices.xMin - offsetX;
		float _x =  width * mVertices.xMax- offsetX;
		float y = height * mVertices.yMax - offsetY;
		float _y =  height * mVertices.yMin- offsetY;
		mesh.vertices			= new Vector3[]{new Vector3(x,_y,mZ),
												new Vector3(_x,_y,mZ),
												new Vector3(_x,y,mZ),
												new Vector3(x,y,mZ)};
		mesh.RecalculateBounds();
	}

	public void SetUV (float x, float y, float w, float h, bool swapWH = false)
	{
		hasUV = true;
		mUV.Set (x, y, w, h);
		// Converts the top-origin y into bottom-origin UV space: y 0.2 with h 0.3 becomes 0.5. mUV
		// keeps the unconverted values so later re-applies pass them again.
		y=1-y-h;
		mSwapUV = swapWH;
		// When swapped, the horizontal crop drives v and the vertical crop drives u, turning the
		// sampled region a quarter turn against the quad.
		if (swapWH) {
			float minX = x + w * mVertices.yMin;
			float maxX = x + w * mVertices.yMax;
			float minY = y + h * (1 - mVertices.xMax);
			float maxY = y + h * (1 - mVertices.xMin);
			mesh.uv = new Vector2[] {
				new Vector2 (minX, maxY),
				new Vector2 (minX, minY),
				new Vector2 (maxX, minY),
				new Vector2 (maxX, maxY)
			};
		} else {
			float minX = x + w * mVertices.xMin;
			float maxX = x + w * mVertices.xMax;
			float minY = y + h * mVertices.yMin;
			float maxY = y + h * mVertices.yMax;
			mesh.uv = new Vector2[] {
				new Vector2 (minX, minY),
				new Vector2 (maxX, minY),
				new Vector2 (maxX, maxY),
				new Vector2 (minX, maxY)
			};
		}
	}


	public float z {
		get {
			return mZ;
		}
		set {
			mZ = value;
			SetSize (mSize.x, mSize.y);
		}
	}

	public Vector2 scale {
		get {
			return mScale;
		}
		set {
			mScale = value;
			SetSize (mSize.x, mSize.y);
		}
	}

	public GradientDirection direction {
		get {
			return mDirection;
		}

		set {
			mDirection = value;
			ApplyGradient ();
		}
	}

	public void ApplyGradient(){
		// Horizontal puts topColor on the left vertices 0 and 3 and botColor on the right;
		// vertical puts botColor on the bottom pair and topColor on the top pair.
		if (mDirection == GradientDirection.Horizontal) {
			mesh.colors = new Color[] {
				topColor,
				botColor,
				botColor,
				topColor,
			};
		} else {
			mesh.colors = new Color[] {
				botColor,
				botColor,
				topColor,
				topColor,
			};
		}
	}

	public bool useGradient{
		get{
			return mUseGradient;
		}
		set{
			mUseGradient = value;
			if(value){
				ApplyGradient();
			}else{
				Color = mColor;
			}
		}
	}

	public float alpha{
		set{
			if(useGradient){
				topColor.a = value;
				botColor.a = value;
				ApplyGradient();
			}else{
				Color = new Color(mColor.r,mColor.g,mColor.b,value);
			}
		}
	}

	public Color Color{
		get{
			return mColor;
		}
		set{
			mColor = value;
			if(mUseGradient)
				return;
			mesh.colors = new Color[] {
				mColor,
				mColor,
				mColor,
				mColor,
			};
		}
	}
	public Rect uv {
		get {
			return mVertices;
		}
		set {
			// The stored crop is whatever Utils.Intersects returns for the value and the unit
			// rect; vertices and, if present, UVs are rebuilt from it.
			mVertices = Utils.Intersects (value, new Rect (0, 0, 1, 1));
			SetSize(mSize.x,mSize.y);
			if (mesh.uv != null) {
				SetUV (mUV.xMin, mUV.yMin, mUV.width, mUV.height, mSwapUV);
			}
		}
	}

	public Mesh realMesh{
		get{
			return mMesh;
		}
	}


	[ContextMenu("UniqueMesh")]
	public void Exclusive ()
	{
		// Copies the mesh so later edits no longer reach other objects sharing the original.
		mMesh = Instantiate (mesh) as Mesh;
		mMesh.name = string.Empty;
		GetComponent<MeshFilter> ().mesh = mMesh;
	}

	void Awake(){
		Mesh mesh = this.mesh;
	}
}
