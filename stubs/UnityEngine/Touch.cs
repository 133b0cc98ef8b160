// Stand-in for Unity's Touch: one finger's state in a frame, as Input reports it.
namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}
}
