using UnityEngine;

/// <summary>
/// Body colours the game gives its own cars.
/// </summary>
public static class ColorData
{
	public static readonly Color RED = new Color(1f, 0f, 0f, 1f);
}
