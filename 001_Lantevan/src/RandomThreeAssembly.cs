/*
 * Holds a row of up to three RandomItemView entries, reporting a size of 800 by 150.
 */
using UnityEngine;

public class RandomThreeAssembly : ThreeItemAssembly<RandomItemView>
{
    public override Vector2 vectorSize
    {
        get
        {
            return new Vector2(800f, 150f);
        }
    }
}
