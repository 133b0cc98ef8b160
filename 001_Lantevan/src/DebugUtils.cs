using UnityEngine;

/// <summary>
/// Debug log tagged with the part of the game that writes it.
/// </summary>
public static class DebugUtils
{
	public enum Type
	{
		Logon
	}

	public static void Log(Type type, string message)
	{
		Debug.Log("[" + type + "] " + message);
	}
}
