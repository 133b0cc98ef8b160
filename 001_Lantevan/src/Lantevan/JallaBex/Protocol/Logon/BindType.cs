/*
 * Enumerates account binding kinds: Facebook is 0, GooglePlus is 1.
 */
using System;

namespace Lantevan.jallabex.protocol.Logon {
  [Serializable]
  public enum BindType
  {
    Facebook = 0,
    GooglePlus = 1,
  }
}
