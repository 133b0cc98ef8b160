using Lantevan.Jallabex.Protocol.RaceBasic;
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Fills the player profile dialog either from the local profile or from a server FriendInfo.
/// </summary>
public class ProfileViewController
{
    // 看到资料后,点击我的名片访问自己,就是 self same
    public static Coroutine LoadMyProfileView(bool selfSame = true)
    {
        // selfSame true means the dialog is the garage profile page: avatar clicks open the editor
        // and closing goes back a page; otherwise closing just hides it.
        return DialogManager.LoadDialogAsync<PlayerProfileDialog>(delegate (PlayerProfileDialog dialog)
        {
            dialog.userId = UserProfile.userID;
            dialog.avatarSprite.SetAvatarID(UserProfile.avatarID, UserProfile.userID, UserProfile.customAvatarVersion);
            dialog.avatarSprite.vipLevel = UserProfile.vipLevel;
            dialog.playerName = UserProfile.nickname;
            dialog.carLevel = UserProfile.UserLevel;
            dialog.carExperience = UserProfile.Exp;
            dialog.SetFriendsInfo(SocialController.friendsCount, UserProfile.maxFriendsCount);
            dialog.SetCarsInfo(GarageProfile.carsCount, GameConfig.constants.cars.Count());
            dialog.hasClubInfo = true;
            dialog.noTouch = false;
            dialog.isSelf = selfSame;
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
            // Race counters are shown divided by 1000, so a win count of 2500 displays as 2.5.
            dialog.raceWin = UserProfile.raceRecord.winCount / 1000f;
            dialog.raceWinStreakMax = UserProfile.raceRecord.streakWinMax / 1000f;
            dialog.raceWinStreak = UserProfile.raceRecord.streakWin / 1000f;
            dialog.raceTotal = UserProfile.raceRecord.totalCount / 1000f;
            dialog.winRate = UserProfile.winRate;
            dialog.winTotal = UserProfile.raceRecord.raceCount;
            dialog.winPositive = UserProfile.raceRecord.winPositiveCount;
            dialog.aiRace.level = UserProfile.CurrentCar.car_battle_data.branding;
            dialog.blackMarketLevel = UserProfile.CurrentCar.car_battle_data.realismValue;
            // Club info is set only while in a club; otherwise just the not-in-club flag.
            if (ClubController.IsJoinedClub)
            {
                dialog.SetClubInfo(ClubController.ClubInfo.UserGuildData.Level, ClubController.ClubInfo.UserGuildData.Rank);
            }
            else
            {
                dialog.isInClub = ClubController.IsJoinedClub;
            }
            dialog.SetGloryInfo(UserProfile.clubScore, UserProfile.clubRank);
            dialog.vipTime.isVip = UserProfile.IsVip;
            if (UserProfile.IsVip)
            {
                // The VIP level is passed as the remaining-days value here.
                dialog.vipTime.remainDays = UserProfile.vipLevel;
            }
            dialog.isVip = UserProfile.IsVip;
            dialog.isKing = UserProfile.isKing;
            dialog.Show();
            // The countdown starts after Show, and only for VIP players.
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
        // Copies captured by the network callback.
        bool t = touchable;
        int Id = id;
        DialogManager.ShowNetworking();
        DRNetwork.RequestFriendInfo(Id, delegate (ResponseFriend r)
        {
            // Viewing one's own profile through search always turns touch off.
            LoadPlayerProfileDialog(r.friend_info, t && !(Id == UserProfile.userID));
            DialogManager.HideNetworking();
        });
    }

    public static Coroutine LoadPlayerProfileDialog(FriendInfo friendInfo, bool touchable = true)
    {
        // Returns null with no dialog when the server sent no player info.
        if (friendInfo == null)
        {
            return null;
        }

        return DialogManager.LoadDialogAsync<PlayerProfileDialog>(delegate (PlayerProfileDialog dialog)
        {
            dialog.userId = friendInfo.UserID;
            dialog.avatarSprite.SetAvatarID((int)friendInfo.AvatarID, friendInfo.UserID, friendInfo.Custom);
            dialog.avatarSprite.vipLevel = friendInfo.vip_level;
            dialog.playerName = friendInfo.Name;
            dialog.carLevel = friendInfo.Level;
            dialog.carExperience = friendInfo.garage_experience;
            dialog.SetFriendsInfo(friendInfo.friends_count, friendInfo.friends_count_max);
            CarDataObject car = GameConfig.FindCarByID(friendInfo.CarID);
            dialog.hasClubInfo = false;
            // noTouch gets the touchable argument unchanged.
            dialog.noTouch = touchable;
            dialog.SetCloseEvent(delegate
            {
                dialog.Hide();
            });

            dialog.raceWinStreakMax = friendInfo.race_record.streakWinMax / 1000f;
            dialog.raceWin = friendInfo.race_record.winCount / 1000f;
            dialog.raceWinStreak = friendInfo.race_record.streakWin / 1000f;
            dialog.raceTotal = friendInfo.race_record.totalCount / 1000f;
            // A player with no races shows a win rate of 1; otherwise wins over races, e.g. 3 of 4
            // gives 0.75.
            if (friendInfo.race_record.raceCount == 0)
            {
                dialog.winRate = 1f;
            }
            else
            {
                dialog.winRate = friendInfo.race_record.raceWinCount * 1f / friendInfo.race_record.raceCount;
            }
            dialog.winTotal = friendInfo.race_record.raceCount;
            dialog.winPositive = friendInfo.race_record.winPositiveCount;

            dialog.aiRace.level = car.branding;
            dialog.blackMarketLevel = car.realismValue;

            dialog.SetCarsInfo(friendInfo.cars_count, GameConfig.constants.cars.Count());
            dialog.SetClubInfo(friendInfo.club_prestige, friendInfo.club_rank);
            // A negative club prestige marks a player with no club.
            dialog.isInClub = friendInfo.club_prestige >= 0;
            dialog.SetGloryInfo(friendInfo.Score, friendInfo.glory_rank);
            dialog.SetVisitEvent(delegate
            {
                // Visiting the garage also unloads the profile dialog.
                SceneController.ToOtherGarage(friendInfo.UserID);
                ProfileViewController.UnloadMyProfileView();
            });
            dialog.vipTime.isVip = friendInfo.vip_level > 0;
            if (friendInfo.vip_level > 0)
            {
                dialog.vipTime.remainDays = friendInfo.vip_level;
            }
            dialog.isVip = friendInfo.vip_level > 0;
            dialog.isKing = friendInfo.is_king;
            dialog.Show();
            if (friendInfo.vip_level > 0)
            {
                dialog.StartVipTimeCount(TimeSpan.FromSeconds(friendInfo.vip_duration_seconds));
            }
        });
    }
}
