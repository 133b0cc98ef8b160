using UnityEngine;

/// <summary>
/// Divider row between the top of a ranking and the rows around the player's own place.
/// </summary>
public class PlayerRankDivideItem : UIContainerItem
{
	public override Vector2 vectorSize
	{
		get { return new Vector2(854f, 40f); }
	}
}
