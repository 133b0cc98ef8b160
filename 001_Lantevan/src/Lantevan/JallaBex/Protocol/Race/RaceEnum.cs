/*
 * Declares race statuses, 0 to 2, and racing types, 0 to 6, both numbered without gaps.
 */
using System;

namespace Lantevan.Jallabex.Protocol.Race {
  [Serializable]
  public enum RaceStatus {
    Waiting = 0,
    ToAward = 1,
    Exit = 2,
  }

  [Serializable]
  public enum RacingType {
    Trainning = 0,
    General = 1,
    DailyLadder = 2,
    Challenging = 3,
    Tutorial = 4,
    RandomRace = 5,
    SuperLadder = 6,
  }


}
