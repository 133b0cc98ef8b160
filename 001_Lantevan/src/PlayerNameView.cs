/*
 * Writes a player name into the attached NativeTextSprite, fitted to a width of 150 when
 * needToClip is true and left as given otherwise.
 */
using UnityEngine;



public class PlayerNameView : MonoBehaviour
{
	public bool needToClip = true;

	public void SetName(string text, int length)
	{
		if (needToClip)
		{
			GetComponent<NativeTextSprite>().SetTextWithLimitWidth(text, 150f);
		}
		else
		{
			GetComponent<NativeTextSprite>().text = text;
		}
	}
}
