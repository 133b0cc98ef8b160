/*
 * A single shop entry tile: it lights up and sinks while pressed, passes clicks to an action the
 * caller supplies, and can be greyed out through isEnabled.
 */
using System;
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class ShopEntryItemView : BaseMonoBehaviour 
{
	[SerializeField]
	private Sprite _selectLightSprite;
	[SerializeField]
	private NativeTextSprite _valueText;
	
	private void Awake () {
		// The highlight starts hidden and shows only between touch down and touch up.
		_selectLightSprite.gameObject.SetActive (false);

        touchableObject.SetDownEvent(delegate()
        {
            _selectLightSprite.gameObject.SetActive(true);
            // Pressing drops the tile to y -5 and release puts it back at 0; x is kept and z stays
            // -1.
            transform.localPosition = new Vector3(transform.localPosition.x, -5f, -1f);
        });

        touchableObject.SetUpEvent(delegate()
        {
			_selectLightSprite.gameObject.SetActive(false);
            transform.localPosition = new Vector3(transform.localPosition.x, 0f, -1f);
        });
	}

	public void SetImageRegion (TextureRegion region)
	{
		sprite.SetImageRegion (region);
		// The highlight uses the same region as the base sprite.
		_selectLightSprite.SetImageRegion (region);
	}

	public void SetSelectEvent(Action onSelectAction)
	{
		touchableObject.SetClickEvent (onSelectAction);
	}

	public NativeTextSprite valueText {
		get {
			return _valueText;
		}
	}

	/// <summary>
	/// Passing false makes the item non-interactable and applies the greyscale shader. Passing
	/// true makes it interactable and restores the normal shader.
	/// </summary>
	public bool isEnabled {
		set {
			touchableObject.IsTouchEnable = value;
			if(!value)
			{
				// BroadcastMessage reaches this object and its children, and DontRequireReceiver
				// skips children without a ChangeShaderTo handler without raising an error.
				BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
