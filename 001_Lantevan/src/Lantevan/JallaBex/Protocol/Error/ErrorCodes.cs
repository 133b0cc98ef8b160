/*
 * Enumerates error codes with explicit values: 0 through 37 run without gaps, and a second group
 * runs from 100 through 103.
 */
using System;
namespace Lantevan.Jallabex.Protocol.Error
{
	[Serializable]
	public enum ErrorCodes {
	  /// <summary>
	  /// None is 0, so default(ErrorCodes) is None.
	  /// </summary>
	  None = 0,
	  InternalError = 1,
	  DataMismatch = 2,
	  InvalidOperation = 3,
	  NotEnoughDollar = 4,
	  NotEnoughGold = 5,
	  NotEnoughClubScore = 6,
	  EliminationNotFinished = 7,
	  NotInEliminationRace = 8,
	  NoAwardPossible = 9,
	  PickupAssemblyFailed = 10,
	  PickupCarFailed = 11,
	  QueryReplayFailed = 12,
	  AddExpCannotNegative = 13,
	  AlreadyInGuild = 14,
	  GuildNotExists = 15,
	  NotInGuild = 16,
	  GuildFull = 17,
	  NotGuildManager = 18,
	  RaceUnavailable = 19,
	  VipLevelNotSupport = 20,
	  NotEnoughUserPower = 21,
	  CarNotExists = 22,
	  FailUploadReplay = 23,
	  RankTimeout = 24,
	  RankNotFinished = 25,
	  NotInRankRace = 26,
	  UserExited = 27,
	  TaskNotComplete = 28,
	  NullAvatarFileName = 29,
	  IAPVerifyFail = 30,
	  MyFriendFull = 31,
	  HisFriendFull = 32,
	  HasBind = 33,
	  HasLikedFacebook = 34,
	  HasFollowedTwitter = 35,
	  HasRatedGame = 36,
	  NullUserId = 37,
	  /// <summary>
	  /// Values jump from 37 to 100, so 38 through 99 name no member; casting such a number still
	  /// yields a value, just an unnamed one.
	  /// </summary>
	  BindError = 100,
	  DuplicateLogon = 101,
	  WrongBillingType = 102,
	  WrongOS = 103,
	}
}
