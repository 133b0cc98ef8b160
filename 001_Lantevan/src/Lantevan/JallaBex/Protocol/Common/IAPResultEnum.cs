/*
 * Declares enumerations for award actions and award kinds, purchase results, payment and
 * purchasing types, message types and resend types.
 */
using System;

namespace Lantevan.JallaBex.Protocol.Common {
  [Serializable]
  public enum AwardAction
  {
    BindFacebook = 0,
    FollowFacebook = 1,
    FollowTwitter = 2,
    RateGame = 3,
    BindGooglePlus = 4,
  }

  [Serializable]
  public enum AwardType
  {
    Dollor = 0,
    Gold = 1,
    Glory = 2,
  }

  public enum IAPResult{
    /// <summary>
    /// Numbering starts at 1, so default(IAPResult), which is 0, names no member.
    /// </summary>
    PurchasedAndConsumed = 1,
    PurchaseCancelled = 2,
    PurchasedNotConsumed = 3,
    /// <summary>
    /// Invalid has no explicit value, so it follows PurchasedNotConsumed and becomes 4.
    /// </summary>
    Invalid
  }

  /// <summary>
  /// type of payment
  /// </summary>
  [Serializable]
  public enum IAPType
  {
    Dollor = 0,
    Gold = 1,
  }

  [Serializable]
  public enum IMMessageType
  {
    CommonMessage = 1,
    TopicMesage = 2,
    RaceMessage = 3,
  }

  /// <summary>
  /// purchasing type
  /// </summary>
  [Serializable]
  public enum PurchaseType
  {
    Dollar = 0,
    Gold = 1,
    ClubScore = 2,
  }

  /// <summary>
  /// Resend Type
  /// </summary>
  [Serializable]
  public enum ResendType
  {
    /// <summary>
    /// Numbering starts at 1, so 0 names no ResendType member.
    /// </summary>
    Guild = 1,
    UserReceive = 2,
    UserSend = 3,
    Race = 4,
  }
}
