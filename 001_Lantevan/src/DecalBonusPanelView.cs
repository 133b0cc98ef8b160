using UnityEngine;

/// <summary>
/// Decal bonus panel view.
/// </summary>
public class DecalBonusPanelView : MonoBehaviour {
    //seleted dollar type or gold type
    public enum BonusType {
        Gold,
        Dollar
    }

    //gold type or dollar type region
    public TextureRegion goldImage;
    public TextureRegion dollarImage;

    //sprite 
    [SerializeField]
    Sprite _background;

    //f_label
    [SerializeField]
    NativeTextSprite _bonusPanelText;

    //gold type or dollar type
    public BonusType Type {
        set {
            switch (value) {
            case BonusType.Gold:
                // Only the background region changes. The property has no getter, so the last type
                // set is not kept.
                _background.SetImageRegion (goldImage);
                break;
            case BonusType.Dollar:
                _background.SetImageRegion (dollarImage);
                break;
            }
        }
    }

    public int AddNum {
        set {
            // Concatenating with an empty string turns the number into text. For example, 25
            // becomes "25".
            _bonusPanelText.text = value + string.Empty;
        }
    }

    TouchableObject _touchable;

    //show time
    float _showHideTime = 0.5f;

    /// <summary>
    /// init and crate touchable obj
    /// </summary>
    void Awake () {
        _touchable = this.GetComponent<TouchableObject>();
        _touchable.SetDownEvent(()=> {
            // Taking every press on the panel stops touches from reaching what lies under it.
            return true;
        });

        //框框的初始位置
        this.transform.localPosition = new Vector3 ( 320.0f, 75.0f, -1.0f ); 
    }

    void Start () {
        // The panel begins hidden until Show is called, while Awake still positions it and
        // registers its touch handler.
        this.gameObject.SetActive(false);
    }
    
    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
