// Stand-in for Unity's TextMesh: 3D text as state.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
	}
}
