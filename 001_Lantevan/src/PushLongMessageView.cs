/*
 * Shows a long rich-text message in a list page of the push dialog, with the info title and a
 * cancel button that unloads PushDialog.
 */
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;


public class PushLongMessageView : UIContainerItem
{
    [SerializeField]
    private DialogTitleView _dialogTile;
    [SerializeField]
    private CommonButton _cancelButton;
    [SerializeField]
    private NativeRichText _description;

    public UIPortraitListDefaultController descriptionList;

    void Awake()
    {
        _dialogTile.SetTitle("titleInfo");
        _cancelButton.touchableObject.SetClickEvent(delegate()
        {
            DialogManager.UnloadDialog<PushDialog>();
        });
    }
    public string message
    {
        set
        {
            _description.SetRichTextWidthLimitWidth(value, 480.0f);
            // After the text changes size, the list is laid out again so it matches the new
            // content.
            descriptionList.mUIPortraitList.Layout();
        }
    }

    public override Vector2 vectorSize
    {
        get
        {
            return new Vector2(854, 480);
        }
    }
}
