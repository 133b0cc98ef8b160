/*
 * Opens the player profile dialog, filled either from the local user's own data or from a
 * FriendInfo for another player. Both fillers run in the callback of DialogManager.LoadDialogAsync
 * and return its Coroutine. Each sets the display fields, calls Show, and only after that starts
 * the VIP countdown for a VIP player. The overload taking an ID shows a networking indicator,
 * requests the friend info and passes the result to the FriendInfo overload.
 */
using Lantevan.Jallabex.Protocol.RaceBasic;
using System;
using System.Linq;
using UnityEngine;

public class ProfileViewController
{
    // 看到资料后,点击我的名片访问自己,就是 self same
    public static Coroutine LoadMyProfileView(bool selfSame = true)
    {
        // With selfSame, tapping the avatar opens the profile editor and closing goes back a
        // garage page. Without it, the avatar tap does nothing and closing only hides the dialog.
        // The visit button stays off for the own profile.
        return DialogManager.LoadDialogAsync<PlayerProfileDialog>(delegate (PlayerProfileDialog dialog)
        {
            dialog.garageIndex = UserProfile.userID;
            dialog.avatarView.SetAvatarID(UserProfile.avatarID, UserProfile.userID, UserProfile.customAvatarVersion);
            dialog.avatarView.frame = UserProfile.vipLevel;
            dialog.profilePath = UserProfile.nickname;
            dialog.level = UserProfile.UserLevel;
            dialog.rankIndex = UserProfile.Exp;
            dialog.SetFriendsInfo(SocialController.FriendsCount, UserProfile.maxFriendsCount);
            dialog.SetCarsInfo(GarageProfile.CollectedNum, GameConfig.Instance.carOption.Count());
            dialog.hasClub = true;
            dialog.visitButtonEnabled = false;
            dialog.isGarage = selfSame;
            dialog.SetAvatarClickEvent(delegate
                 {
                     if (selfSame)
                     {
                         AudioController.PlayButtonClick();
                         GaragePageController.ToPage(GaragePageController.PageType.ProfileEditor, false, null);
                     }
                 });
            dialog.SetCloseEvent(delegate
            {
                if (selfSame)
                {
                    GaragePageController.Back();
                }
                else
                {
                    dialog.Hide();
                }
            });
            dialog.quarterTime = UserProfile.raceRecord.winCount / 1000f;
            dialog.halfTime = UserProfile.raceRecord.streakWinMax / 1000f;
            dialog.to60Time = UserProfile.raceRecord.streakWin / 1000f;
            dialog.to100Time = UserProfile.raceRecord.totalCount / 1000f;
            dialog.winRate = UserProfile.winRate;
            dialog.totalRaceRatio = UserProfile.raceRecord.raceCount;
            dialog.championRatio = UserProfile.raceRecord.winPositiveCount;
            dialog.brandLogo.brandName = UserProfile.CurrentCar.car_battle_data.brandName;
            dialog.blackMarketLevel = UserProfile.CurrentCar.car_battle_data.realismValue;
            // hasClub starts true. It is cleared when the user is in no club; otherwise the club's
            // level and rank are shown.
            if (ClubController.IsJoinedClub)
            {
                dialog.SetClubInfo(ClubController.ClubInfo.UserGuildData.Level, ClubController.ClubInfo.UserGuildData.Rank.ToString());
            }
            else
            {
                dialog.hasClub = ClubController.IsJoinedClub;
            }
            dialog.SetGloryInfo(UserProfile.clubScore, UserProfile.clubRank);
            dialog.vip.IsVip = UserProfile.IsVip;
            if (UserProfile.IsVip)
            {
                dialog.vip.VipDays = UserProfile.vipLevel;
            }
            dialog.vipAvailable = UserProfile.IsVip;
            dialog.isKing = UserProfile.isKing;
            dialog.Show();
            if (UserProfile.IsVip)
            {
                dialog.StartVipTimeCount(UserProfile.VIPRemain);
            }
        });
    }

    public static void UnloadMyProfileView()
    {
        DialogManager.UnloadDialog<PlayerProfileDialog>();
    }

    // for search
    public static void LoadPlayerProfileDialog(int id, bool touchable = true)
    {
        // Looking up one's own ID turns touchable off, which disables the visit button. If the
        // response has no friend info, no dialog loads, but the indicator is still hidden.
        bool t = touchable;
        int Id = id;
        DialogManager.ShowNetworking();
        DRNetwork.RequestFriendInfo(Id, delegate (ResponseFriend r)
        {
            LoadPlayerProfileDialog(r.friend_info, t && !(Id == UserProfile.userID));
            DialogManager.HideNetworking();
        });
    }

    public static Coroutine LoadPlayerProfileDialog(FriendInfo friendInfo, bool touchable = true)
    {
        // Returns null without loading a dialog when there is no friend info.
        if (friendInfo == null)
        {
            return null;
        }

        return DialogManager.LoadDialogAsync<PlayerProfileDialog>(delegate (PlayerProfileDialog dialog)
        {
            dialog.garageIndex = friendInfo.UserID;
            dialog.avatarView.SetAvatarID((int)friendInfo.AvatarID, friendInfo.UserID, friendInfo.Custom);
            dialog.avatarView.frame = friendInfo.vip_level;
            dialog.profilePath = friendInfo.Name;
            dialog.level = friendInfo.Level;
            dialog.rankIndex = friendInfo.garage_experience;
            dialog.SetFriendsInfo(friendInfo.friends_count, friendInfo.friends_count_max);
            CarDataObject car = GameConfig.FindCarByID(friendInfo.CarID);
            dialog.hasClub = false;
            dialog.visitButtonEnabled = touchable;
            dialog.SetCloseEvent(delegate
            {
                dialog.Hide();
            });

            dialog.halfTime = friendInfo.race_record.streakWinMax / 1000f;
            dialog.quarterTime = friendInfo.race_record.winCount / 1000f;
            dialog.to60Time = friendInfo.race_record.streakWin / 1000f;
            dialog.to100Time = friendInfo.race_record.totalCount / 1000f;
            // Win rate is raceWinCount divided by raceCount, so 3 wins in 4 races gives 0.75. With
            // no races it shows 1.
            if (friendInfo.race_record.raceCount == 0)
            {
                dialog.winRate = 1f;
            }
            else
            {
                dialog.winRate = friendInfo.race_record.raceWinCount * 1f / friendInfo.race_record.raceCount;
            }
            dialog.totalRaceRatio = friendInfo.race_record.raceCount;
            dialog.championRatio = friendInfo.race_record.winPositiveCount;

            dialog.brandLogo.brandName = car.brandName;
            dialog.blackMarketLevel = car.realismValue;

            dialog.SetCarsInfo(friendInfo.cars_count, GameConfig.Instance.carOption.Count());
            dialog.SetClubInfo(friendInfo.club_prestige, friendInfo.club_rank.ToString());
            // Once the club info is set, hasClub is true only for a club_prestige of 0 or more.
            dialog.hasClub = friendInfo.club_prestige >= 0;
            dialog.SetGloryInfo(friendInfo.Score, friendInfo.glory_rank);
            // Visiting switches to the other player's garage scene and unloads the profile dialog.
            dialog.SetVisitEvent(delegate
            {
                SceneController.ToOtherGarage(friendInfo.UserID);
                ProfileViewController.UnloadMyProfileView();
            });
            dialog.vip.IsVip = friendInfo.vip_level > 0;
            if (friendInfo.vip_level > 0)
            {
                dialog.vip.VipDays = friendInfo.vip_level;
            }
            dialog.vipAvailable = friendInfo.vip_level > 0;
            dialog.isKing = friendInfo.is_king;
            dialog.Show();
            if (friendInfo.vip_level > 0)
            {
                // The remaining VIP time is built from vip_duration_seconds as a TimeSpan.
                dialog.StartVipTimeCount(TimeSpan.FromSeconds(friendInfo.vip_duration_seconds));
            }
        });
    }
}
