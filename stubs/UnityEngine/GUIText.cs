// Stand-in for Unity's GUIText: a screen-space text component, as state.
namespace UnityEngine
{
	public class GUIText : Behaviour
	{
	}
}
