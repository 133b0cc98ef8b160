// Stand-in for Unity's MeshFilter: the component holding a renderer's mesh.
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }

		/// <summary>Reading makes the shared mesh this filter's own copy first, as Unity does.</summary>
		public Mesh mesh
		{
			get
			{
				if (sharedMesh != null && !mOwnMesh)
				{
					sharedMesh = Instantiate(sharedMesh);
					mOwnMesh = true;
				}
				return sharedMesh;
			}
			set
			{
				sharedMesh = value;
				mOwnMesh = true;
			}
		}

		bool mOwnMesh;
	}
}
