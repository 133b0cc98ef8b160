// Stand-in for Unity's Renderer: what a drawn object is drawn with, as state.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mSharedMaterial;
		bool mOwnMaterial;

		public bool enabled = true;

		public Material sharedMaterial
		{
			get { return mSharedMaterial; }
			set
			{
				mSharedMaterial = value;
				mOwnMaterial = false;
			}
		}

		/// <summary>Reading makes the shared material this renderer's own copy first, as Unity does.</summary>
		public Material material
		{
			get
			{
				if (mSharedMaterial != null && !mOwnMaterial)
				{
					mSharedMaterial = new Material(mSharedMaterial);
					mSharedMaterial.name += " (Instance)";
					mOwnMaterial = true;
				}
				return mSharedMaterial;
			}
			set
			{
				sharedMaterial = value;
			}
		}

		/// <summary>Nothing is drawn, so an enabled renderer in an active object counts as seen.</summary>
		public bool isVisible
		{
			get { return enabled && gameObject.activeInHierarchy; }
		}

		/// <summary>World-space box around the mesh of this object's MeshFilter.</summary>
		public Bounds bounds
		{
			get
			{
				MeshFilter filter = GetComponent<MeshFilter>();
				if (filter == null || filter.sharedMesh == null)
				{
					return new Bounds(transform.position, Vector3.zero);
				}
				Bounds local = filter.sharedMesh.bounds;
				Vector3 min = local.min;
				Vector3 max = local.max;
				Bounds world = new Bounds(transform.TransformPoint(min), Vector3.zero);
				for (int i = 1; i < 8; i++)
				{
					Vector3 corner = new Vector3((i & 1) != 0 ? max.x : min.x, (i & 2) != 0 ? max.y : min.y, (i & 4) != 0 ? max.z : min.z);
					world.Encapsulate(transform.TransformPoint(corner));
				}
				return world;
			}
		}
	}
}
