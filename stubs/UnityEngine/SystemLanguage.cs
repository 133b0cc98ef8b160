// Stand-in for Unity's SystemLanguage: the device language (only the ones the game names).
namespace UnityEngine
{
	public enum SystemLanguage
	{
		English = 10,
		Unknown = 42
	}
}
