/*
 * A list cell of fixed 135.3 by 86 size that forwards touch-up events to its touchable object only
 * while isValid is true.
 */
using UnityEngine;

public class BoothListItemView : UIContainerItem
{
	bool _isValid;
	
	public void NotifyTouchUp(TouchWrapper touch)
	{
		if(_isValid)
		{
			this.touchableObject.NotifyUp(touch);
		}
	}
	
	public override Vector2 vectorSize{
		get{
			return new Vector2(135.3f, 86f);
		}
	}
	
	public bool isValid{
		get{
			return _isValid;
		}
		set{
			_isValid = value;
		}
	}
}
