// Stand-in for Unity's Rigidbody: physics settings as state (no simulation runs).
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
	}
}
