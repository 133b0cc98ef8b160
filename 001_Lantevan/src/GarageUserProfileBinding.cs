/*
 * Keeps the garage's avatar, name and VIP badge in step with the local profile, and opens a
 * profile view when tapped. Start shows the current values once, and UserProfile events apply
 * later changes. When the Friend page opens, those events are dropped and the view shows
 * OtherGarageController.userInfo instead.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using UnityEngine;

public class GarageUserProfileBinding : BaseMonoBehaviour
{
    private GarageUserProfileView userProfileView;

    private void Awake()
    {
        userProfileView = GetComponent<GarageUserProfileView>();
        RegisterDelegate();
        GaragePageController.delegateOnPageChange += OnPageChanged;
        touchableObject.SetDownEvent(() => { return true; });
        // In the garage scene a tap opens the own profile page. In any other scene it loads the
        // visited player's profile dialog with touchable set to false.
        touchableObject.SetClickEvent(() =>
            {
                AudioController.Play("close");
                if (SceneController.currentType == SceneController.Type.Garage)
                {
                    GaragePageController.ToPage(GaragePageController.PageType.ProfileView, false, null);
                }
                else
                {
                    //to other page
                    ProfileViewController.LoadPlayerProfileDialog(OtherGarageController.userInfo.userId, false);
                }
            });
    }

    private void Start()
    {
        OnAvatarUpdate(UserProfile.avatarID);
        OnDisplayNameUpdate(UserProfile.nickname);
        OnVipLevelUpdate(UserProfile.vipLevel);
    }

    private void OnDestroy()
    {
        // Removing handlers that OnPageChanged already removed is harmless for C# delegates.
        UnregisterDelegate();
        GaragePageController.delegateOnPageChange -= OnPageChanged;
    }

    private void RegisterDelegate()
    {
        UserProfile.delegateOnAvatarChange += OnAvatarUpdate;
        UserProfile.delegateOnNameChange += OnDisplayNameUpdate;
        UserProfile.delegateOnVIPLevelUpdate += OnVipLevelUpdate;
    }

    private void UnregisterDelegate()
    {
        UserProfile.delegateOnAvatarChange -= OnAvatarUpdate;
        UserProfile.delegateOnNameChange -= OnDisplayNameUpdate;
        UserProfile.delegateOnVIPLevelUpdate -= OnVipLevelUpdate;
    }

    private void OnPageChanged(GaragePageController.PageType lastPageType, GaragePageController.PageType currentPageType)
    {
        if (currentPageType == GaragePageController.PageType.Friend)
        {
            // Unsubscribing first keeps later changes to the local profile from overwriting the
            // visited player's details.
            UnregisterDelegate();
            //set to other user info
            UserInfo otherUserInfo = OtherGarageController.userInfo;
            userProfileView.Avatar.SetAvatarID((int)otherUserInfo.avatalType, otherUserInfo.userId, otherUserInfo.avatarPicVersion);
            userProfileView.Avatar.IsVip = otherUserInfo.vipLevel > 0;
            userProfileView.PlayerNameViewer.SetName(otherUserInfo.nickname, otherUserInfo.vipLevel);
        }
    }
    private void OnAvatarUpdate(int newAvatarId)
    {
        userProfileView.Avatar.SetAvatarID(newAvatarId);
    }
    private void OnDisplayNameUpdate(string newName)
    {
        // The name viewer also takes the VIP level, read here from UserProfile.
        userProfileView.PlayerNameViewer.SetName(newName, UserProfile.vipLevel);
    }
    private void OnVipLevelUpdate(int vipLevel)
    {
        userProfileView.Avatar.IsVip = vipLevel > 0;
    }
}
