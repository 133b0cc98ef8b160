// Stand-in for Unity's Cubemap: a six-faced environment texture, as a blank asset.
namespace UnityEngine
{
	public class Cubemap : Texture
	{
	}
}
