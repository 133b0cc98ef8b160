/*
 * Enumerates task categories 0 to 4; Main is the default value.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic {
  [Serializable]
  public enum TaskCategory {
    Main = 0,
    Daily = 1,
    Random = 2,
    Vip = 3,
    Side = 4,
  } 
}
