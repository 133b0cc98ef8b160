/*
 * Displays one region of a texture atlas on a rectangular mesh. The sprite stores a TextureRegion,
 * puts one of that region's materials on the renderer, and pushes the region's UV frame, rotation
 * and size into the RectMesh and the Rectangle. Every route to a region, including Refresh from
 * Awake and from OnEnable in the editor, ends in SetImageRegion(region, index), and a null region
 * clears material, UVs and size. Shader changes pick another material of the same region by index
 * or by shader path.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer), typeof(Rectangle), typeof(RectMesh))]
public class Sprite : BaseMonoBehaviour
{
	private RectMesh m_RectMesh;

	public Texture texture
	{
		get { return renderer.sharedMaterial.mainTexture; }
	}

	public RectMesh meshWrapper
	{
		get
		{
			if (m_RectMesh == null)
			{
				m_RectMesh = GetComponent<RectMesh>();
			}
			
			return m_RectMesh;
		}
	}
	
	public Shader shader
	{
		get
		{
			if (renderer.sharedMaterial == null) {
				return null;
			}
			
			return renderer.sharedMaterial.shader;
		}
	}

	[SerializeField]
	private TextureRegion m_ImageRegion;

	public string name
	{
		get
		{
			return m_ImageRegion.name;
		}
	}

	public void SetImageRegion(TextureRegion imgRegion)
	{
		if (imgRegion == null)
		{
			SetImageRegionToNull();
			return ;
		}
		
		// With no current region the first material is used; otherwise the new region's material
		// whose shader matches the renderer's current shader is looked up, so the shader carries
		// over when the region changes.
		if (m_TextureRegion == null)
		{
			SetImageRegion(imgRegion, 0);
		}
		else
		{
			int index = imgRegion.IndexOf(shader);
			
			SetImageRegion(imgRegion, index);
		}
	}

	public void SetImageRegionToNull()
	{
		m_ImageRegion = null;
		renderer.sharedMaterial = null;
		
		meshWrapper.SetUV(0, 0, 0, 0, false);
		meshWrapper.SetSize(0, 0);
		rectangle.size = Vector2.zero;
	}

	public void SetImageRegion(TextureRegion imgRegion, int shaderIndex)
	{
		if (imgRegion == null)
		{
			SetImageRegionToNull();
			return ;
		}
		
		// An out-of-range index falls back to material 0, e.g. materialCount 3 with index 3 or -1
		// gives 0; a -1 from IndexOf for an unmatched shader ends up here too.
		if (shaderIndex > imgRegion.materialCount - 1 || shaderIndex < 0)
		{
			shaderIndex = 0;
		}
		
		m_ImageRegion = imgRegion;
		renderer.sharedMaterial = imgRegion.GetMaterial(shaderIndex);

		Rect rect = imgRegion.realFrame;
		meshWrapper.SetUV(rect.x, rect.y, rect.width, rect.height, imgRegion.rotation);

		meshWrapper.SetSize(imgRegion.realWidth, imgRegion.realHeight);

		// The Rectangle takes the mesh size only after SetSize, so its size matches the quad just
		// built.
		rectangle.size = meshWrapper.size;
	}

	public void ChangeShaderTo(int index)
	{
		if (m_TextureRegion == null)
		{
			return ;
		}
		
		renderer.material = m_TextureRegion.GetMaterial(index);
	}

	public bool ChangeShaderTo(string path)
	{
		if (m_TextureRegion == null)
		{
			return false;
		}
		
		Shader shader = Shader.Find(path);
		
		if (shader == null)
		{
			return false;
		}
		
		// Returns false without changing anything when no material of the current region uses that
		// shader.
		int index = m_TextureRegion.IndexOf(shader);
		
		if (index < 0)
		{
			return false;
		}
		
		ChangeShaderTo(index);
		
		return true;
	}

	public Shader[] shaderList
	{
		get
		{
			if (m_ImageRegion == null)
			{
				return null;
			}
			Shader[] shaders = new Shader[m_ImageRegion.materialCount];
			
			// One entry per material of the current region, in material index order, so a position
			// in this array is a valid argument for ChangeShaderTo(int).
			for (int i = 0; i < shaders.Length; i++)
			{
				shaders[i] = m_ImageRegion.GetMaterial(i).shader;
			}
			
			return shaders;
		}
	}

	public TextureRegion m_TextureRegion
	{
		get { return m_ImageRegion; }
	}

	public void Refresh()
	{
		// Rebuilds material, UVs and size from the stored region's current data; the one-argument
		// overload keeps the shader now on the renderer.
		SetImageRegion(m_TextureRegion);
	}

	private void Awake()
	{
		Refresh();
	}

	private void OnEnable()
	{
		if (Application.isEditor)
		{
			Refresh();
		}
	}

	private void Enable()
	{
		Mesh aa = meshWrapper.mesh;
	}
	
	[ContextMenu("DebugPrint")]
	public void DebugPrint()
	{

	}
	
	public Sprite InstantiateDeep()
	{
		GameObject newObj = Object.Instantiate(gameObject) as GameObject;
		Transform rootTrans = newObj.transform;
		// Visits the transforms of the copy through Utils.Traversal and calls Exclusive on each
		// RectMesh and TextMeshWrapper found there; the source object is not touched.
		Utils.Traversal(rootTrans, (trans) =>
		{
			RectMesh rm = trans.GetComponent<RectMesh>();
			if (rm != null)
			{
				rm.Exclusive();
			}
			
			TextMeshWrapper tmw = trans.GetComponent<TextMeshWrapper>();
			if (tmw != null)
			{
				tmw.Exclusive();
			}
		}, true);
		
		return newObj.GetComponent<Sprite>();
	}

	public static Sprite CreateSprite(TextureRegion region)
	{
		// A null region gives a GameObject named "Sprite2D" whose sprite is cleared by
		// SetImageRegionToNull; AddComponent also adds the MeshRenderer, Rectangle and RectMesh
		// that RequireComponent demands.
		GameObject gameObject = new GameObject((region!=null)?region.name:"Sprite2D");
		Sprite sprite = gameObject.AddComponent<Sprite>();
		sprite.SetImageRegion(region);
		return sprite;
	}
}
