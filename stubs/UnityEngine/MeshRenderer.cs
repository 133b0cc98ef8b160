// Stand-in for Unity's MeshRenderer: draws the MeshFilter's mesh (as state).
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
	}
}
