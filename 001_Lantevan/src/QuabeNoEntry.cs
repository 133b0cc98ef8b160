/*
 * On Awake, hides the background, gives its touchable a do-nothing down handler, and deactivates
 * itself.
 */
using UnityEngine;

public class QuabeNoEntry : MonoBehaviour {

    static System.Action action_null_;
    [SerializeField]
    CommonButton btn_pingco;

    [SerializeField]
    RGBARectangle bkg;

    void Awake()
    {
        bkg.gameObject.SetActive(false);

        TouchableObject touchable = bkg.touchableObject;

        // A single no-op delegate is created once and shared by every instance through the static
        // field.
        if (action_null_ == null)
            action_null_ = () => { };

        touchable.SetDownEvent(action_null_);

        gameObject.SetActive(false);
    }

    public void Show()
    {
    }

    public void Hide()
    {
        
    }

    void OnHideComplete()
    {
        gameObject.SetActive(false);
    }
}
