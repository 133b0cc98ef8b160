/*
 * Builds one mesh holding every character of a block of text, each as a quad of four vertices and
 * six indices. Each inner array passed to UpdateMesh is one line. Lines are placed lineHeight
 * apart, shifted once for vertical alignment and per line for horizontal alignment. One overload
 * takes CharInfo from TextFont, the other Unity's CharacterInfo with a scale. Both fill vertex and
 * UV arrays, then rebuild the indices and the colours, which are either flat from Color or graded
 * from botColor to topColor.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class TextMeshWrapper : MonoBehaviour {
	public enum HorizontalAlign{
		Left,
		Middle,
		Right
	};
	public enum VerticalAlign{
		Top,
		Middle,
		Bottom
	};
	Mesh mMesh;
	[SerializeField]
	bool mUseGradient;
	[SerializeField]
	Vector2 mSize = new Vector2(0,0);
	[SerializeField]
	Color mColor = Color.white;
	public Color topColor = Color.white;
	public Color botColor = Color.white;
	// Outline colour, for fonts whose material draws one.
	public Color strokeColor = Color.black;
	/// <summary>
	/// Read only when the mesh is first fetched, so changing it later does not mark an already
	/// fetched mesh dynamic.
	/// </summary>
	public bool dynamic = true;
	public HorizontalAlign horizontalAlign;
	public VerticalAlign verticalAlign;
	public int lineHeight = 30;
	public Mesh mesh {
		get {
			if (mMesh == null) {
				MeshFilter mf = GetComponent<MeshFilter> ();
				mMesh = mf.sharedMesh;
				if (mMesh == null) {
					mMesh = new Mesh ();
					mf.mesh = mMesh;
				}
				if(dynamic){
					mMesh.MarkDynamic();
				}
				if(mMesh.vertices == null){
					mMesh.vertices = new Vector3[0];
				}
				if(mMesh.uv == null){
					mMesh.uv = new Vector2[0];
				}
				if(mMesh.colors == null){
					mMesh.colors = new Color[0];
				}
				if(mMesh.triangles == null){
					mMesh.triangles = new int[0];
				}
			}
			return mMesh;
		}
	}


	public Vector2 size{
		get{
			return mSize;
		}
	}

	public void UpdateMesh (params CharInfo[][] parameter)
	{

		Vector2 offset = Vector2.zero;
		int charCount = 0;
		// mSize ends up as the widest line's width by the line count times lineHeight.
		mSize.Set (0, 0);
		for (int i = 0; i < parameter.Length; i++) {
			charCount+=parameter[i].Length;
			float width = TextFont.GetWidth(parameter[i]);
			if(width> mSize.x)
				mSize.x = width;
		}
		mSize.y = Mathf.Abs (parameter.Length * lineHeight);
		Vector3[] verts = new Vector3[charCount * 4];
		Vector2[] uv = new Vector2[charCount * 4];
		int currentCount = 0;
		switch (verticalAlign) {
		case VerticalAlign.Top:
			break;
		case VerticalAlign.Middle:
			// Integer arithmetic: 3 lines of height 25 give -75/2 = -37, not -37.5.
			offset.y = -parameter.Length * lineHeight / 2;
			break;
		case VerticalAlign.Bottom:
			offset.y = -parameter.Length * lineHeight;
			break;
		}
		for (int i = 0; i < parameter.Length; i++) {
			switch (horizontalAlign) {
			// Left keeps offset.x at 0 for every line, because the advance made inside the fill
			// method does not come back here: Vector2 is passed by value.
			case HorizontalAlign.Left:
				break;
			case HorizontalAlign.Middle:
				offset.x = -TextFont.GetWidth(parameter[i])/2;
				break;
			case HorizontalAlign.Right:
				offset.x = -TextFont.GetWidth(parameter[i]);
				break;
			}
			UpdateCharInfoToArray (parameter[i], offset, verts,uv, 4 * currentCount);
			currentCount += parameter[i].Length;
			// Each following line is placed lineHeight higher in y than the one before.
			offset.y += lineHeight;
		}
		int[] indices = CreateIndices (charCount);
		// Clearing first drops the old triangles, so assigning fewer vertices than before cannot
		// leave indices out of range; triangles are set last for the same reason.
		mesh.Clear();
		mesh.vertices = verts;
		mesh.uv = uv;
		if (mUseGradient) {
			// ApplyGradient reads vertexCount, so it must run after the new vertices are assigned.
			ApplyGradient ();
		} else {
			mesh.colors = CreateColor (charCount, mColor);
		}
		mesh.triangles = indices;
	}

	/// <summary>
	/// Truncates the scaled sum: widths 10 and 11 at scale 0.5 give 10.5, which is returned as 10.
	/// </summary>
	int GetWidth(CharacterInfo[] array, float scale = 1f){
		float width = 0;
		for (int i = 0; i < array.Length; i++) {
			width+= array[i].width * scale;
		}
		return (int)width;
	}

	public void UpdateMesh (CharacterInfo[][] parameter, float scale)
	{

		Vector2 offset = Vector2.zero;
		int charCount = 0;
		mSize.Set (0, 0);
		for (int i = 0; i < parameter.Length; i++) {
			charCount+=parameter[i].Length;
			float width = GetWidth(parameter[i],scale);
			if(width> mSize.x)
				mSize.x = width;
		}
		mSize.y = Mathf.Abs (parameter.Length * lineHeight);
		Vector3[] verts = new Vector3[charCount * 4];
		Vector2[] uv = new Vector2[charCount * 4];
		int currentCount = 0;
		switch (verticalAlign) {
		case VerticalAlign.Top:
			break;
		case VerticalAlign.Middle:
			offset.y = -parameter.Length * lineHeight / 2;
			break;
		case VerticalAlign.Bottom:
			offset.y = -parameter.Length * lineHeight;
			break;
		}
		for (int i = 0; i < parameter.Length; i++) {
			switch (horizontalAlign) {
			case HorizontalAlign.Left:
				break;
			case HorizontalAlign.Middle:
				// GetWidth returns an int, so halving is integer division: a width of 21 centres
				// at -10.
				offset.x = -GetWidth(parameter[i],scale)/2;
				break;
			case HorizontalAlign.Right:
				offset.x = -GetWidth(parameter[i],scale);
				break;
			}
			UpdateNativeCharInfoToMesh (parameter[i], offset, verts,uv, 4 * currentCount,scale);
			currentCount += parameter[i].Length;
			offset.y += lineHeight;
		}
		int[] indices = CreateIndices (charCount);
		mesh.Clear();
		mesh.vertices = verts;
		mesh.uv = uv;
		if (mUseGradient) {
			ApplyGradient ();
		} else {
			mesh.colors = CreateColor (charCount, mColor);
		}
		mesh.triangles = indices;
	}

	/// <summary>
	/// Quad i uses vertices 4i..4i+3 (bottom-left, bottom-right, top-right, top-left) and two
	/// triangles that share the 4i+1 to 4i+3 diagonal; for i = 1 the indices are 4,7,5,5,7,6.
	/// </summary>
	int[] CreateIndices (int count)
	{
		int[] indices = new int[count * 6];
		for (int i = 0; i < count; i++) {
			indices [6 * i] = 4 * i;
			indices [6 * i + 1] = 4 * i + 3;
			indices [6 * i + 2] = 4 * i + 1;
			indices [6 * i + 3] = 4 * i + 1;
			indices [6 * i + 4] = 4 * i + 3;
			indices [6 * i + 5] = 4 * i + 2;
		}
		return indices;
	}

	Color[] CreateColor (int count, Color color)
	{
		Color[] result = new Color[4 * count];
		for (int i = 0; i < count; i++) {
			result [4 * i] = color;
			result [4 * i + 1] = color;
			result [4 * i + 2] = color;
			result [4 * i + 3] = color;
		}
		return result;
	}

	/// <summary>
	/// The bottom two vertices of each quad get botColor and the top two get topColor, matching the
	/// vertex order used when quads are filled.
	/// </summary>
	public Color[] CreateColorGradual (int count)
	{
		Color[] result = new Color[4 * count];
		for (int i = 0; i < count; i++) {
			result [4 * i] = botColor;
			result [4 * i + 1] = botColor;
			result [4 * i + 2] = topColor;
			result [4 * i + 3] = topColor;
		}
		return result;
	}

	/// <summary>
	/// Glyph boxes hang down from offset.y by their height and sit side by side along x. Frames are
	/// top-origin ratios from TextFont, so v is flipped: frame y 0.25 with height 0.125 samples v
	/// from 0.625 to 0.75. offsetIndex is the first vertex slot of this line in the shared arrays.
	/// </summary>
	void UpdateCharInfoToArray (CharInfo[] parameter, Vector2 offset, Vector3[] verts, Vector2[] uv, int offsetIndex)
	{
		for (int i = 0; i < parameter.Length; i++) {
			Vector2 size = parameter [i].size;
			Rect rect = parameter [i].frame;
			float x = offset.x;
			float _x = offset.x + size.x;
			float y = offset.y - size.y;
			float _y = offset.y;

			verts [offsetIndex + 4 * i] = new Vector3 (x, y, 0);
			verts [offsetIndex + 4 * i + 1] = new Vector3 (_x, y, 0);
			verts [offsetIndex + 4 * i + 2] = new Vector3 (_x, _y, 0);
			verts [offsetIndex + 4 * i + 3] = new Vector3 (x, _y, 0);
			float u = rect.xMin;
			float _u = rect.xMax;
			float v = 1 - rect.yMax;
			float _v = 1 - rect.yMin;
			uv [offsetIndex + 4 * i] = new Vector2 (u, v);
			uv [offsetIndex + 4 * i + 1] = new Vector2 (_u, v);
			uv [offsetIndex + 4 * i + 2] = new Vector2 (_u, _v);
			uv [offsetIndex + 4 * i + 3] = new Vector2 (u, _v);

			offset.x = offset.x + parameter [i].size.x;
		}
	}
	public void UpdateNativeCharInfoToMesh (CharacterInfo[] parameter, Vector2 offset, Vector3[] verts, Vector2[] uv, int offsetIndex,float scale = 1f)
	{
		for (int i = 0; i < parameter.Length; i++) {
			if (!parameter [i].flipped) {
				Rect vert = parameter [i].vert;
				Rect rect = parameter [i].uv;
				// This conversion and the 1 - y below cancel out: a uv y of 0.2 with height 0.1
				// becomes 0.7 here and maps back to v from 0.2 to 0.3.
				Rect realRect = new Rect (rect.x, 1 - rect.y - rect.height, rect.width, rect.height);
				float x = offset.x + vert.xMin ;
				float _x = offset.x + vert.xMax;
				float y = offset.y + vert.yMax;
				float _y = offset.y + vert.yMin;

				verts [offsetIndex + 4 * i] = new Vector3 (x, y, 0);
				verts [offsetIndex + 4 * i + 1] = new Vector3 (_x, y, 0);
				verts [offsetIndex + 4 * i + 2] = new Vector3 (_x, _y, 0);
				verts [offsetIndex + 4 * i + 3] = new Vector3 (x, _y, 0);
				float u = realRect.xMin;
				float _u = realRect.xMax;
				float v = 1 - realRect.yMax;
				float _v = 1 - realRect.yMin;
				uv [offsetIndex + 4 * i] = new Vector2 (u, v);
				uv [offsetIndex + 4 * i + 1] = new Vector2 (_u, v);
				uv [offsetIndex + 4 * i + 2] = new Vector2 (_u, _v);
				uv [offsetIndex + 4 * i + 3] = new Vector2 (u, _v);

				offset.x = offset.x + parameter [i].width * scale ;
			} else {
				Rect vert = parameter [i].vert;
				Rect rect = parameter [i].uv;
				Rect realRect = new Rect (rect.x, 1 - rect.y, rect.width, - rect.height);
				
				float x = offset.x + vert.xMin;
				float _x = offset.x + vert.xMax;
				float y = offset.y + vert.yMax;
				float _y = offset.y + vert.yMin;
				verts [offsetIndex + 4 * i + 0] = new Vector3 (x, y , 0);
				verts [offsetIndex + 4 * i + 1] = new Vector3 (_x, y , 0);
				verts [offsetIndex + 4 * i + 2] = new Vector3 (_x, _y, 0);
				verts [offsetIndex + 4 * i + 3] = new Vector3 (x, _y , 0);
				float u = realRect.xMin;
				float _u = realRect.xMax;
				float v = 1 - realRect.yMax;
				float _v = 1 - realRect.yMin;
				// For flipped glyphs the UV corners start at vertex 1 instead of vertex 0, so the
				// sampled image is turned one corner against the quad.
				uv [offsetIndex + 4 * i + 1] = new Vector2 (u, v);
				uv [offsetIndex + 4 * i + 2] = new Vector2 (_u, v);
				uv [offsetIndex + 4 * i + 3] = new Vector2 (_u, _v);
				uv [offsetIndex + 4 * i + 0] = new Vector2 (u, _v);
				offset.x = offset.x + parameter [i].width * scale ;
			}
		}
	}

	public void ApplyGradient(){
		// Counts quads as vertexCount/4, so it colours whatever mesh was last built.
		mesh.colors = CreateColorGradual (mesh.vertexCount/4);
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
			// In gradient mode alpha goes to both topColor and botColor; otherwise only Color's
			// alpha is replaced.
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
			// While the gradient is on, the colour is only stored; it is applied again when
			// useGradient is switched off.
			if(mUseGradient)
				return;
			mesh.colors = CreateColor(mesh.vertexCount/4,value);
		}
	}

	[ContextMenu("Exclusive")]
	public void Exclusive ()
	{
		// Copies the mesh so later updates no longer change objects sharing the original.
		mMesh = Instantiate (mesh) as Mesh;
		mMesh.name = string.Empty;
		GetComponent<MeshFilter> ().mesh = mMesh;
	}
}
