// Stand-in for Unity's Bounds: an axis-aligned box from its centre and half-size.
namespace UnityEngine
{
	public struct Bounds
	{
		Vector3 mCenter;
		Vector3 mExtents;

		public Bounds(Vector3 center, Vector3 size)
		{
			mCenter = center;
			mExtents = size * 0.5f;
		}

		public Vector3 center { get { return mCenter; } set { mCenter = value; } }
		public Vector3 extents { get { return mExtents; } set { mExtents = value; } }
		public Vector3 size { get { return mExtents * 2f; } set { mExtents = value * 0.5f; } }
		public Vector3 min { get { return mCenter - mExtents; } }
		public Vector3 max { get { return mCenter + mExtents; } }

		public void SetMinMax(Vector3 min, Vector3 max)
		{
			mExtents = (max - min) * 0.5f;
			mCenter = min + mExtents;
		}

		public void Encapsulate(Vector3 point)
		{
			SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point));
		}

		public void Encapsulate(Bounds bounds)
		{
			Encapsulate(bounds.min);
			Encapsulate(bounds.max);
		}
	}
}
