/*
 * Enumerates proclaim kinds numbered 0 to 6, with Text as default.
 */
using System;

namespace Lantevan.Jallabex.Protocol.RaceBasic {
  [Serializable]
  public enum ProclaimType {
    Text = 0,
    NewCar = 1,
    NewDecal = 2,
    CarDiscount = 3,
    DecalDiscount = 4,
    Gift = 5,
    Pay = 6,
  }
}
