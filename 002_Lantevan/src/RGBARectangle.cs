/*
 * Rectangle drawn by a sibling RectMesh that keeps the mesh size and the Rectangle size in step
 * and hides the renderer when the uv rect is empty. Its material is loaded from Resources in both
 * Reset and Awake.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(RectMesh))]
[RequireComponent(typeof(Rectangle))]
public class RGBARectangle : BaseMonoBehaviour
{
    private RectMesh _mesh;

    private void Reset()
    {
        renderer.material = Resources.Load("Materials/PrimativeMaterial", typeof(Material)) as Material;
    }

    void Awake()
    {
        Reset();
    }

    public RectMesh meshWrapper
    {
        get
        {
            if (_mesh == null)
            {
                _mesh = GetComponent<RectMesh>();
            }

            return _mesh;
        }
    }

	public void SetSize(float width, float height)
	{
		meshWrapper.SetSize(width, height);
		// Setting the Rectangle size also fires its size-change event.
		rectangle.size = new Vector2(width, height);
	}

    public Rect rect
    {
        get { return meshWrapper.uv; }
        set
        {
            // Equal rects return early without touching the mesh; a zero width or height hides the
            // renderer, and any other size shows it again.
            if (rect == value)
                return;
            meshWrapper.uv = value;
            if (rect.width == 0 || rect.height == 0)
            {
                renderer.enabled = false;
            }
            else if(renderer.enabled == false)
            {
                renderer.enabled = true;
            }
        }
    }
}
