/*
 * Fills its text sprite once, in Awake, with the localized string for LabelKey.
 */
using UnityEngine;

[RequireComponent(typeof(NativeTextSprite))]
public class LanguageTranslate : MonoBehaviour
{
    public string LabelKey = string.Empty;
    public float linebreakWidth = 0;


    // Use this for initialization
    void Awake()
    {
        // A positive linebreakWidth limits the text to that width; 0 or less sets the text as is.
        if (linebreakWidth > 0)
        {
            GetComponent<NativeTextSprite>().SetTextWithLimitWidth(StringConfig.GetString(LabelKey), linebreakWidth);
        }
        else
        {
            GetComponent<NativeTextSprite>().text = StringConfig.GetString(LabelKey);
        }
    }
}
