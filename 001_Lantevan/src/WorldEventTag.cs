/*
 * Writes text or a number into the child named Description, found once in Awake.
 */
using UnityEngine;

public class WorldEventTag : MonoBehaviour 
{
	NativeTextSprite copy;

	void Awake ()
	{
		copy = transform.Find("Description").GetComponent<NativeTextSprite>();
	}

	public string _Copy
	{
		set
		{
			copy.text = value;
		}
	}

	public int TimesCopy
	{
		set
		{
			copy.text = value + "";
		}
	}
}
