/*
 * Shows one avatar choice in a picker list and loads its image on demand. SetAvatarID stores the
 * ID and shows a loading circle. An ID of -1 loads the signed-in player's custom avatar by user ID
 * and avatar version; any other ID loads a built-in default avatar. The load callback hides the
 * circle and puts the loaded region on the icon sprite.
 */
using UnityEngine;

public class AvatarPickerItemView : UIContainerItem
{
    [SerializeField]
    private Sprite iconSprite;

    private int avatarID = 0;

    [SerializeField]
    private LoadingCircle tLoadingCircle;

    void Awake()
    {
        tLoadingCircle.Hide();
    }
    
    public void SetAvatarID(int avatarID)
    {
        this.avatarID = avatarID;

        tLoadingCircle.Show();

        if (avatarID == -1)
        {
            // 如果是-1，代表下载玩家的avatar，访问avatarimagesmanager
            AvatarImagesManager.LoadByUserID(UserProfile.userID, UserProfile.customAvatarVersion, (tAvatarRegion) =>
            {
                // Unity's overloaded == reports a destroyed object as null, so a load that
                // finishes after this item was destroyed returns here instead of touching freed
                // sprites.
                if (this == null)
                {
                    return;
                }

                tLoadingCircle.Hide();
                iconSprite.SetImageRegion(tAvatarRegion);
            });
        }
        else
        {
            // 如果不是-1，代表加载默认头像
            AvatarImagesManager.LoadDefaultAvatarAsync(avatarID, (tAvatarRegion2) =>
            {
                if (this == null)
                {
                    return;
                }

                tLoadingCircle.Hide();
                iconSprite.SetImageRegion(tAvatarRegion2);
            });
        }
    }

    #region Properties

    public int GetAvatarID
    {
        get
        {
            return avatarID;
        }
    }

    /// <summary>
    /// Reports a fixed 136 by 136 size to the UIContainerItem base, whatever the loaded image
    /// measures.
    /// </summary>
    public override Vector2 vectorSize
    {
        get
        {
            return new Vector2(136f, 136f);
        }
    }
    
    #endregion
}
