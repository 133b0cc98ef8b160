/*
 * Enumerates training outcomes: Pass is 0 and default, Failed is 1.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceTraining {
  [Serializable]
  public enum TrainingOperator {
    Pass = 0,
    Failed = 1,
  }
}
