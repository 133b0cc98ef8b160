// Stand-in for Unity's AudioClip: a sound asset, known by name and length (the project ships no sounds).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; }
	}
}
