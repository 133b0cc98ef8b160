/*
 * Writes an award count into the serialized text slot at the given index.
 */
using UnityEngine;

public class SpecialBonusView : MonoBehaviour 
{
	[SerializeField]
	private NativeTextSprite[] award;
	
	public void SetAward(int index, int num)
	{
		award[index].text = num.ToString();
	}
}
