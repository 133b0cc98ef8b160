/*
 * Holds a row of up to three plain components, reporting a size of 800 by 150.
 */
using UnityEngine;

public class FriendThreeAssembly : ThreeItemAssembly<MonoBehaviour>
{
	public override Vector2 vectorSize
	{
		get
		{
			return new Vector2(800, 150);
		}
	}
}
