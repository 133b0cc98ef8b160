/*
 * Stores the new-user flag in PlayerPrefs, inverted: a missing key or 0 means new, 1 means not
 * new.
 */
using Lantevan;
using Lantevan.Jallabex.Protocol.GameData;
using UnityEngine;

public class ApplicationData {
    public static bool IsNewUser {
        get {
            return PlayerPrefs.GetInt("PrefIsNewUser", 0) == 0;
        }

        set {
            PlayerPrefs.SetInt("PrefIsNewUser", value ? 0 : 1);
        }
    }
}
