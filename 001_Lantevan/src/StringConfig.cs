/*
 * Loads localized strings from the Localize.unity3d bundle into two static dictionaries:
 * m_container from the localLanguage folder, which is English, and m_containerEN from the folder
 * named by the device's system language. Load clears both and starts RoutineLoad on
 * MainThreadRunner, so until the routine ends, lookups find fewer or no strings. GetString prefers
 * m_containerEN, falls back to m_container, and returns an empty string when neither has the key.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class StringConfig
{
    public static UnityEngine.Coroutine Load(bool replace = false)
    {
        m_containerEN.Clear();
        m_container.Clear();
        return MainThreadRunner.RunCoroutine(RoutineLoad(replace));
    }

    static IEnumerator RoutineLoad(bool replace = false)
    {
        AssetBundle atlasBundle = null;

        // replace selects LoadAssetBundleInternal rather than LoadAssetBundle. Both deliver the
        // bundle through the callback into atlasBundle.
        if (replace)
        {
            yield return StorageManager.LoadAssetBundleInternal("Localize.unity3d", delegate(AssetBundle bundle)
            {
                atlasBundle = bundle;
            }, null);
        }
        else
        {
            yield return StorageManager.LoadAssetBundle("Localize.unity3d", delegate(AssetBundle bundle)
            {
                atlasBundle = bundle;
            }, null);
        }


        TextAsset pstring = atlasBundle.Load("Strings/" + localLanguage + "/Strings", typeof(TextAsset)) as TextAsset;
        if (pstring != null)
        {
            XMLStringCollection strings = XMLStringCollection.LoadFromText(Encoding.UTF8.GetString(pstring.bytes));
            for (int i = 0; i < strings.StringList.Count; i++)
            {
                XMLString s = strings.StringList[i];
                // Dictionary.Add throws on a repeated ID, so each strings file must list every ID
                // once.
                m_container.Add(s.ID, s.Value);
            }
        }

        // When the system language is English this reads the same file again, filling
        // m_containerEN with the same strings.
        pstring = atlasBundle.Load("Strings/" + Application.systemLanguage + "/Strings", typeof(TextAsset)) as TextAsset;
        if (pstring != null)
        {
            XMLStringCollection strings = XMLStringCollection.LoadFromText(Encoding.UTF8.GetString(pstring.bytes));
            for (int i = 0; i < strings.StringList.Count; i++)
            {
                XMLString s = strings.StringList[i];
                m_containerEN.Add(s.ID, s.Value);
            }
        }

        AssetBundleManager.Unload(atlasBundle, false);
    }

    public static string GetString(string key)
    {
        if (!Contains(key))
        {
            if (m_container.ContainsKey(key))
            {
                return m_container[key];
            }
            return string.Empty;
        }

        return m_containerEN[key];
    }

    public static bool Contains(string key)
    {
        return m_containerEN.ContainsKey(key);
    }

    public static void Description()
    {
        foreach (string key in m_container.Keys)
        {
            UnityEngine.Debug.Log(key + ":" + m_container[key]);
        }
    }

    private static Dictionary<string, string> m_container = new Dictionary<string, string>();
    private static Dictionary<string, string> m_containerEN = new Dictionary<string, string>();
    private static SystemLanguage localLanguage = SystemLanguage.English;
}
