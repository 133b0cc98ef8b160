/*
 * Holds a row of up to three car items, reporting a taller size of 800 by 180.
 */
using UnityEngine;

public class MyCarsThreeAssembly : ThreeItemAssembly<MyCarItem>
{
	public override Vector2 vectorSize
	{
		get
		{
            return new Vector2(800, 180);
		}
	}
}
