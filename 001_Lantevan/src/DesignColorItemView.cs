using UnityEngine;
using Lantevan.JallaBex.Protocol;


// Design 動畫 傳入之顏色選項條目 View。
// No coupled with other View , and it will provide initialized Genie. 
public class DesignColorItemView : UIContainerItem {
    // self checkmark sprite.
    [SerializeField] Sprite _itemCheckmarkPrefab;

    // self properties.
    private bool _checkmarkActive = false;

    // Use this for initialization
    void Awake () {
        _itemCheckmarkPrefab.gameObject.SetActive( false );      // hided defaultly.
    }

    public Color Color{
        // The colour lives in the sprite's mesh tint and is not stored separately, so reads return
        // whatever tint the mesh now has.
        get { return sprite.meshWrapper.Color; }
        set { sprite.meshWrapper.Color = value; }
    }

    // set self checkmark.
    public bool checkmarkActive{
        get { return _checkmarkActive; }
        set { 
            _checkmarkActive = value;
            if( value ){
                _itemCheckmarkPrefab.gameObject.SetActive( true );
            }
            else{
                _itemCheckmarkPrefab.gameObject.SetActive( false );
            }
        }
    }

    public override Vector2 vectorSize{
        // Each item reports a fixed size of 100 by 100 to the list container, whatever its
        // sprite's size.
        get { return new Vector2 (100.0f, 100.0f); }
    }
}
