/*
 * Holds one or more materials that share a texture, plus a pixel frame in that texture, and
 * converts the frame to 0..1 coordinates for sampling. Each Init overload sets the frame to the
 * whole texture; no method here sets mEdge or mRotation, which come from serialized data.
 */
using UnityEngine;

public class TextureRegion : ScriptableObject {
	[SerializeField]
	Material[] mMaterials;
	[SerializeField]
	Rect mFrame;
	[SerializeField]
	bool mRotation;
	[SerializeField]
	int mEdge;
	
	public void Init (Material material)
	{
		mMaterials = new Material[1];
		mMaterials [0] = material;
		mFrame = new Rect (0, 0, material.mainTexture.width, material.mainTexture.height);
	}

	public void Init (Texture texture,params Shader[] shaders)
	{
		mMaterials = new Material[shaders.Length];
		for (int i = 0; i < mMaterials.Length; i++) {
			mMaterials[i] = new Material(shaders[i]);
			mMaterials[i].mainTexture = texture;
		}
		mFrame = new Rect (0, 0, texture.width, texture.height);
	}

	public void Init (Texture texture)
	{
		Material material = new Material(Shader.Find ("Lantevan2D/UnlitTransparentVertexColor"));
		material.mainTexture = texture;
		mMaterials = new Material[1];
		mMaterials [0] = material;
		mFrame = new Rect (0, 0, texture.width, texture.height);
	}

	public int realWidth{
		get{
			return (int)mFrame.width - 2 * mEdge;
		}
	}

	public int realHeight{
		get{
			return (int)mFrame.height - 2 * mEdge;
		}
	}

	/// <summary>
	/// Taken from the first material, so the accessors below need at least one material.
	/// </summary>
	public Texture tex{
		get{
			return mMaterials[0].mainTexture;
		}
	}

	/// <summary>
	/// Insets the frame by mEdge on every side, then divides by the texture size, swapping width
	/// and height when rotated. Example: frame (10,20,40,30), edge 2, texture 256x128 gives
	/// (0.046875, 0.171875, 0.140625, 0.203125).
	/// </summary>
	public Rect realFrame{
		get{
			float x = mFrame.x + mEdge;
			float y = mFrame.y + mEdge;
			if(mRotation){
				return new Rect( x/tex.width,y/tex.height,realHeight*1f/tex.width,realWidth*1f/tex.height);
			}
			return new Rect(x/tex.width,
			                y/tex.height,
			                realWidth*1f/tex.width,realHeight*1f/tex.height);
		}
	}

	public bool rotation{
		get{ return mRotation; }
	}

	public bool hasMaterial{
		get{ return mMaterials != null; }
	}

	public int materialCount{
		get{ return mMaterials.Length; }
	}

	public Material GetMaterial(int index){
		return mMaterials[index];
	}
	/// <summary>
	/// Matches by shader name and returns the first match, or null if none matches.
	/// </summary>
	public Material FindMaterial(Shader shader){
		for (int i = 0; i < mMaterials.Length; i++) {
			if(mMaterials[i].shader.name == shader.name){
				return mMaterials[i];
			}
		}
		return null;
	}

	public int IndexOf(Shader shader){
		for (int i = 0; i < mMaterials.Length; i++) {
			if(mMaterials[i].shader.name == shader.name){
				return i;
			}
		}
		return -1;
	}
}
