// Stand-in for Unity's AnimationCurve: an easing curve set in the inspector (declared, not evaluated, by the game).
namespace UnityEngine
{
	public class AnimationCurve
	{
	}
}
