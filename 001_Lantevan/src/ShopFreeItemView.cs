/*
 * A shop tile for a free reward. Its Type switches the sprites and title between a dollar variant
 * and a gold variant, and its claim button runs the action given to SetSelectEvent.
 */
using System;
using UnityEngine;

public class ShopFreeItemView : BaseMonoBehaviour {
    [SerializeField]
    private Sprite _btn;
    [SerializeField]
    private CommonButton _claimBtn;
    [SerializeField]
    private TextureRegion _claimR;
    [SerializeField]
    private TextureRegion _dollarR;
    [SerializeField]
    private TextureRegion _goldR;
    [SerializeField]
    private TextureRegion _claimR1;
    [SerializeField]
    private NativeTextSprite _title;

    public Status Type
    {
        set
        {
            // Dollar puts the dollar region on the button and the claim region on the main sprite.
            // Gold puts a claim region on the button and the gold region on the main sprite.
            switch (value)
            {
                case Status.Dollar:
                    _btn.SetImageRegion(_dollarR);
                    sprite.SetImageRegion(_claimR);
                    _title.text = StringConfig.GetString("Free2");
                    break;
                case Status.Gold:
                    _btn.SetImageRegion(_claimR1);
                    sprite.SetImageRegion(_goldR);
                    _title.text = StringConfig.GetString("Free1");
                    break;
            }
        }
    }

    public void SetSelectEvent(Action onSelectAction)
    {
        // Clicks register on the claim button, not on the tile itself.
        _claimBtn.touchableObject.SetClickEvent(onSelectAction);
    }

    public enum Status
    {
        Dollar,
        Gold
    }
}
