/*
 * Drives the profile editor panel: a scrolling avatar picker, a nickname input and a save button.
 * The focused item's avatar ID is kept in _iconID. Show seeds it from UserProfile, and Save writes
 * it back along with the typed name. The custom avatar has ID -1. Uploading one goes through the
 * image picker, local storage and a cloud upload. On success, the -1 item is inserted at the front
 * of the list or refreshed, then focused. Each time the list moves, items are rescaled by their
 * distance from the centre.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public class ProfileEditorView : BaseMonoBehaviour
{
    public GameObject avatarPickerItem;
    public UILandscapeListFocusedController picker;
    public UITextInput nameInput;

    [SerializeField]
    private Sprite _avatarPicker;
    [SerializeField]
    private NativeTextSprite _imageText;
    [SerializeField]
    private CommonButton buttonSave;

    #region privates

    /// <summary>
    /// Avatar ID of the focused picker item, -1 for the custom avatar. Save compares it with
    /// UserProfile.avatarID.
    /// </summary>
    private int _iconID;

    #endregion

    #region MonoBehavior API

    private void Awake()
    {
        GenerateAvatarList();
        // Below VIP level 1 the user must first confirm a gold purchase, and the upload charges
        // EconomyData.CustomAvatarPrice. VIP users upload at price 0.
        _avatarPicker.touchableObject.SetClickEvent(() =>
        {
            if (UserProfile.vipLevel < 1)
            {
                DialogManager.LoadCustomAvatarByGold(() =>
                {
                    UploadAvatar(EconomyData.CustomAvatarPrice);
                });
            }
            else
            {
                UploadAvatar(0);
            }
        });

        picker.delegateOnMoveing += OnListMovingUpdate;

        buttonSave.touchableObject.SetClickEvent(() =>
            {
                Save();
            });
        this.nameInput.delegateOnTextFilte += OnTextFilter;
        this.nameInput.delegateOnDisplayTextFilte += OnDisplayTextFilter;
        this.nameInput.delegateStatus += OnNameInputActive;
    }

    private void OnNameInputActive(bool isActive)
    {
        if (isActive)
        {
            AudioController.PlayButtonClick();
        }
    }

    private void UploadAvatar(int requestGold)
    {
        // The picked image is resized to 109 by 109 and saved under a new unique file name for
        // this user. The picker's string result is ignored. Instead, the user's avatar files are
        // cleared using the new name's append part, and the texture is read back with
        // LoadMyCustomAvatar.
        ImagePicker.SetResultImageSize(109, 109);
        string newFileName = AvatarImagesManager.GenerateUniqueAvatarFileName(UserProfile.userID);
        ImagePicker.Open(StorageManager.AvatarPathRoot, newFileName,
            delegate (string _)
            {
                DialogManager.ShowNetworking();
                StorageManager.ClearAvatarFilesByUserID(UserProfile.userID, AvatarImagesManager.GetAppendNameFromFileName(newFileName));
                StorageManager.LoadMyCustomAvatar(delegate (Texture2D newAvatar)
                {
                    AvatarImagesManager.UpdateMyCustomAvatarImageOnCloud(newFileName, newAvatar, requestGold,
                        delegate
                        {
                            // With no custom item yet, one is inserted at position 0. Otherwise
                            // the existing item is set to -1 again. Profile listeners are notified
                            // before the custom item is focused.
                            int itemIndex = FindItemIndexFromAvatarID(-1);
                            if (itemIndex < 0)
                            {
                                GenerateAvatar(0, -1);
                            }
                            else
                            {
                                picker.container[itemIndex].GetComponent<AvatarPickerItemView>().SetAvatarID(-1);
                            }
                            UserProfile.ForceNotifyAvatarChange();
                            LocateToCustomAvatar();
                            DialogManager.HideNetworking();
                        }, OnUploadAvatarError);
                });
            }
        );
    }

    //add for test
    [ContextMenu("testupload")]
    public void testUpdateload()
    {
        // Runs the upload success path from the inspector context menu with a blank 100 by 100
        // texture and no charge. Unlike UploadAvatar, it does not call ForceNotifyAvatarChange.
        string newFileName = AvatarImagesManager.GenerateUniqueAvatarFileName(UserProfile.userID);
        Texture2D tx = new Texture2D(100, 100);
        AvatarImagesManager.UpdateMyCustomAvatarImageOnCloud(newFileName, tx, 0, delegate
        {
            int itemIndex = FindItemIndexFromAvatarID(-1);
            if (itemIndex < 0)
            {
                GenerateAvatar(0, -1);
            }
            else
            {
                picker.container[itemIndex].GetComponent<AvatarPickerItemView>().SetAvatarID(-1);
            }
            LocateToCustomAvatar();
            DialogManager.HideNetworking();
        }, OnUploadAvatarError);
    }

    private void OnUploadAvatarError()
    {
        // Hides the networking indicator left by UploadAvatar, then warns with the
        // DialogUploadAvatarFailed text.
        DialogManager.HideNetworking();
        WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
        WarningDialogSetting setting = new WarningDialogSetting();
        setting.warningStr = StringConfig.GetString("DialogUploadAvatarFailed");
        dialog.Setup(setting);
        dialog.Show();
    }

    private void OnDestroy()
    {
        picker.delegateOnMoveing -= OnListMovingUpdate;
        this.nameInput.delegateOnTextFilte -= OnTextFilter;
        this.nameInput.delegateOnDisplayTextFilte -= OnDisplayTextFilter;
        this.nameInput.delegateStatus -= OnNameInputActive;
    }

    #region TextInput

    /// <summary>
    /// Stored text keeps at most GameConstant.maxPlayerNickNameLength characters; shorter text
    /// passes through unchanged.
    /// </summary>
    private string OnTextFilter(string text)
    {
        string result = text;
        if (result.Length > GameConstant.maxPlayerNickNameLength)
        {
            result = result.Substring(0, GameConstant.maxPlayerNickNameLength);
        }
        return result;
    }
    /// <summary>
    /// After the same cut, drops leading characters until the rendered width, multiplied by the
    /// mesh's x scale, fits in 175 units. This keeps the end of a long name visible. For example,
    /// if the text measures 200 and dropping three characters brings it to 170, the display starts
    /// at index 3. The mesh text is set first so CalculateWidth measures this text.
    /// </summary>
    private string OnDisplayTextFilter(string text)
    {
        if (text.Length > GameConstant.maxPlayerNickNameLength)
        {
            text = text.Substring(0, GameConstant.maxPlayerNickNameLength);
        }
        //calcuate suffix
        float maxMeshWidth = 175f;
        float meshScale = nameInput.mDisplayText.transform.localScale.x;
        nameInput.mDisplayText.text = text;
        int start = 0;
        while (nameInput.mDisplayText.CalculateWidth(start, text.Length - start, 0) * meshScale > maxMeshWidth)
        {
            start++;
        }
        return text.Substring(start, text.Length - start);
    }
    #endregion

    #region list control delegate

    private void OnListMovingUpdate()
    {
        // Scale falls linearly from 1.2 at the centre to 1 at 100 units off centre, for example
        // 1.1 at 50, and stays 1 beyond that. Items more than 200 units away are skipped and keep
        // their last scale.
        for (int i = 0; i < picker.container.itemCount; ++i)
        {
            UIContainerItem item = picker.container[i];
            float absPosX = Mathf.Abs(item.transform.localPosition.x);
            if (absPosX > 200)
            {
                continue;
            }
            float scale = 1.2f - 0.2f * absPosX / 100f;
            if (scale < 1)
            {
                scale = 1;
            }
            item.transform.localScale = new Vector3(scale, scale, 1);
        }
    }

    #endregion

    private void Start()
    {
    }

    #endregion

    #region private

    private void Save()
    {
        // An empty name stops the save with a warning and changes nothing.
        if (string.IsNullOrEmpty(this.nameInput.mText))
        {
            WarningDialog dialog = DialogManager.LoadDialog<WarningDialog>();
            WarningDialogSetting setting = new WarningDialogSetting();
            setting.warningStr = StringConfig.GetString("textPlayerName");
            dialog.Setup(setting);
            dialog.Show();
            return;
        }
        if (_iconID != UserProfile.avatarID)
        {
            // The local profile value is changed before the request is sent, and the empty
            // callback leaves it as set. The name below works the same way.
            UserProfile.avatarID = _iconID;
            DRNetwork.RequestUpdateAvatar(UserProfile.avatarID,
                delegate { });
        }

        if (this.nameInput.mText != UserProfile.nickname)
        {
            UserProfile.nickname = this.nameInput.mText;
            DRNetwork.RequestUpdatePlayerName(this.nameInput.mText,
                delegate { });
        }
        GaragePageController.Back();
    }

    private void GenerateAvatarList()
    {
        // Every focus change records the focused item's avatar ID.
        this.picker.delegateOnItemFocused += delegate (int itemIndex)
        {
            _iconID = picker.container[itemIndex].GetComponent<AvatarPickerItemView>().GetAvatarID;
        };

        // Basic avatars get IDs 0 to avatarBasicCount - 1 in list order. The custom item exists
        // only when the user has a custom avatar version, and goes in front at position 0.
        for (int i = 0; i < GameConfig.constants.avatarBasicCount; ++i)
        {
            GenerateAvatar(i);
        }
        if (!string.IsNullOrEmpty(UserProfile.customAvatarVersion))
        {
            GenerateAvatar(0, -1);
        }
        picker.container.UpdateChildrensTouchClipBounds();

    }

    /// <summary>
    /// Appends an item whose avatar ID equals its index.
    /// </summary>
    private void GenerateAvatar(int index)
    {
        GameObject itemObj = GameObject.Instantiate(avatarPickerItem) as GameObject;
        AvatarPickerItemView itemView = itemObj.GetComponent<AvatarPickerItemView>();
        itemView.SetAvatarID(index);
        itemView.transform.parent = picker.transform;
        itemView.transform.localPosition = new Vector3(0, 0, -1);
        picker.container.AddItem(itemView);
    }

    /// <summary>
    /// Inserts an item with the given ID at position pos, then centres the picker on it and
    /// rescales the items.
    /// </summary>
    private void GenerateAvatar(int pos, int id)
    {
        GameObject itemObj = GameObject.Instantiate(avatarPickerItem) as GameObject;
        AvatarPickerItemView itemView = itemObj.GetComponent<AvatarPickerItemView>();
        itemView.SetAvatarID(id);
        itemView.transform.parent = picker.transform;
        itemView.transform.localPosition = new Vector3(0, 0, -1);
        picker.container.AddItem(itemView, pos);
        picker.LocateTo(FindItemIndexFromAvatarID(id));
        OnListMovingUpdate();
    }

    /// <summary>
    /// Linear search by avatar ID; returns -1 when no item matches.
    /// </summary>
    private int FindItemIndexFromAvatarID(int avatarID)
    {
        for (int i = 0; i < picker.container.itemCount; ++i)
        {
            if (picker.container[i].GetComponent<AvatarPickerItemView>().GetAvatarID == avatarID)
            {
                return i;
            }
        }
        return -1;
    }

    public bool showButtonAdd
    {
        set
        {
            // Enabling gives the upload button its normal shader, touch and white text. Disabling
            // gives it a grey shader, no touch and grey text. DontRequireReceiver avoids an error
            // when no child handles ChangeShaderTo.
            if (value)
            {
                _avatarPicker.BroadcastMessage("ChangeShaderTo", "Lantevan2D/UnlitTransparentVertexColor", SendMessageOptions.DontRequireReceiver);
                _avatarPicker.touchableObject.IsTouchEnable = true;
                _imageText.textMesh.Color = Color.white;
            }
            else
            {
                _avatarPicker.BroadcastMessage("ChangeShaderTo", "DragRacing/GreyScale", SendMessageOptions.DontRequireReceiver);
                _avatarPicker.touchableObject.IsTouchEnable = false;
                _imageText.textMesh.Color = Color.grey;
            }
        }
    }

    public void Show()
    {
        // The selection and name field are seeded from the profile, so saving without edits sends
        // no request. The panel then slides from y 854 to y -20 in 0.5 s and calls OnShowEnd on
        // this object.
        _iconID = UserProfile.avatarID;
        this.nameInput.mText = UserProfile.nickname;
        gameObject.SetActive(true);
        transform.localPosition = new Vector3(0, 854, -2f);

        iTween.MoveTo(gameObject, iTween.Hash(
            "islocal", true,
            "position", new Vector3(0, -20, -2f),
            "time", 0.5f,
            "easetype", iTween.EaseType.linear,
            "oncomplete", "OnShowEnd"));

        BlackFade.FadeTo(0.5f, 0.8f);
        picker.LocateTo(FindItemIndexFromAvatarID(_iconID));
        OnListMovingUpdate();
    }

    private void OnShowEnd()
    {
        // Touch clip bounds are refreshed once the panel is in its final place, then step 2 is
        // reported to the tutorial.
        picker.container.UpdateChildrensTouchClipBounds();
        GarageController.AniDoneForTutorial(2);
    }

    public void Hide()
    {
        BlackFade.FadeTo(0.5f, 0);
        // Stopping the tween keeps OnShowEnd from running for a panel hidden mid-slide.
        iTween.Stop(gameObject);
        gameObject.SetActive(false);
    }

    private void LocateToCustomAvatar()
    {
        // Does nothing when the list has no custom item. Otherwise it selects that item in _iconID
        // directly rather than waiting for the focus event.
        int itemIndex = FindItemIndexFromAvatarID(-1);
        if (itemIndex < 0)
        {
            return;
        }
        _iconID = -1;
        this.picker.LocateTo(itemIndex);
        OnListMovingUpdate();
    }
    #endregion


}
