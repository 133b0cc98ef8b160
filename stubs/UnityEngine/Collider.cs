// Stand-in for Unity's Collider and BoxCollider: collision shapes as state (no physics queries run).
namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
	}
}
