/*
 * Provides the app's version as a fixed string through a read-only property.
 */
using UnityEngine;

public static class VersionInfo
{

	public static string Version{
		get{
			return "1.0.7";
		}
	}
}
