/*
 * Runs one tab-style soft key. A click plays a sound and switches the background, icon and title
 * color to the selected look. UnSelect switches them back, and each change is reported to
 * delegateOnStatus subscribers as true or false.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(Sprite))]
[RequireComponent(typeof(TouchableObject))]
public class GarageSoftKey : BaseMonoBehaviour
{
    public TextureRegion standbyRegion;
    public TextureRegion selectedRegion;
    public Sprite icon;

    TextureRegion _originalIconRegion;
    TextureRegion _selectedIconRegion;
    [SerializeField] NativeTextSprite _title;

    private Action<bool> _statusChangedDelegate;
    public event Action<bool> delegateOnStatus
    {
        add { this._statusChangedDelegate += value; }
        remove { this._statusChangedDelegate -= value; }
    }

    void Awake()
    {
        sprite.SetImageRegion(standbyRegion);

        touchableObject.SetDownEvent(delegate() { return false; });
        touchableObject.SetUpEvent(delegate() { });
        touchableObject.SetClickEvent(delegate()
        {
            AudioController.Play("tabSelect");
            Select();
        });
    }

    /// <summary>
    /// The second region is the icon shown while selected; the title starts in the standby grey
    /// that UnSelect also uses.
    /// </summary>
    public void Initialize(TextureRegion icon, TextureRegion title)
    {
        this._originalIconRegion = icon;
        this._selectedIconRegion = title;
        this.icon.SetImageRegion(icon);
        this._title.textMesh.Color = new Color(134f / 255f, 140f / 255f, 150f / 255f);
    }

    public void Select()
    {
        sprite.SetImageRegion(selectedRegion);
        this.icon.SetImageRegion(this._selectedIconRegion);
        this._title.textMesh.Color = new Color(100f / 255f, 107f / 255f, 119f / 255f);
        // Invoked without a null check, so a delegateOnStatus subscriber must exist before Select
        // or UnSelect runs, a click included.
        this._statusChangedDelegate(true);
    }

    public void UnSelect()
    {
        sprite.SetImageRegion(standbyRegion);
        this.icon.SetImageRegion(this._originalIconRegion);
        this._title.textMesh.Color = new Color(134f / 255f, 140f / 255f, 150f / 255f);
        this._statusChangedDelegate(false);
    }
    
    public string text
    {
        set
        {
            // An empty string hides the title instead; null differs from string.Empty and is
            // assigned.
            if (value != string.Empty)
                _title.text = value;
            else
                _title.gameObject.SetActive(false);
        }
    }
}
