/*
 * Assigns an explicit integer to every service identifier, in two blocks without gaps: 1 through
 * 24 and 200 through 298. Because each value is written out, reordering or inserting members
 * changes no existing number. The compiler does not stop two members from sharing a value, though,
 * so a new member needs an unused number such as 25 or 299. Comments group the upper block by
 * feature, and several features pair a request member with a Publish member, as JoinGuild does
 * with PublishJoinGuild.
 */
using System;

namespace Lantevan.JallaBex.Service {
  [Serializable]
  public enum ServiceIDs {
    /// <summary>
    /// Numbering starts at 1, so default(ServiceIDs), which is 0, names no member.
    /// </summary>
    GameInit = 1,
    Logon = 2,
    RefreshConfig = 3,
    RefreshDiscount = 4,
    PublishProclaim = 5,
    PublishPrivateInform = 6,
    IMMessage = 7,
    UpdateExp = 8,
    UpdateMoney = 9,
    UpdateGlory = 10,
    GetDiscounts = 11,
    GetGiftPackages = 12,
    GetProclaims = 13,
    ThirdPartyIAP = 14,
    PutGcm = 15,
    KillUser = 16,
    ForbidUserTalk = 17,
    /// <summary>
    /// PublishUpdateMoney through PublishForbidUserTalk, 18 to 22, match members 9, 8, 10, 16 and
    /// 17 by name, with Money and Exp in swapped order.
    /// </summary>
    PublishUpdateMoney = 18,
    PublishUpdateExp = 19,
    PublishUpdateGlory = 20,
    PublishKillUser = 21,
    PublishForbidUserTalk = 22,
    GetMaxGiftNum = 23,
    GetMaxProclaimNum = 24,

    /// <summary>
    /// After 24 the numbering restarts at 200, so 25 through 199 name no member; casting such an
    /// integer to ServiceIDs still succeeds and gives an unnamed value.
    /// </summary>
    RegMsg = 200,
    UnRegMsg = 201,
    MsgResendRequest = 202,

    BindAccount = 203,
    UnBindAccount = 204,

    UpdateName = 205,
    UploadAvatar = 206,
    UpdateAvatar = 207,
    UpgradeCar = 208,
    UpdatePower = 209,
    FitCar = 210,
    DesignCar = 211,
    BuyCar = 212,
    BuyPower = 213,
    ChangeMainCar = 214,
    ChangePlate = 215,
    PickupCar = 216,
    PickupAssembly = 217,
    EnterFriendGarage = 218,
    PraiseCar = 219,

    QueryUser = 220,
    CustomProperty = 221,
    DelPrivateInform = 222,
    
    GetUserRank = 223,
    GetUserWeeklyRank = 224,
    CollectUserSortAward = 225,
    GetGuildRank = 226,
    GetGuildWeeklyRank = 227,
    CollectGuildSortAward = 228,
    
    // Friend
    Friend = 229,
    FriendApprove = 230,

    // In-APP Purchasing
    RefreshIAPItems = 231,
    IAP = 232,
    CompleteOfferwall = 233,

    // Race
    QueryRacingInfo = 234,
    SubmitReplay = 235,
    QueryReplay = 236,

    InitRandomRace = 237,
    StartRandomRace = 238,
    SubmitRandomRace = 239,

    JoinRacing = 240,
    StartElimination = 241,
    SubmitRacingResult = 242,
    ExitRacing = 243,
    PublishJoinUser = 244,
    PublishSubmitEliminationResult = 245,
    PublishResult = 246,
    CollectRacingAward = 247,
    PublishCollectEliminationAward = 248,

    /// <summary>
    /// The rank members run 249 to 257, with Training at 253 placed among them.
    /// </summary>
    JoinRank = 249,
    StartRank = 250,
    SubmitRankResult = 251,
    GetRankList = 252,
    Training = 253,
    PublishRankDown = 254,
    CollectRankAward = 255,
    PublishRankEnd = 256,
    PublishCollectRankAward = 257,

    ListChallenge = 258,
    RefreshOpps = 259,
    NewChallenge = 260,
    SubmitChallengeResult = 261,
    PublishNewChallenge = 262,
    PublishChallengeResult = 263,
    RefuseChallenge = 264,
    GiveUpChallenge = 265,
    RemoveHistory = 266,

    // Guild
    CreateGuild = 267,
    DeleteGuild = 268,
    ConfigGuild = 269,
    JoinGuild = 270,
    QuitGuild = 271,
    QueryGuild = 272,
    GetUnknownUser = 273,

    PermitJoinGuild = 274,
    PublishJoinGuild = 275,
    PublishPermitJoinGuild = 276,
    PublishDeleteGuild = 277,
    PublishFriendJoinGuild = 278,
    PublishQuitGuild = 279,

    // Cloud
    CloudFile = 280,
    AssetVersion = 281,

    // Task
    QueryTask = 282,
    CollectTaskAward = 283,
    
    PublishTaskComplete = 284,

    // Vip
    PublishVIPLevelUpdate = 285,
    PurchaseVIP = 286,

    // Resource
    FileResource = 287,

    // Gift Package
    BuyGiftPackage = 288,

    // Daily Award
    CollectDailyAward = 289,

    // Spread Award
    CollectSpreadAward = 290,

    // Manual Elimination
    JoinManualElimination = 291,
    ManualElimanationFillAI = 292,
    ManualElimanationRound = 293,
    ManualElimanationDelete = 294,

    // IAP Success
    PublishIAPSuccess = 295,

    // Unique Code
    GetUniqueCode = 296,
    ImportUniqueCode = 297,

    // GCM Code
    RegGcmCode = 298,
  }
}
