/*
 * Wraps Unity PlayerPrefs with typed getters and setters. Each getter's second argument is the
 * value returned when the key is absent, and Save writes pending changes to disk. Values set here
 * are written to disk by Save.
 */
using UnityEngine;


namespace Lantevan.Base
{
    public static class DefaultPreferenceUtil
    {
        public static void SetBoolean(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static bool GetBoolean(string key, bool value)
        {
            // Booleans are stored as the ints 1 and 0, so any stored int other than 1 reads back
            // as false.
            return PlayerPrefs.GetInt(key, value ? 1 : 0) == 1;
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public static int GetInt(string key, int value)
        {
            return PlayerPrefs.GetInt(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        public static float GetFloat(string key, float value)
        {
            return PlayerPrefs.GetFloat(key, value);
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public static string GetString(string key, string value)
        {
            return PlayerPrefs.GetString(key, value);
        }
        

        public static void Save()
        {
            PlayerPrefs.Save();
        }
    }
}
